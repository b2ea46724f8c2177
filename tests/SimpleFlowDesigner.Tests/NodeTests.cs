/*
 * Tests the nodes that the tool bar adds. Each node must be added centred in the page view. A
 * predefined process node must have its own nested page. Each node must show its buttons when the
 * mouse enters it. Plus must move a node, R must resize it, T must edit its text through the
 * shared editor, and D must delete it after a confirmation. Mouse entry is raised through the
 * protected OnMouseEnter, and drags go through TestWindow.Drag, so the real pointer is never
 * moved.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SimpleFlowDesigner.Tests
{
    public class NodeTests
    {
        [Fact]
        public void ToolBarButtonsAddTheirNodesCentredInThePageView()
        {
            using (TestWindow w = new TestWindow())
            {
                Control[] added =
                {
                    w.Add<ProcessNode>("Process Node"),
                    w.Add<InputOutPutNode>("InputOutPut Node"),
                    w.Add<DecisionNode>("Decision Node"),
                    w.Add<PreDefinedProcessNode>("PreDefined Process Node"),
                    w.Add<Connector>("Connector"),
                };
                // Skip(2) passes over Start and End. Each added node is appended to the page in
                // the order its button was clicked.
                Assert.Equal(added, w.Page.Controls.Cast<Control>().Skip(2));
                NodeDocument view = TestWindow.DocumentOf(w.Container);
                foreach (Control node in added)
                    Assert.Equal(new Point(view.Width / 2 - node.Width / 2, view.Height / 2 - node.Height / 2), node.Location);
            }
        }

        [Fact]
        public void PredefinedProcessNodeHasItsOwnPageAndToolBar()
        {
            using (TestWindow w = new TestWindow())
            {
                PreDefinedProcessNode node = w.Add<PreDefinedProcessNode>("PreDefined Process Node");
                DocumentContainer nested = node.Controls.OfType<DocumentContainer>().Single();
                // The nested page starts with its own Start and End terminals, as a new main page
                // does.
                Assert.Equal(new[] { "Start", "End" }, TestWindow.PageOf(nested).Controls.OfType<TerminalNode>().Select(t => t.Text));

                ProcessNode inner = TestWindow.Add<ProcessNode>(nested, "Process Node");
                Assert.Same(TestWindow.PageOf(nested), inner.Parent);
                // The main page still holds Start, End and the predefined node, so adding to the
                // nested page leaves the main page's count at 3.
                Assert.Equal(3, w.Page.Controls.Count);
            }
        }

        [Fact]
        public void MouseEnterShowsTheNodesButtonsAndHidesThePreviousOnes()
        {
            using (TestWindow w = new TestWindow())
            {
                ProcessNode first = w.Add<ProcessNode>("Process Node");
                Connector second = w.Add<Connector>("Connector");
                // Entering a node shows all its buttons. Entering the next node hides the previous
                // node's buttons, and entering the page itself hides them all.
                MouseEnter(first);
                Assert.All(Buttons(first), b => Assert.True(b.Visible));
                MouseEnter(second);
                Assert.All(Buttons(second), b => Assert.True(b.Visible));
                Assert.All(Buttons(first), b => Assert.False(b.Visible));
                MouseEnter(w.Page);
                Assert.All(Buttons(second), b => Assert.False(b.Visible));
            }
        }

        [Fact]
        public void PlusMovesTheNodeAndReleasePullsItInsideThePage()
        {
            using (TestWindow w = new TestWindow())
            {
                ProcessNode node = w.Add<ProcessNode>("Process Node");
                Point start = node.Location;
                Button plus = TestWindow.ButtonOf(node, "+");
                // Moving the pointer from (5,5) to (25,-5) on the plus button shifts the node by
                // 20 right and 10 up.
                TestWindow.Drag(plus, new Point(5, 5), new Point(25, -5));
                Assert.Equal(new Point(start.X + 20, start.Y - 10), node.Location);
                TestWindow.Drag(plus, new Point(5, 5), new Point(2000, 2000));
                // After a drag far past the page, the release puts the node's right and bottom
                // edges on the page's edges.
                Assert.Equal(new Point(w.Page.Width - node.Width, w.Page.Height - node.Height), node.Location);
            }
        }

        [Fact]
        public void RResizesAboveTheMinimumAndReleaseShrinksItInsideThePage()
        {
            using (TestWindow w = new TestWindow())
            {
                ProcessNode node = w.Add<ProcessNode>("Process Node");
                Size start = node.Size;
                Button r = TestWindow.ButtonOf(node, "R");
                TestWindow.Drag(r, new Point(5, 5), new Point(35, 25));
                // The R drag grows the node by the pointer's movement, 30 by 20 here. A drag far
                // up and left stops at MinimumSize.
                Assert.Equal(new Size(start.Width + 30, start.Height + 20), node.Size);
                TestWindow.Drag(r, new Point(5, 5), new Point(-1000, -1000));
                Assert.Equal(node.MinimumSize, node.Size);
                TestWindow.Drag(r, new Point(5, 5), new Point(2000, 2000));
                // Unlike a move, a resize stops one pixel inside the page: Right and Bottom end at
                // Page.Width - 1 and Page.Height - 1.
                Assert.Equal(new Point(w.Page.Width - 1, w.Page.Height - 1), new Point(node.Right, node.Bottom));
            }
        }

        [Fact]
        public void TOpensTheTextEditorAndUpdateSetsTheText()
        {
            using (TestWindow w = new TestWindow())
            {
                DecisionNode node = w.Add<DecisionNode>("Decision Node");
                TestWindow.ButtonOf(node, "T").PerformClick();
                NodeTextEditorForm editor = TestWindow.TextEditor;
                Assert.True(editor.Visible);
                // The editor opens holding the node's current text, which for a new decision node
                // is "DecisionNode".
                Assert.Equal("DecisionNode", editor.Controls["tbxText"].Text);
                editor.Controls["tbxText"].Text = "Is it done?";
                ((Button)editor.Controls["BtnUpdate"]).PerformClick();
                Assert.Equal("Is it done?", node.Text);
            }
        }

        [Fact]
        public void DeleteAsksFirstAndDisablesTheEditorOfTheDeletedNode()
        {
            using (TestWindow w = new TestWindow())
            {
                InputOutPutNode node = w.Add<InputOutPutNode>("InputOutPut Node");
                Assert.True(TestWindow.Answer("Delete Node", DialogResult.Cancel, () => TestWindow.ButtonOf(node, "D").PerformClick()));
                Assert.Contains(node, w.Page.Controls.Cast<Control>());

                TestWindow.ButtonOf(node, "T").PerformClick();
                // Keeps the Update button from the shared editor, to check it after the node is
                // gone.
                Control update = TestWindow.TextEditor.Controls["BtnUpdate"];
                Assert.True(update.Enabled);
                Assert.True(TestWindow.Answer("Delete Node", DialogResult.OK, () => TestWindow.ButtonOf(node, "D").PerformClick()));
                Assert.DoesNotContain(node, w.Page.Controls.Cast<Control>());
                // After the node being edited is deleted, the editor's Update button is disabled.
                Assert.False(update.Enabled);

                // A predefined process node, with its nested page, is deleted by the same
                // confirmed D click.
                PreDefinedProcessNode predefined = w.Add<PreDefinedProcessNode>("PreDefined Process Node");
                Assert.True(TestWindow.Answer("Delete Node", DialogResult.OK, () => TestWindow.ButtonOf(predefined, "D").PerformClick()));
                Assert.DoesNotContain(predefined, w.Page.Controls.Cast<Control>());
            }
        }

        private static void MouseEnter(Control control)
        {
            // OnMouseEnter is protected, so it is invoked by reflection to raise MouseEnter as the
            // pointer would.
            typeof(Control).GetMethod("OnMouseEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        private static Button[] Buttons(Control node)
        {
            // Returns every child button, whether shown or hidden, so the visibility asserts cover
            // all of them.
            return node.Controls.OfType<Button>().ToArray();
        }
    }
}
