// Stand-in for the DevComponents DotNetBar UI library (commercial, not served): a small Windows Forms replacement;
// only the members this program calls. This file: the items (buttons, tabs, side-bar panels …), their collection,
// the style objects and the enums.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eCornerType { Square }
    public enum eDotNetBarStyle { StyleManagerControlled, Office2010 }
    public enum eButtonColor { BlueWithBackground, OrangeWithBackground, Orange }
    public enum eImagePosition { Left, Top }
    public enum eColorSchemePart
    {
        BarBackground, BarBackground2, BarDockedBorder, BarDockedBorder2, ItemPressedBackground, ItemPressedBackground2,
        ItemText, PanelBackground, PanelBackground2, PanelBorder, PanelText
    }
    public enum eBorderType { None, SingleLine }
    public enum eCheckBoxStyle { RadioButton = 1 }
    public enum eMenuVisibility { VisibleAlways }
    public enum eSplitterStyle { Office2007 }
    public enum eButtonStyle { ImageAndText = 1 }
    public enum eRibbonTabColor { Orange = 1 }
    public enum eSliderLabelPosition { Top }

    public class ElementStyle
    {
        public string Class { get; set; }
        public eCornerType CornerType { get; set; }
    }

    public class RibbonSystemText
    {
        public string MaximizeRibbonText { get; set; }
        public string MinimizeRibbonText { get; set; }
        public string QatAddItemText { get; set; }
        public string QatCustomizeMenuLabel { get; set; }
        public string QatCustomizeText { get; set; }
        public string QatDialogAddButton { get; set; }
        public string QatDialogCancelButton { get; set; }
        public string QatDialogCaption { get; set; }
        public string QatDialogCategoriesLabel { get; set; }
        public string QatDialogOkButton { get; set; }
        public string QatDialogPlacementCheckbox { get; set; }
        public string QatDialogRemoveButton { get; set; }
        public string QatPlaceAboveRibbonText { get; set; }
        public string QatPlaceBelowRibbonText { get; set; }
        public string QatRemoveItemText { get; set; }
    }

    // A control that shows items; told when its items or their properties change.
    internal interface IItemHost
    {
        void ItemsChanged();
    }

    public class SubItemsCollection : Collection<BaseItem>
    {
        private readonly object owner;

        internal SubItemsCollection(object owner)
        {
            this.owner = owner;
        }

        public void AddRange(BaseItem[] items)
        {
            foreach (BaseItem item in items)
                Add(item);
        }

        protected override void InsertItem(int index, BaseItem item)
        {
            item.Owner = owner;
            base.InsertItem(index, item);
            Notify();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Detach();
            base.RemoveItem(index);
            Notify();
        }

        protected override void ClearItems()
        {
            foreach (BaseItem item in this)
                item.Detach();
            base.ClearItems();
            Notify();
        }

        private void Notify()
        {
            BaseItem parent = owner as BaseItem;
            if (parent != null)
                parent.Changed();
            else if (owner is IItemHost)
                ((IItemHost)owner).ItemsChanged();
        }
    }

    public class BaseItem : Component
    {
        private string text = "";
        private bool visible = true;
        private Control view;
        internal object Owner;

        public BaseItem()
        {
            SubItems = new SubItemsCollection(this);
        }

        public string Name { get; set; }
        public object Tag { get; set; }
        public SubItemsCollection SubItems { get; private set; }

        public string Text
        {
            get { return text; }
            set { text = value ?? ""; Changed(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Changed(); }
        }

        // The control that shows this item in its host, made when the host first lays the item out.
        internal virtual Control View
        {
            get
            {
                if (view == null && (view = CreateView()) != null)
                    UpdateView(view);
                return view;
            }
        }

        internal Control Host
        {
            get { return Owner as Control ?? (Owner is BaseItem ? ((BaseItem)Owner).Host : null); }
        }

        internal virtual Control CreateView()
        {
            return null;
        }

        internal virtual void UpdateView(Control v)
        {
            v.Text = text;
        }

        internal void Changed()
        {
            if (view != null)
                UpdateView(view);
            IItemHost host = Host as IItemHost;
            if (host != null)
                host.ItemsChanged();
        }

        internal void Detach()
        {
            if (view != null && view.Parent != null)
                view.Parent.Controls.Remove(view);
            Owner = null;
        }
    }

    public class ButtonItem : BaseItem
    {
        private Image image;
        private bool isChecked;
        private eImagePosition imagePosition;
        private Color foreColor;
        private ContextMenuStrip dropDown;

        public event EventHandler Click;

        /// <summary>
        /// AutoExpandOnClick and SubItemsExpandWidth are stored only. A button with visible
        /// sub-items always opens them on click and never raises Click, whereas in the library
        /// these settings decide when the sub-items open.
        /// </summary>
        public bool AutoExpandOnClick { get; set; }
        public eButtonStyle ButtonStyle { get; set; }
        public int SubItemsExpandWidth { get; set; }

        public bool Checked
        {
            get { return isChecked; }
            set { SetChecked(value); }
        }

        public Image Image
        {
            get { return image; }
            set { image = value; Changed(); }
        }

        public eImagePosition ImagePosition
        {
            get { return imagePosition; }
            set { imagePosition = value; Changed(); }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; Changed(); }
        }

        // Raises Click as a user's click on a plain button would.
        public void PerformClick()
        {
            if (Click != null)
                Click(this, EventArgs.Empty);
        }

        internal virtual void SetChecked(bool value)
        {
            isChecked = value;
            Changed();
        }

        internal void SetCheckedQuietly(bool value)
        {
            isChecked = value;
        }

        internal override Control CreateView()
        {
            CheckBox box = new CheckBox();
            box.Appearance = Appearance.Button;
            box.AutoCheck = false;
            box.TextAlign = ContentAlignment.MiddleCenter;
            box.ImageAlign = ContentAlignment.MiddleCenter;
            box.Click += delegate { OnViewClick(box); };
            return box;
        }

        internal override void UpdateView(Control v)
        {
            CheckBox box = (CheckBox)v;
            box.Text = Text;
            box.Image = image;
            box.Checked = isChecked;
            box.BackColor = isChecked ? SystemColors.ControlLightLight : SystemColors.Control;
            box.TextImageRelation = imagePosition == eImagePosition.Top ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
            if (!foreColor.IsEmpty)
                box.ForeColor = foreColor;
        }

        // A button with visible sub-items opens them as a drop-down menu; any other button raises Click.
        internal virtual void OnViewClick(Control v)
        {
            if (dropDown == null)
                dropDown = new ContextMenuStrip();
            dropDown.Items.Clear();
            FillMenu(dropDown.Items, SubItems);
            if (dropDown.Items.Count == 0)
                PerformClick();
            else
                dropDown.Show(v, new Point(0, v.Height));
        }

        private static void FillMenu(ToolStripItemCollection entries, IEnumerable<BaseItem> items)
        {
            foreach (BaseItem item in items)
            {
                if (!item.Visible)
                    continue;
                // The gallery's items are spliced into the menu as plain entries, and its
                // MinimumSize is ignored, whereas the library shows them as a gallery.
                if (item is GalleryContainer)
                {
                    FillMenu(entries, item.SubItems);
                    continue;
                }
                ButtonItem button = item as ButtonItem;
                if (item.Text.Length == 0 && (button == null || button.Image == null))
                    continue;
                ToolStripMenuItem entry = new ToolStripMenuItem(item.Text, button == null ? null : button.Image);
                entry.Checked = button != null && button.Checked;
                FillMenu(entry.DropDownItems, item.SubItems);
                if (entry.DropDownItems.Count == 0 && button != null)
                    entry.Click += delegate { button.PerformClick(); };
                entries.Add(entry);
            }
        }
    }

    public class RibbonTabItem : ButtonItem
    {
        private RibbonPanel panel;

        public eRibbonTabColor ColorTable { get; set; }
        /// <summary>
        /// HoverImage and ColorTable are stored only, so the tab never changes its image or its
        /// colors on hover.
        /// </summary>
        public Image HoverImage { get; set; }

        public RibbonPanel Panel
        {
            get { return panel; }
            set { panel = value; Changed(); }
        }

        public void Select()
        {
            RibbonControl ribbon = Owner as RibbonControl;
            if (ribbon != null)
                ribbon.SelectTab(this);
            else
                SetCheckedQuietly(true);
        }

        internal override void SetChecked(bool value)
        {
            if (value && Owner is RibbonControl)
                Select();
            else
                base.SetChecked(value);
        }

        internal override void OnViewClick(Control v)
        {
            Select();
        }
    }

    public class SideBarPanelItem : BaseItem
    {
        private bool fontBold;

        public bool FontBold
        {
            get { return fontBold; }
            set { fontBold = value; Changed(); }
        }

        internal override Control CreateView()
        {
            Button header = new Button();
            header.Click += delegate
            {
                SideBar bar = Owner as SideBar;
                if (bar != null)
                    bar.ExpandedPanel = this;
            };
            return header;
        }

        internal override void UpdateView(Control v)
        {
            v.Text = Text;
            v.Font = new Font(Control.DefaultFont, fontBold ? FontStyle.Bold : FontStyle.Regular);
        }
    }

    public class ControlContainerItem : BaseItem
    {
        private Control control;

        public bool AllowItemResize { get; set; }
        public eMenuVisibility MenuVisibility { get; set; }

        // The hosted control; a new one takes the place of the old one in the host.
        public Control Control
        {
            get { return control; }
            set
            {
                Control old = control;
                control = value;
                if (old != null && old != value && old.Parent != null && old.Parent == Host)
                    old.Parent.Controls.Remove(old);
                Changed();
            }
        }

        internal override Control View
        {
            get { return control; }
        }

        internal override void UpdateView(Control v)
        {
        }
    }

    public class GalleryContainer : BaseItem
    {
        public GalleryContainer()
        {
            BackgroundStyle = new ElementStyle();
        }

        public ElementStyle BackgroundStyle { get; private set; }
        public Size MinimumSize { get; set; }
    }

    public class SliderItem : BaseItem
    {
        private int value;
        private TrackBar track;

        public event EventHandler ValueChanged;

        /// <summary>
        /// Stored only: the caption is always docked above the track.
        /// </summary>
        public eSliderLabelPosition LabelPosition { get; set; }

        public int Value
        {
            get { return value; }
            set
            {
                // The range is fixed at 0 to 100 here, whereas the library's SliderItem takes its
                // bounds from its Minimum and Maximum properties.
                int v = Math.Max(0, Math.Min(100, value));
                if (v == this.value)
                    return;
                this.value = v;
                if (track != null)
                    track.Value = v;
                if (ValueChanged != null)
                    ValueChanged(this, EventArgs.Empty);
            }
        }

        internal override Control CreateView()
        {
            Panel box = new Panel();
            box.Width = 130;
            track = new TrackBar();
            track.Maximum = 100;
            track.TickStyle = TickStyle.None;
            track.Dock = DockStyle.Fill;
            track.Value = value;
            track.ValueChanged += delegate { Value = track.Value; };
            Label caption = new Label();
            caption.Dock = DockStyle.Top;
            box.Controls.Add(track);
            box.Controls.Add(caption);
            return box;
        }

        internal override void UpdateView(Control v)
        {
            v.Controls[1].Text = Text;
        }
    }

    public class TextBoxItem : BaseItem
    {
        private int textBoxWidth = 64;

        /// <summary>
        /// Stored only: the text box shows no watermark, unlike the library's TextBoxItem.
        /// </summary>
        public Color WatermarkColor { get; set; }

        public int TextBoxWidth
        {
            get { return textBoxWidth; }
            set { textBoxWidth = value; Changed(); }
        }

        internal override Control CreateView()
        {
            TextBox box = new TextBox();
            box.TextChanged += delegate { Text = box.Text; };
            return box;
        }

        internal override void UpdateView(Control v)
        {
            v.Width = textBoxWidth;
            if (v.Text != Text)
                v.Text = Text;
        }
    }

    public class LabelItem : BaseItem
    {
        internal override Control CreateView()
        {
            Label label = new Label();
            label.TextAlign = ContentAlignment.MiddleLeft;
            return label;
        }
    }

    public class RibbonTabItemGroup
    {
    }

    public class Command : Component
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// Its values are only stored and no tooltip is ever shown, whereas the library's SuperTooltip
    /// shows rich tooltips for the controls it is given.
    /// </summary>
    public class SuperTooltip : Component
    {
        public Font DefaultFont { get; set; }
        public Size MinimumTooltipSize { get; set; }
    }
}

namespace DevComponents.Editors
{
    public class ComboItem
    {
        public string Text { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}

// Namespaces the program imports without using a type from them.
namespace DevComponents.DotNetBar.Rendering { internal class Anchor { } }
namespace DevComponents.DotNetBar.Metro.ColorTables { internal class Anchor { } }
namespace DevComponents.DotNetBar.SuperGrid { internal class Anchor { } }
namespace DevComponents.DotNetBar.Ribbon { internal class Anchor { } }
namespace DevComponents.Schedule.Model { internal class Anchor { } }
