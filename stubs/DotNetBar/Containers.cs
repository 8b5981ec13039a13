// Stand-in for the DevComponents DotNetBar UI library (commercial, not served): a small Windows Forms replacement;
// only the members this program calls. This file: the controls that show items (ribbon, ribbon bar, bar, side bar).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    internal static class ItemRow
    {
        // Puts the views of the items into the host and shows those of visible items.
        internal static void Sync(Control host, IEnumerable<BaseItem> items)
        {
            host.SuspendLayout();
            foreach (BaseItem item in items)
            {
                Control v = item.View;
                if (v == null)
                    continue;
                if (v.Parent != host)
                    host.Controls.Add(v);
                v.Visible = item.Visible;
            }
            host.ResumeLayout(true);
        }

        // Width of a button or label: its text, and its image beside or above the text.
        internal static int Measure(Control v)
        {
            int text = TextRenderer.MeasureText(v.Text, v.Font).Width;
            ButtonBase b = v as ButtonBase;
            int image = b == null || b.Image == null ? 0 : b.Image.Width;
            int w = b != null && b.TextImageRelation == TextImageRelation.ImageAboveText ? Math.Max(text, image) : text + image + 4;
            return Math.Max(24, w + 14);
        }

        // Lays the visible views out left to right, each as high as the row.
        internal static void Arrange(IEnumerable<BaseItem> items, int height)
        {
            int x = 2;
            foreach (BaseItem item in items)
            {
                Control v = item.View;
                if (v == null || !item.Visible)
                    continue;
                int w = v is ButtonBase || v is Label ? Measure(v) : v.Width;
                v.SetBounds(x, 1, w, height - 2);
                x += w + 2;
            }
        }
    }

    public class RibbonControl : Control, IItemHost
    {
        private readonly FlowLayoutPanel strip = new FlowLayoutPanel();

        public RibbonControl()
        {
            BackgroundStyle = new ElementStyle();
            SystemText = new RibbonSystemText();
            Items = new SubItemsCollection(this);
            // Items added here have no host and are never shown, whereas the library puts them on
            // the Quick Access Toolbar.
            QuickToolbarItems = new SubItemsCollection(null);
            // Groups added here are kept but never drawn over their tabs, unlike the library's tab
            // groups.
            TabGroups = new List<RibbonTabItemGroup>();
            strip.WrapContents = false;
            strip.Dock = DockStyle.Top;
            strip.Height = 26;
            Controls.Add(strip);
        }

        public ElementStyle BackgroundStyle { get; private set; }
        public SubItemsCollection Items { get; private set; }
        public SubItemsCollection QuickToolbarItems { get; private set; }
        public List<RibbonTabItemGroup> TabGroups { get; private set; }
        public RibbonSystemText SystemText { get; private set; }
        /// <summary>
        /// KeyTipsFont, MdiSystemItemVisible, Style, TabGroupHeight and UseCustomizeDialog are only
        /// stored; nothing here reads them, whereas the library uses them for key tips, the MDI
        /// system buttons, its look and its customize dialog.
        /// </summary>
        public Font KeyTipsFont { get; set; }
        public bool MdiSystemItemVisible { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public int TabGroupHeight { get; set; }
        public bool UseCustomizeDialog { get; set; }

        internal void SelectTab(RibbonTabItem tab)
        {
            foreach (RibbonTabItem t in Items.OfType<RibbonTabItem>())
                t.SetCheckedQuietly(t == tab);
            ((IItemHost)this).ItemsChanged();
        }

        // Shows a tab button per visible tab and only the selected tab's panel.
        void IItemHost.ItemsChanged()
        {
            List<RibbonTabItem> tabs = Items.OfType<RibbonTabItem>().ToList();
            RibbonTabItem selected = tabs.FirstOrDefault(t => t.Checked && t.Visible) ?? tabs.FirstOrDefault(t => t.Visible);
            strip.SuspendLayout();
            for (int i = 0; i < tabs.Count; i++)
            {
                tabs[i].SetCheckedQuietly(tabs[i] == selected);
                Control v = tabs[i].View;
                tabs[i].UpdateView(v);
                v.Size = new Size(ItemRow.Measure(v), strip.Height - 4);
                if (v.Parent != strip)
                    strip.Controls.Add(v);
                strip.Controls.SetChildIndex(v, i);
                v.Visible = tabs[i].Visible;
            }
            strip.ResumeLayout(true);
            ShowSelectedPanel(selected);
        }

        // The tab strip stays last among the children, so it is docked first, above the panels.
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control == strip)
                return;
            strip.SendToBack();
            ShowSelectedPanel(Items.OfType<RibbonTabItem>().FirstOrDefault(t => t.Checked && t.Visible));
        }

        private void ShowSelectedPanel(RibbonTabItem selected)
        {
            foreach (Control c in Controls)
            {
                if (c != strip)
                    c.Visible = selected != null && c == selected.Panel;
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            PerformLayout();
        }
    }

    public class RibbonPanel : Panel
    {
        public RibbonPanel()
        {
            Style = new ElementStyle();
            StyleMouseDown = new ElementStyle();
            StyleMouseOver = new ElementStyle();
        }

        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public ElementStyle Style { get; private set; }
        public ElementStyle StyleMouseDown { get; private set; }
        public ElementStyle StyleMouseOver { get; private set; }
    }

    // A group of items shown as a row of buttons with the bar's title under them.
    public class RibbonBar : Control, IItemHost
    {
        private const int TitleHeight = 16;
        private bool titleVisible = true;

        public RibbonBar()
        {
            BackgroundStyle = new ElementStyle();
            BackgroundMouseOverStyle = new ElementStyle();
            TitleStyle = new ElementStyle();
            TitleStyleMouseOver = new ElementStyle();
            Items = new SubItemsCollection(this);
        }

        public SubItemsCollection Items { get; private set; }
        public ElementStyle BackgroundStyle { get; private set; }
        public ElementStyle BackgroundMouseOverStyle { get; private set; }
        public ElementStyle TitleStyle { get; private set; }
        public ElementStyle TitleStyleMouseOver { get; private set; }
        /// <summary>
        /// Stored only: items that do not fit are cut off at the right edge instead of folding into
        /// an overflow button, as they do in the library.
        /// </summary>
        public bool AutoOverflowEnabled { get; set; }
        public bool ContainerControlProcessDialogKey { get; set; }
        public eDotNetBarStyle Style { get; set; }

        public bool TitleVisible
        {
            get { return titleVisible; }
            set { titleVisible = value; PerformLayout(); Invalidate(); }
        }

        void IItemHost.ItemsChanged()
        {
            ItemRow.Sync(this, Items);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            ItemRow.Arrange(Items, Height - (titleVisible ? TitleHeight : 0));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (titleVisible)
                TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(0, Height - TitleHeight, Width, TitleHeight), ForeColor);
        }
    }

    // A tool bar: its items in a row.
    public class Bar : Control, IItemHost, ISupportInitialize
    {
        public Bar()
        {
            Items = new SubItemsCollection(this);
        }

        public SubItemsCollection Items { get; private set; }
        public bool AntiAlias { get; set; }
        public bool Stretch { get; set; }
        public eDotNetBarStyle Style { get; set; }

        void IItemHost.ItemsChanged()
        {
            ItemRow.Sync(this, Items);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            ItemRow.Arrange(Items, Height);
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    // Stacked panels, each a header button; the expanded one shows its sub-items' controls under its header.
    public class SideBar : Control, IItemHost
    {
        private const int HeaderHeight = 26;
        private SideBarPanelItem expandedPanel;

        public SideBar()
        {
            Panels = new SubItemsCollection(this);
        }

        public SubItemsCollection Panels { get; private set; }
        public eBorderType BorderStyle { get; set; }
        public eDotNetBarStyle Style { get; set; }

        public SideBarPanelItem ExpandedPanel
        {
            get { return expandedPanel; }
            set { expandedPanel = value; ((IItemHost)this).ItemsChanged(); }
        }

        private SideBarPanelItem Shown
        {
            get
            {
                List<BaseItem> visible = Panels.Where(p => p.Visible).ToList();
                return visible.Contains(expandedPanel) ? expandedPanel : visible.FirstOrDefault() as SideBarPanelItem;
            }
        }

        void IItemHost.ItemsChanged()
        {
            SideBarPanelItem shown = Shown;
            SuspendLayout();
            foreach (BaseItem panel in Panels)
            {
                Control header = panel.View;
                if (header.Parent != this)
                    Controls.Add(header);
                header.Visible = panel.Visible;
                foreach (BaseItem sub in panel.SubItems)
                {
                    Control v = sub.View;
                    if (v == null)
                        continue;
                    if (v.Parent != this)
                        Controls.Add(v);
                    v.Visible = panel == shown && sub.Visible;
                }
            }
            ResumeLayout(true);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            SideBarPanelItem shown = Shown;
            List<BaseItem> visible = Panels.Where(p => p.Visible).ToList();
            int after = visible.Count - 1 - visible.IndexOf(shown);
            int y = 0;
            foreach (BaseItem panel in visible)
            {
                panel.View.SetBounds(0, y, Width, HeaderHeight);
                y += HeaderHeight;
                if (panel != shown)
                    continue;
                int bottom = Height - after * HeaderHeight;
                List<Control> contents = panel.SubItems.Where(s => s.Visible && s.View != null).Select(s => s.View).ToList();
                for (int i = 0; i < contents.Count; i++)
                {
                    int h = (bottom - y) / contents.Count;
                    contents[i].SetBounds(0, y + i * h, Width, Math.Max(0, h));
                }
                y = bottom;
            }
        }
    }
}
