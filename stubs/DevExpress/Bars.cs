// Stands in for DevExpress WinForms ribbon and bar items: each page's groups show their item
// links as buttons captioned with the item's Caption; a click raises ItemClick with e.Item.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }

    public enum VertAlignment { Default, Top, Center, Bottom }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
    }

    public class AppearanceObject
    {
        public Font Font { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }

    public class ImageOptions
    {
        public Svg.SvgImage SvgImage { get; set; }
        public Image Image { get; set; }
        public Padding ImagePadding { get; set; }
    }
}

namespace DevExpress.Utils.Svg
{
    /// <summary>Missing art: a blank placeholder that draws nothing.</summary>
    public class SvgImage
    {
    }
}

namespace DevExpress.XtraBars
{
    public enum BarItemLinkAlignment { Default, Left, Right }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    public class BarItemAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
        public AppearanceObject Disabled { get; } = new AppearanceObject();
    }

    public class BarItem : Component
    {
        string _caption = "";
        public event ItemClickEventHandler ItemClick;
        internal event EventHandler CaptionChanged;

        public string Caption
        {
            get => _caption;
            set { _caption = value ?? ""; CaptionChanged?.Invoke(this, EventArgs.Empty); }
        }
        public int Id { get; set; }
        public string Name { get; set; }
        public int LargeWidth { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public BarItemAppearances ItemAppearance { get; } = new BarItemAppearances();

        public void PerformClick()
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this));
        }
    }

    public class BarButtonItem : BarItem
    {
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonPageGroup : Component
    {
        bool _visible = true;
        internal FlowLayoutPanel Panel { get; } = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = new Padding(4) };

        public string Name { get; set; }
        public string Text { get; set; }
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public RibbonItemLinks ItemLinks { get; }

        public RibbonPageGroup() { ItemLinks = new RibbonItemLinks(this); }

        /// <summary>Shows or hides the group's buttons, also after the ribbon is shown.</summary>
        public bool Visible
        {
            get => _visible;
            set { _visible = value; Panel.Visible = value; }
        }

        internal void AddButton(BarItem item)
        {
            // Each item becomes a plain button that shows only its caption and is at least 90 by
            // 60 pixels. Its image and appearance settings are never drawn, unlike DevExpress,
            // which draws them.
            var button = new Button { Text = item.Caption, Name = item.Name, AutoSize = true, MinimumSize = new Size(Math.Max(item.LargeWidth, 90), 60) };
            item.CaptionChanged += (s, e) => button.Text = item.Caption;
            button.Click += (s, e) => item.PerformClick();
            Panel.Controls.Add(button);
        }
    }

    public class RibbonItemLinks
    {
        readonly RibbonPageGroup _group;
        internal RibbonItemLinks(RibbonPageGroup group) { _group = group; }
        public void Add(BarItem item) { _group.AddButton(item); }
    }

    public class RibbonPage : Component
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public List<RibbonPageGroup> Groups { get; } = new List<RibbonPageGroup>();
    }

    /// <summary>
    /// Shows the groups of all pages side by side in one strip with no page tabs, unlike the
    /// DevExpress ribbon, which shows only the selected page. Pages or groups added after EndInit
    /// are not shown here.
    /// </summary>
    public class RibbonControl : Control, ISupportInitialize
    {
        readonly FlowLayoutPanel _groups = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true };

        public RibbonControl()
        {
            Dock = DockStyle.Top;
            Height = 150;
            Controls.Add(_groups);
        }

        public BarItem ExpandCollapseItem { get; } = new BarItem();
        public BarItem SearchEditItem { get; } = new BarItem();
        public List<BarItem> Items { get; } = new List<BarItem>();
        public List<RibbonPage> Pages { get; } = new List<RibbonPage>();
        public ImageOptions EmptyAreaImageOptions { get; } = new ImageOptions();
        public VertAlignment ItemsVertAlign { get; set; }
        public int MaxItemId { get; set; }
        public int OptionsMenuMinWidth { get; set; }

        public void BeginInit() { }

        /// <summary>Lays out the groups of every page, in their order, once the designer has filled them.</summary>
        public void EndInit()
        {
            _groups.Controls.Clear();
            foreach (var page in Pages)
                foreach (var group in page.Groups)
                    _groups.Controls.Add(group.Panel);
        }
    }
}
