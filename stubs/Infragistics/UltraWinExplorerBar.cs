// Stand-in for the commercial Infragistics UltraExplorerBar (not served here), built on a standard TreeView: groups are root nodes, items their children.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
    public enum UltraExplorerBarStyle { OutlookExpress }
    public enum UltraExplorerBarViewStyle { Office2003 }

    public delegate void ItemCheckStateChangingEventHandler(object sender, CancelableItemEventArgs e);

    public class CancelableItemEventArgs : CancelEventArgs
    {
        internal CancelableItemEventArgs(UltraExplorerBarItem item) { Item = item; }
        public UltraExplorerBarItem Item { get; }
    }

    public class UltraExplorerBar : TreeView, ISupportInitialize
    {
        public UltraExplorerBar()
        {
            HideSelection = false;
            Groups = new UltraExplorerBarGroupsCollection(this);
        }

        public event ItemCheckStateChangingEventHandler ItemCheckStateChanging;

        public UltraExplorerBarGroupsCollection Groups { get; }
        /// <summary>
        /// Appearance, BorderStyle, ScrollBarLook, ItemSettings, Style and ViewStyle are only
        /// stored and change nothing on screen, unlike Infragistics, which draws by them; this
        /// BorderStyle hides the tree's own.
        /// </summary>
        public Appearance Appearance { get; set; }
        public new UIElementBorderStyle BorderStyle { get; set; }
        public UltraExplorerBarItemSettings ItemSettings { get; } = new UltraExplorerBarItemSettings();
        public Infragistics.Win.UltraWinScrollBar.ScrollBarLook ScrollBarLook { get; set; }
        public bool ShowDefaultContextMenu { get; set; }
        public UltraExplorerBarStyle Style { get; set; }
        public UltraExplorerBarViewStyle ViewStyle { get; set; }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        // Choosing an item checks it; the handler may cancel.
        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            // Only item nodes raise ItemCheckStateChanging; choosing a group header raises
            // nothing, and the tree's selection stands for the checked item, as no check state is
            // kept.
            base.OnBeforeSelect(e);
            UltraExplorerBarItem item = e.Node?.Tag as UltraExplorerBarItem;
            if (item == null || e.Cancel) return;
            CancelableItemEventArgs a = new CancelableItemEventArgs(item);
            ItemCheckStateChanging?.Invoke(this, a);
            e.Cancel = a.Cancel;
        }
    }

    public class UltraExplorerBarGroupsCollection
    {
        readonly UltraExplorerBar owner;
        internal UltraExplorerBarGroupsCollection(UltraExplorerBar owner) { this.owner = owner; }
        public UltraExplorerBarGroup this[int index] { get { return (UltraExplorerBarGroup)owner.Nodes[index].Tag; } }
        public void Clear() { owner.Nodes.Clear(); }
        public UltraExplorerBarGroup Add(string key, string text)
        {
            TreeNode node = owner.Nodes.Add(key, text);
            UltraExplorerBarGroup g = new UltraExplorerBarGroup(node);
            node.Tag = g;
            return g;
        }
    }

    public class UltraExplorerBarGroup
    {
        readonly TreeNode node;
        internal UltraExplorerBarGroup(TreeNode node) { this.node = node; Items = new UltraExplorerBarItemsCollection(node); }
        public UltraExplorerBarItemsCollection Items { get; }
        public bool Expanded
        {
            get { return node.IsExpanded; }
            set { if (value) node.Expand(); else node.Collapse(); }
        }
    }

    public class UltraExplorerBarItemsCollection
    {
        readonly TreeNode node;
        internal UltraExplorerBarItemsCollection(TreeNode node) { this.node = node; }
        public UltraExplorerBarItem Add(string key, string text)
        {
            UltraExplorerBarItem item = new UltraExplorerBarItem(key, text);
            node.Nodes.Add(key, text).Tag = item;
            return item;
        }
    }

    public class UltraExplorerBarItem
    {
        internal UltraExplorerBarItem(string key, string text) { Key = key; Text = text; }
        public string Key { get; }
        public string Text { get; }
    }

    public class UltraExplorerBarItemSettings
    {
        public DefaultableBoolean AllowEdit { get; set; }
        public AppearancesHolder AppearancesSmall { get; } = new AppearancesHolder();
        public int Height { get; set; }
        public DefaultableBoolean ReserveImageSpace { get; set; }
        public DefaultableBoolean UseDefaultImage { get; set; }
    }

    public class AppearancesHolder
    {
        public Appearance Appearance { get; set; }
    }
}

namespace Infragistics.Win.UltraWinScrollBar
{
    public class ScrollBarLook
    {
        public Appearance AppearanceVertical { get; set; }
    }
}
