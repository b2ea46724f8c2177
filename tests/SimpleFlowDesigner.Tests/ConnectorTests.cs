/*
 * Tests a Connector placed on a shown main window through TestWindow. They check that it paints,
 * that R switches its orientation, that its ConnectorResize handle changes its length, that the
 * shared line editor works, and that deleting asks first. The private helpers use reflection to
 * read non-public state: the connector's LA line arrow, for the pen colour, and the static LE
 * editor on NodeProperties. A check box click is raised through the protected OnClick.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SimpleFlowDesigner.Tests
{
    public class ConnectorTests
    {
        [Fact]
        public void ConnectorWithItsLabelPaints()
        {
            using (TestWindow w = new TestWindow())
            {
                // Paint errors raised while messages are pumped go to Application.ThreadException
                // and not to the test, so the handler records them for the assert at the end.
                Exception thrown = null;
                ThreadExceptionEventHandler record = (s, e) => thrown = e.Exception;
                Application.ThreadException += record;
                try
                {
                    Connector c = w.Add<Connector>("Connector");
                    // Refresh paints at once, and DoEvents pumps any messages still pending, so
                    // the connector and its label are both drawn inside the try.
                    c.Refresh();
                    Application.DoEvents();
                }
                finally
                {
                    // ThreadException is a static event, so the handler is removed in finally to
                    // keep it out of later tests.
                    Application.ThreadException -= record;
                }
                Assert.Null(thrown);
            }
        }
    
        [Fact]
        public void RSwitchesBetweenHorizontalAndVertical()
        {
            using (TestWindow w = new TestWindow())
            {
                Connector c = w.Add<Connector>("Connector");
                // A new connector is horizontal at 300 by 60. The first R turns it vertical with
                // height 300 and its width unchanged, and the second R brings back 300 by 60.
                TestWindow.ButtonOf(c, "R").PerformClick();
                Assert.False(c.HOrientation());
                Assert.Equal(new Size(c.Width, 300), c.Size);
                TestWindow.ButtonOf(c, "R").PerformClick();
                Assert.True(c.HOrientation());
                Assert.Equal(new Size(300, 60), c.Size);
            }
        }

        [Fact]
        public void ArrowHandleSetsLengthAboveMinimumAndInsideThePage()
        {
            using (TestWindow w = new TestWindow())
            {
                Connector c = w.Add<Connector>("Connector");
                ConnectorResize handle = c.Controls.OfType<ConnectorResize>().Single();
                TestWindow.Select(c);
                // Dragging the handle from x 5 to x 25 adds 20 to the length: 300 becomes 320. A
                // drag that would push the length below the minimum leaves it at 320, and a drag
                // far to the right stops with the right edge one pixel inside the page.
                TestWindow.Drag(handle, new Point(5, 5), new Point(25, 5));
                Assert.Equal(320, c.Width);
                TestWindow.Drag(handle, new Point(5, 5), new Point(-1000, 5));
                Assert.Equal(320, c.Width);
                TestWindow.Drag(handle, new Point(5, 5), new Point(2000, 5));
                Assert.Equal(w.Page.Width - 1, c.Right);

                TestWindow.ButtonOf(c, "R").PerformClick();
                // After R the length is the height, and the same rules apply downwards: 10 pixels
                // down adds 10, and a drag far up changes nothing.
                int length = c.Height;
                TestWindow.Drag(handle, new Point(5, 5), new Point(5, 15));
                Assert.Equal(length + 10, c.Height);
                TestWindow.Drag(handle, new Point(5, 5), new Point(5, -1000));
                Assert.Equal(length + 10, c.Height);
            }
        }

        [Fact]
        public void LinePropertyEditorSetsCaptionLabelAndArrowAndHighlightsTheEditedConnector()
        {
            using (TestWindow w = new TestWindow())
            {
                Connector first = w.Add<Connector>("Connector");
                TestWindow.ButtonOf(first, "T").PerformClick();
                // LE is a static field, so one LineEditor serves every connector, and the
                // connector being edited is drawn with a gold pen.
                LineEditor editor = (LineEditor)typeof(NodeProperties).GetField("LE", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                Assert.True(editor.Visible);
                Assert.Equal(Color.Gold, PenOf(first).Color);

                TextBox caption = Find<TextBox>(editor, "tbxText");
                Button update = Find<Button>(editor, "BtnUpdate");
                caption.Text = "Yes";
                update.PerformClick();
                Assert.Equal("Yes", first.Text);

                CheckBox show = Find<CheckBox>(editor, "chbShowLabel");
                ClickOn(show);
                Assert.False(first.LabelVisibleState);
                // Hiding the label disables both the caption box and Update, and showing it again
                // enables them.
                Assert.False(caption.Enabled || update.Enabled);
                ClickOn(show);
                Assert.True(first.LabelVisibleState);
                Assert.True(caption.Enabled && update.Enabled);

                Find<RadioButton>(editor, "rdbRB").PerformClick();
                Assert.Equal(ArrowStates.BottomOrRight, first.ArrowState);
                Find<RadioButton>(editor, "rdbLT").PerformClick();
                Assert.Equal(ArrowStates.TopOrLeft, first.ArrowState);
                Find<RadioButton>(editor, "rdbNone").PerformClick();
                Assert.Equal(ArrowStates.None, first.ArrowState);

                Connector second = w.Add<Connector>("Connector");
                TestWindow.ButtonOf(second, "T").PerformClick();
                // Opening the shared editor for a second connector returns the first to black.
                // Closing the editor returns the second to black as well.
                Assert.Equal(Color.Black, PenOf(first).Color);
                Assert.Equal(Color.Gold, PenOf(second).Color);
                editor.Close();
                Assert.False(editor.Visible);
                Assert.Equal(Color.Black, PenOf(second).Color);
            }
        }

        [Fact]
        public void DeleteAsksFirst()
        {
            using (TestWindow w = new TestWindow())
            {
                Connector c = w.Add<Connector>("Connector");
                // Answer returns true only if a box captioned "Delete Node" appeared. Cancel keeps
                // the connector, and OK removes it from the page.
                Assert.True(TestWindow.Answer("Delete Node", DialogResult.Cancel, () => TestWindow.ButtonOf(c, "D").PerformClick()));
                Assert.Contains(c, w.Page.Controls.Cast<Control>());
                Assert.True(TestWindow.Answer("Delete Node", DialogResult.OK, () => TestWindow.ButtonOf(c, "D").PerformClick()));
                Assert.DoesNotContain(c, w.Page.Controls.Cast<Control>());
            }
        }

        private static Pen PenOf(Connector c)
        {
            // Reads the pen through the private LA field, because the highlight colour is not
            // visible from outside.
            return ((LineArrow)typeof(Connector).GetField("LA", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(c)).Pen;
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>A user's click on a check box: it toggles and raises Click.</summary>
        private static void ClickOn(CheckBox box)
        {
            // CheckBox has no public PerformClick, so the protected Control.OnClick is invoked by
            // reflection.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { EventArgs.Empty });
        }
    }
}
