// Stand-in for the commercial Infragistics UltraListBar (not served here), built on a standard ListView showing the groups' items as large icons.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListBar
{
    public enum Orientation { Horizontal }

    public delegate void ItemEventHandler(object sender, ItemEventArgs e);

    public class ItemEventArgs : EventArgs
    {
        internal ItemEventArgs(Item item) { Item = item; }
        public Item Item { get; }
    }

    public class UltraListBar : ListView
    {
        public UltraListBar()
        {
            View = View.LargeIcon;
            MultiSelect = false;
            HideSelection = false;
            Groups = new GroupsCollection(this);
        }

        public event ItemEventHandler ItemSelected;

        public new GroupsCollection Groups { get; }
        /// <summary>
        /// Unlike the library's list bar, these appearance, border, header, orientation and
        /// context-menu settings are only stored here and change nothing on screen.
        /// </summary>
        public Appearance Appearance { get; set; }
        public new UIElementBorderStyle BorderStyle { get; set; }
        public bool GroupHeadersVisible { get; set; }
        public Appearance HeaderAppearance { get; set; }
        public Appearance ItemAppearance { get; set; }
        public Orientation Orientation { get; set; }
        public bool ShowContextMenus { get; set; }

        // Shows the items of every group, in order.
        internal void Refill()
        {
            // Items of every group go into one flat list of large icons with no group headers,
            // unlike UltraListBar, which shows its groups under their own headers.
            BeginUpdate();
            base.Items.Clear();
            foreach (Group g in Groups.List)
                foreach (Item it in g.Items.List)
                    base.Items.Add(new ListViewItem(it.Text ?? "", it.LargeImageIndex) { Tag = it });
            EndUpdate();
        }

        protected override void OnItemSelectionChanged(ListViewItemSelectionChangedEventArgs e)
        {
            base.OnItemSelectionChanged(e);
            if (e.IsSelected && e.Item.Tag is Item) ItemSelected?.Invoke(this, new ItemEventArgs((Item)e.Item.Tag));
        }
    }

    public class GroupsCollection
    {
        readonly UltraListBar owner;
        internal readonly List<Group> List = new List<Group>();
        internal GroupsCollection(UltraListBar owner) { this.owner = owner; }
        public Group this[int index] { get { return List[index]; } }
        public void Add(Group group) { AddRange(new[] { group }); }
        public void AddRange(Group[] groups)
        {
            foreach (Group g in groups)
            {
                g.Owner = owner;
                List.Add(g);
            }
            owner.Refill();
        }
    }

    public class Group
    {
        internal UltraListBar Owner;
        public Group(bool flag) { Items = new ItemsCollection(this); }
        public ItemsCollection Items { get; }
        public Appearance ItemAppearance { get; set; }
        public string Text { get; set; }
    }

    public class ItemsCollection
    {
        readonly Group group;
        internal readonly List<Item> List = new List<Item>();
        internal ItemsCollection(Group group) { this.group = group; }
        public void Add(Item item) { AddRange(new[] { item }); }
        public void AddRange(Item[] items)
        {
            List.AddRange(items);
            group.Owner?.Refill();
        }
        public void Clear()
        {
            List.Clear();
            group.Owner?.Refill();
        }
    }

    public class Item
    {
        public Appearance Appearance { get; set; } = new Appearance();
        public string Key { get; set; }
        public int LargeImageIndex { get; set; }
        public int SmallImageIndex { get; set; }
        public string Text { get; set; }
    }
}
