/*
 * Tests the page size dialog. Each page holds its own NDSResize dialog in the private
 * ResizeDialouge field. The menu opens the main page's dialog, and a predefined node's S button
 * opens the dialog of its nested page. Update types a width and height into txtX and txtY and
 * clicks the dialog's Update. The tests check that the new size is applied, that sides below 400
 * rise to 400, that a non-number shows an Error box and keeps the size, and that nodes near the
 * edge are pulled inside the new page.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SimpleFlowDesigner.Tests
{
    public class PageResizeTests
    {
        [Fact]
        public void ResizePageAppliesTheSizeAndPullsNodesInside()
        {
            using (TestWindow w = new TestWindow())
            {
                ProcessNode node = w.Add<ProcessNode>("Process Node");
                // Puts the node flush against the bottom-right corner, so that shrinking the page
                // must move it.
                node.Location = new Point(w.Page.Width - node.Width, w.Page.Height - node.Height);
                w.MenuItem("&Document", "&Resize Page...").PerformClick();
                NDSResize dialog = DialogOf(w.Page);
                Assert.True(dialog.Visible);

                Update(dialog, "500", "450");
                Assert.Equal(new Size(500, 450), w.Page.Size);
                // The node stays flush: its new location is the new size minus its own size.
                Assert.Equal(new Point(500 - node.Width, 450 - node.Height), node.Location);

                Update(dialog, "100", "50");
                // A request of 100 by 50 gives 400 by 400, so each side is raised to at least 400.
                Assert.Equal(new Size(400, 400), w.Page.Size);
            }
        }

        [Fact]
        public void ResizePageWithANonNumberShowsAnErrorAndKeepsTheSize()
        {
            using (TestWindow w = new TestWindow())
            {
                Size before = w.Page.Size;
                w.MenuItem("&Document", "&Resize Page...").PerformClick();
                NDSResize dialog = DialogOf(w.Page);
                // Text that is not a number shows a message box captioned "Error", and the page
                // keeps its size.
                Assert.True(TestWindow.Answer("Error", DialogResult.OK, () => Update(dialog, "wide", "500")));
                Assert.Equal(before, w.Page.Size);
            }
        }

        [Fact]
        public void NestedPageButtonResizesOnlyThatPage()
        {
            using (TestWindow w = new TestWindow())
            {
                Size main = w.Page.Size;
                PreDefinedProcessNode node = w.Add<PreDefinedProcessNode>("PreDefined Process Node");
                NodeDocumentSurface nested = TestWindow.PageOf(node.Controls.OfType<DocumentContainer>().Single());
                TestWindow.ButtonOf(node, "S").PerformClick();
                NDSResize dialog = DialogOf(nested);
                Assert.True(dialog.Visible);
                Update(dialog, "450", "420");
                // Only the nested page takes the new size; the main page's size is checked to be
                // unchanged.
                Assert.Equal(new Size(450, 420), nested.Size);
                Assert.Equal(main, w.Page.Size);
            }
        }

        private static NDSResize DialogOf(NodeDocumentSurface page)
        {
            // ResizeDialouge is an instance field, so the dialog read here belongs to the given
            // page.
            return (NDSResize)typeof(NodeDocumentSurface).GetField("ResizeDialouge", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
        }

        private static void Update(NDSResize dialog, string width, string height)
        {
            // Controls.Find with true searches every descendant for the text boxes, while
            // btnUpdate is looked up only among the dialog's direct children.
            dialog.Controls.Find("txtX", true).Single().Text = width;
            dialog.Controls.Find("txtY", true).Single().Text = height;
            ((Button)dialog.Controls["btnUpdate"]).PerformClick();
        }
    }
}
