/*
 * Tests the File menu. New must leave only the Start and End terminals. A saved diagram must
 * reopen the same way in a second window. The round-trip test builds a page with every node type:
 * a process node that has been moved, resized and given new text, a vertical connector with an
 * arrow and a hidden label, and a predefined process node holding a decision node on its own page.
 * It saves this to a temporary file and opens it in a fresh window. It then compares the XML text
 * and, page by page, each control's type, bounds and text.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace SimpleFlowDesigner.Tests
{
    public class FileTests
    {
        [Fact]
        public void NewClearsThePageBackToStartAndEnd()
        {
            using (TestWindow w = new TestWindow())
            {
                w.Add<ProcessNode>("Process Node");
                w.Add<Connector>("Connector");
                w.MenuItem("&File", "&New").PerformClick();
                // The sequence holds exactly two texts, so this also shows that no added node
                // survives New, and that Start comes before End.
                Assert.Equal(new[] { "Start", "End" }, w.Page.Controls.Cast<Control>().Select(c => c.Text));
                Assert.All(w.Page.Controls.Cast<Control>(), c => Assert.IsType<TerminalNode>(c));
            }
        }

        [Fact]
        public void OpenShowsASavedDiagramAsItWasSaved()
        {
            // GetTempFileName creates an empty file. The finally block deletes it even when an
            // assert fails.
            string file = Path.GetTempFileName();
            try
            {
                using (TestWindow w = new TestWindow())
                {
                    ProcessNode process = w.Add<ProcessNode>("Process Node");
                    // Dragging the plus button from (5,5) to (-95,-75) moves the node by -100 and
                    // -70 from its centred place, and the R drag then adds 30 by 20 to its size.
                    TestWindow.Drag(TestWindow.ButtonOf(process, "+"), new Point(5, 5), new Point(-95, -75));
                    TestWindow.Drag(TestWindow.ButtonOf(process, "R"), new Point(5, 5), new Point(35, 25));
                    TestWindow.ButtonOf(process, "T").PerformClick();
                    NodeTextEditorForm editor = TestWindow.TextEditor;
                    editor.Controls["tbxText"].Text = "Read the file";
                    ((Button)editor.Controls["BtnUpdate"]).PerformClick();
                    w.Add<InputOutPutNode>("InputOutPut Node");
                    w.Add<DecisionNode>("Decision Node");
                    Connector connector = w.Add<Connector>("Connector");
                    TestWindow.ButtonOf(connector, "R").PerformClick();
                    connector.ArrowState = ArrowStates.BottomOrRight;
                    // Toggles the label from its default state. The reopened connector is checked
                    // for a hidden label, so the default state is shown.
                    connector.ChangeLabelVisibleState();
                    PreDefinedProcessNode predefined = w.Add<PreDefinedProcessNode>("PreDefined Process Node");
                    // The static Add works on the predefined node's own container, so the decision
                    // node lands on the nested page and not on the main page.
                    TestWindow.Add<DecisionNode>(predefined.Controls.OfType<DocumentContainer>().Single(), "Decision Node");

                    w.Main.SaveDocument(file);

                    using (TestWindow opened = new TestWindow())
                    {
                        opened.Main.OpenDocument(file);
                        // Lets pending layout and paint messages run before the reopened window is
                        // read.
                        Application.DoEvents();
                        // The XML text must match exactly, so what LoadDoc rebuilds has to produce
                        // the same elements, attributes and order that GetAllNodesXml wrote.
                        Assert.Equal(XElement.Load(file).ToString(), opened.Container.GetAllNodesXml().ToString());
                        AssertSameNodes(w.Page, opened.Page);
                        Connector reopened = opened.Page.Controls.OfType<Connector>().Single();
                        Assert.False(reopened.HOrientation());
                        Assert.Equal(ArrowStates.BottomOrRight, reopened.ArrowState);
                        Assert.False(reopened.LabelVisibleState);
                        AssertSameNodes(PageOf(predefined), PageOf(opened.Page.Controls.OfType<PreDefinedProcessNode>().Single()));
                    }
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        private static NodeDocumentSurface PageOf(PreDefinedProcessNode node)
        {
            return TestWindow.PageOf(node.Controls.OfType<DocumentContainer>().Single());
        }

        private static void AssertSameNodes(Control saved, Control opened)
        {
            // The anonymous objects compare by value and in sequence, so the nodes must come back
            // in the same control order with the same type, bounds and text.
            Assert.Equal(
                saved.Controls.Cast<Control>().Select(c => new { Type = c.GetType(), c.Bounds, c.Text }),
                opened.Controls.Cast<Control>().Select(c => new { Type = c.GetType(), c.Bounds, c.Text }));
        }
    }
}
