using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SimpleFlowDesigner.Tests
{
    /// <summary>
    /// A shown main window, with the ways a user reaches its parts: the document container, its
    /// node tool bar and page, node selection, drags and answers to message boxes.
    /// </summary>
    internal sealed class TestWindow : IDisposable
    {
        public readonly SimpleFlowDesignerMain Main = new SimpleFlowDesignerMain();

        public TestWindow()
        {
            Main.Show();
            Application.DoEvents();
        }

        public DocumentContainer Container
        {
            get { return Main.Controls.OfType<DocumentContainer>().Single(); }
        }

        public NodeDocumentSurface Page
        {
            get { return PageOf(Container); }
        }

        /// <summary>The menu item with this text under the main menu with this text.</summary>
        public ToolStripMenuItem MenuItem(string menu, string item)
        {
            ToolStripMenuItem top = Main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(m => m.Text == menu);
            return top.DropDownItems.OfType<ToolStripMenuItem>().Single(m => m.Text == item);
        }

        public static NodeToolBar ToolBarOf(DocumentContainer container)
        {
            return container.Controls.OfType<NodeToolBar>().Single();
        }

        public static NodeDocument DocumentOf(DocumentContainer container)
        {
            return container.Controls.OfType<NodeDocument>().Single();
        }

        public static NodeDocumentSurface PageOf(DocumentContainer container)
        {
            return (NodeDocumentSurface)DocumentOf(container).Controls[0];
        }

        /// <summary>Clicks the tool bar button with this text and returns the node it added.</summary>
        public static T Add<T>(DocumentContainer container, string button) where T : Control
        {
            ToolBarOf(container).Items.Cast<ToolStripItem>().Single(i => i.Text == button).PerformClick();
            Application.DoEvents();
            return (T)PageOf(container).Controls[PageOf(container).Controls.Count - 1];
        }

        public T Add<T>(string button) where T : Control
        {
            return Add<T>(Container, button);
        }

        /// <summary>The one Text Editor that every node's T button opens.</summary>
        public static NodeTextEditorForm TextEditor
        {
            get { return (NodeTextEditorForm)typeof(TextEdit).GetField("TEForm", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null); }
        }

        /// <summary>Selects the node as a mouse enter does, so its buttons show.</summary>
        public static void Select(Control node)
        {
            ((IHideShowChildren)node).OrganiseLastSelectedControl(EventArgs.Empty);
        }

        /// <summary>The node's visible button with this text.</summary>
        public static Button ButtonOf(Control node, string text)
        {
            Select(node);
            return node.Controls.OfType<Button>().Single(b => b.Text == text);
        }

        /// <summary>Presses a handle, moves the pointer to a point on the handle and releases it.</summary>
        public static void Drag(Control handle, Point down, Point to)
        {
            Raise(handle, "OnMouseDown", down);
            Raise(handle, "OnMouseMove", to);
            Raise(handle, "OnMouseUp", to);
            Application.DoEvents();
        }

        private static void Raise(Control control, string method, Point at)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0) });
        }

        /// <summary>
        /// Runs the action, answering the message box with this caption that it shows; returns
        /// whether such a box was shown.
        /// </summary>
        public static bool Answer(string caption, DialogResult answer, Action action)
        {
            bool shown = false;
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().ToList().FirstOrDefault(f => f.Text == caption && f.Modal);
                    if (box == null) return;
                    timer.Stop();
                    shown = true;
                    box.DialogResult = answer;
                };
                timer.Start();
                action();
            }
            Application.DoEvents();
            return shown;
        }

        public void Dispose()
        {
            Main.Dispose();
        }
    }
}
