/*
 * Tests the main window's first state and its layout: the tool bar and a page holding only Start
 * and End at start-up, the document area following the window size, and the Document menu hiding
 * and revealing the node tool bar.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SimpleFlowDesigner.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void StartShowsToolBarAndPageWithStartAndEnd()
        {
            using (TestWindow w = new TestWindow())
            {
                Assert.True(TestWindow.ToolBarOf(w.Container).Visible);
                Assert.Equal(new[] { "Start", "End" }, w.Page.Controls.OfType<TerminalNode>().Select(t => t.Text));
                // The count of two shows that the page holds nothing besides the two terminals.
                Assert.Equal(2, w.Page.Controls.Count);
            }
        }

        [Fact]
        public void DocumentAreaFollowsTheWindowSize()
        {
            using (TestWindow w = new TestWindow())
            {
                w.Main.Size = new Size(900, 700);
                Application.DoEvents();
                // The Resize handler's SetSize must bring the container to these numbers, with the
                // page view taking the container's full width.
                Assert.Equal(new Size(892, 642), w.Container.Size);
                Assert.Equal(892, TestWindow.DocumentOf(w.Container).Width);
            }
        }
    
        [Fact]
        public void HidingTheToolBarLetsThePageFillTheAreaAndRevealingPutsItBack()
        {
            using (TestWindow w = new TestWindow())
            {
                NodeToolBar bar = TestWindow.ToolBarOf(w.Container);
                NodeDocument page = TestWindow.DocumentOf(w.Container);
                w.MenuItem("&Document", "&Hide Node Tool Bar").PerformClick();
                Assert.False(bar.Visible);
                Assert.True(w.Container.NodeToolBarHidden);
                // With the bar hidden, the page view sits at the container's origin with the
                // container's size. Once revealed, it starts right at the bar's bottom edge.
                Assert.Equal(new Rectangle(Point.Empty, w.Container.Size), page.Bounds);

                w.MenuItem("&Document", "Re&veal Node Tool Bar").PerformClick();
                Assert.True(bar.Visible);
                Assert.False(w.Container.NodeToolBarHidden);
                Assert.Equal(bar.Bottom, page.Top);
            }
        }
    }
}
