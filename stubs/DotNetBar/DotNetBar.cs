// Stand-in for the commercial DevComponents DotNetBar control library, which no registry here
// serves. Plain Windows Forms controls with only the members that MetaEditor sets; the style
// members are kept but change nothing on screen.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eDotNetBarStyle { Office2007 }

    public enum eColorSchemePart { PanelBackground, PanelBackground2, BarDockedBorder, ItemText, PanelBorder, PanelText }

    public enum eBorderType { SingleLine, RaisedInner }

    public enum eMenuVisibility { VisibleAlways }

    public class ColorScheme
    {
        public Color ItemDesignTimeBorder { get; set; }
    }

    public class ElementStyleColor
    {
        public eColorSchemePart ColorSchemePart { get; set; }
    }

    public class ElementStyle
    {
        public StringAlignment Alignment { get; set; }
        public ElementStyleColor BackColor1 { get; } = new ElementStyleColor();
        public ElementStyleColor BackColor2 { get; } = new ElementStyleColor();
        public ElementStyleColor BorderColor { get; } = new ElementStyleColor();
        public ElementStyleColor ForeColor { get; } = new ElementStyleColor();
        public eBorderType Border { get; set; }
        public int GradientAngle { get; set; }
    }

    /// <summary>
    /// A panel with a title bar that shows TitleText.
    /// </summary>
    public class ExpandablePanel : Panel
    {
        /// <summary>
        /// These style members only store what is set here, and this stub draws a plain
        /// system-coloured title bar with no expand button. DotNetBar's ExpandablePanel uses them
        /// to colour the panel and its title, and shows an expand button when ExpandButtonVisible
        /// is true.
        /// </summary>
        public Color CanvasColor { get; set; }
        public ColorScheme ColorScheme { get; } = new ColorScheme();
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public bool ExpandButtonVisible { get; set; }
        public ElementStyle Style { get; } = new ElementStyle();
        public ElementStyle TitleStyle { get; } = new ElementStyle();

        private string titleText = "";
        public string TitleText
        {
            get { return titleText; }
            set { titleText = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle title = new Rectangle(0, 0, Width - 1, 26);
            e.Graphics.FillRectangle(SystemBrushes.ControlLight, title);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, title);
            StringFormat format = new StringFormat { Alignment = TitleStyle.Alignment, LineAlignment = StringAlignment.Center };
            e.Graphics.DrawString(TitleText, Font, SystemBrushes.ControlText, title, format);
        }
    }

    public class ButtonX : Button
    {
    }

    public class ButtonItem : ToolStripButton
    {
        public Size ImageFixedSize { get; set; }
        public int ImagePaddingHorizontal { get; set; }
        public string OptionGroup { get; set; }
    }

    public class ControlContainerItem
    {
        public bool AllowItemResize { get; set; }
        public Control Control { get; set; }
        public eMenuVisibility MenuVisibility { get; set; }
        public string Name { get; set; }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>
    /// A combo box whose owner-drawn items draw their own text.
    /// </summary>
    public class ComboBoxEx : ComboBox
    {
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.VerticalCenter);
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}

namespace DevComponents.DotNetBar.Ribbon
{
    public class RibbonClientPanel : Panel
    {
    }
}
