using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Ribbon;

namespace MetaEditor
{
    /// <summary>
    /// Holds a MetaView's field editors, docked to the top of one client panel, and scrolls when
    /// they are taller than the panel.
    /// </summary>
    public class MetaEditorPanel : UserControl
    {
        private RibbonClientPanel ribbonClientPanel1 = new RibbonClientPanel();

        public MetaEditorPanel()
        {
            AutoScroll = true;
            Controls.Add(ribbonClientPanel1);
            Resize += MetaEditorPanel_Resize;
        }

        public Control.ControlCollection PanelControls
        {
            get { return ribbonClientPanel1.Controls; }
        }

        public void ClearControls()
        {
            PanelControls.Clear();
        }

        /// <summary>
        /// Sizes the client panel to this panel's width and to the height of its top-docked
        /// editors.
        /// </summary>
        public void MetaEditorPanel_Resize(object sender, EventArgs e)
        {
            int height = 0;
            foreach (Control control in PanelControls)
            {
                if (control.Dock == DockStyle.Top)
                    height += control.Height;
            }
            // Kept and set again after the resize, which would otherwise scroll the view to the
            // focused editor.
            Point scroll = AutoScrollPosition;
            ribbonClientPanel1.Height = height;
            // Leaves room for the vertical scroll bar when the editors need one.
            ribbonClientPanel1.Width = ClientSize.Width - (height > ClientSize.Height ? SystemInformation.VerticalScrollBarWidth : 0);
            AutoScrollPosition = new Point(-scroll.X, -scroll.Y);
        }
    }
}
