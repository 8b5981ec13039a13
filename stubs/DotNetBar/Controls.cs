// Stand-in for the DevComponents DotNetBar UI library (commercial, not served): a small Windows Forms replacement;
// only the members this program calls. This file: the controls that are their Windows Forms counterparts plus a
// few style values, and the expandable splitter.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class Office2007Form : Form
    {
        /// <summary>
        /// Stored only: the form keeps its standard Windows Forms frame, unlike the library's
        /// Office2007Form, which paints its own.
        /// </summary>
        public bool EnableGlass { get; set; }
    }

    public class ButtonX : Button
    {
        /// <summary>
        /// ColorTable and Style are stored only, so the button looks like a standard Button,
        /// without the library's color schemes.
        /// </summary>
        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
    }

    public class LabelX : Label
    {
        public LabelX()
        {
            BackgroundStyle = new ElementStyle();
        }

        public ElementStyle BackgroundStyle { get; private set; }
    }

    public class ItemStyleColor
    {
        public eColorSchemePart ColorSchemePart { get; set; }
    }

    public class ItemStyle
    {
        public ItemStyle()
        {
            BackColor1 = new ItemStyleColor();
            BackColor2 = new ItemStyleColor();
            BorderColor = new ItemStyleColor();
            ForeColor = new ItemStyleColor();
        }

        public StringAlignment Alignment { get; set; }
        public ItemStyleColor BackColor1 { get; private set; }
        public ItemStyleColor BackColor2 { get; private set; }
        public ItemStyleColor BorderColor { get; private set; }
        public ItemStyleColor ForeColor { get; private set; }
        public eBorderType Border { get; set; }
        public DashStyle BorderDashStyle { get; set; }
        public int GradientAngle { get; set; }
    }

    public class PanelEx : Panel
    {
        public PanelEx()
        {
            Style = new ItemStyle();
        }

        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public ItemStyle Style { get; private set; }
    }

    public class DockSite : Control
    {
    }

    // A splitter that also collapses and expands its ExpandableControl when clicked.
    public class ExpandableSplitter : Splitter
    {
        private bool expanded = true;
        private Point downAt;

        /// <summary>
        /// All of these colors and scheme parts are stored only; the splitter paints as a plain
        /// Splitter, without the grip and expand arrow the library draws.
        /// </summary>
        public Color BackColor2 { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public Color ExpandFillColor { get; set; }
        public eColorSchemePart ExpandFillColorSchemePart { get; set; }
        public Color ExpandLineColor { get; set; }
        public eColorSchemePart ExpandLineColorSchemePart { get; set; }
        public Color GripDarkColor { get; set; }
        public eColorSchemePart GripDarkColorSchemePart { get; set; }
        public Color GripLightColor { get; set; }
        public eColorSchemePart GripLightColorSchemePart { get; set; }
        public Color HotBackColor { get; set; }
        public Color HotBackColor2 { get; set; }
        public eColorSchemePart HotBackColor2SchemePart { get; set; }
        public eColorSchemePart HotBackColorSchemePart { get; set; }
        public Color HotExpandFillColor { get; set; }
        public eColorSchemePart HotExpandFillColorSchemePart { get; set; }
        public Color HotExpandLineColor { get; set; }
        public eColorSchemePart HotExpandLineColorSchemePart { get; set; }
        public Color HotGripDarkColor { get; set; }
        public eColorSchemePart HotGripDarkColorSchemePart { get; set; }
        public Color HotGripLightColor { get; set; }
        public eColorSchemePart HotGripLightColorSchemePart { get; set; }
        public eSplitterStyle Style { get; set; }

        public Control ExpandableControl { get; set; }

        public bool Expanded
        {
            get { return expanded; }
            set
            {
                expanded = value;
                if (ExpandableControl != null)
                    ExpandableControl.Visible = value;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            downAt = e.Location;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left && e.Location == downAt)
                Expanded = !expanded;
        }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public class CheckBoxX : CheckBox
    {
        public CheckBoxX()
        {
            BackgroundStyle = new ElementStyle();
        }

        public ElementStyle BackgroundStyle { get; private set; }
        public eDotNetBarStyle Style { get; set; }

        // RadioButton: a click only checks, and checking unchecks the other radio-style boxes beside it.
        public eCheckBoxStyle CheckBoxStyle { get; set; }

        protected override void OnClick(System.EventArgs e)
        {
            if (CheckBoxStyle == eCheckBoxStyle.RadioButton)
            {
                AutoCheck = false;
                Checked = true;
            }
            base.OnClick(e);
        }

        protected override void OnCheckedChanged(System.EventArgs e)
        {
            if (Checked && CheckBoxStyle == eCheckBoxStyle.RadioButton && Parent != null)
            {
                foreach (Control c in Parent.Controls)
                {
                    CheckBoxX other = c as CheckBoxX;
                    if (other != null && other != this && other.CheckBoxStyle == eCheckBoxStyle.RadioButton)
                        other.Checked = false;
                }
            }
            base.OnCheckedChanged(e);
        }
    }

    public class ComboBoxEx : ComboBox
    {
        public eDotNetBarStyle Style { get; set; }
    }

    public class DataGridViewX : DataGridView
    {
    }

    public class TextBoxX : TextBox
    {
    }

    public class ProgressBarX : ProgressBar
    {
        public ProgressBarX()
        {
            BackgroundStyle = new ElementStyle();
        }

        public ElementStyle BackgroundStyle { get; private set; }
    }
}
