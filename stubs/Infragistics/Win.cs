// Stand-in for the commercial Infragistics WinForms library (not served here), built on standard WinForms: shared appearance and value-list types.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }
    public enum Alpha { Opaque, Transparent, UseAlphaLevel }
    public enum DropDownStyle { DropDown, DropDownList }
    public enum GradientStyle { None }
    /// <summary>
    /// Only some of the library's values are declared; HAlign here has Center alone, while the
    /// library also has Left and Right.
    /// </summary>
    public enum HAlign { Center }
    public enum VAlign { Top, Middle, Bottom }
    public enum TextTrimming { EllipsisCharacter, EllipsisLastWord, EllipsisWord, Wrap }
    public enum UIElementBorderStyle { None }

    // Look of a grid row, list-bar item or control; only row ForeColor and FontData.Bold are drawn.
    public class Appearance
    {
        public Color BackColor { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public Alpha BorderAlpha { get; set; }
        public Color BorderColor { get; set; }
        public Color BorderColor3DBase { get; set; }
        public FontData FontData { get; } = new FontData();
        public Color ForeColor { get; set; }
        public HAlign ImageHAlign { get; set; }
        public VAlign ImageVAlign { get; set; }
        public HAlign TextHAlign { get; set; }
        public TextTrimming TextTrimming { get; set; }
        public VAlign TextVAlign { get; set; }
    }

    public class FontData
    {
        public DefaultableBoolean Bold { get; set; }
        public float SizeInPoints { get; set; }
    }

    // Drop-down list of a grid column.
    public class ValueList
    {
    }

    public class ValueListItem
    {
        internal ValueListItem(object dataValue, string displayText) { DataValue = dataValue; DisplayText = displayText; }
        public object DataValue { get; }
        internal string DisplayText { get; }
        public override string ToString() { return DisplayText; }
    }

    // The items of an UltraComboEditor, kept in its ComboBox's item list.
    public class ValueListItemsCollection
    {
        readonly ComboBox.ObjectCollection items;
        readonly System.Action changed;
        internal ValueListItemsCollection(ComboBox.ObjectCollection items, System.Action changed) { this.items = items; this.changed = changed; }
        public int Count { get { return items.Count; } }
        public ValueListItem Add(object dataValue, string displayText)
        {
            ValueListItem item = new ValueListItem(dataValue, displayText);
            items.Add(item);
            return item;
        }
        public void Clear() { items.Clear(); changed(); }
        internal int IndexOfValue(object value)
        {
            for (int i = 0; i < items.Count; i++)
            {
                object v = ((ValueListItem)items[i]).DataValue;
                if (Equals(v, value) || (v != null && value != null && v.ToString() == value.ToString())) return i;
            }
            return -1;
        }
    }
}
