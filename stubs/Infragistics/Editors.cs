// Stand-in for the commercial Infragistics editors (not served here), built on standard WinForms: UltraComboEditor over ComboBox, UltraMaskedEdit over MaskedTextBox, UltraGroupBox over GroupBox.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    // Items are value/text pairs; Value is the selected item's DataValue (or the typed text when none matches).
    public class UltraComboEditor : ComboBox, ISupportInitialize
    {
        object last;
        bool readOnly;

        public UltraComboEditor()
        {
            Items = new ValueListItemsCollection(base.Items, () => { Text = ""; CheckValue(); }); // Clear empties the shown text too
            base.DropDownStyle = ComboBoxStyle.DropDown;
        }

        public event EventHandler ValueChanged;

        public new ValueListItemsCollection Items { get; }
        public new ValueListItem SelectedItem { get { return base.SelectedItem as ValueListItem; } }

        public new DropDownStyle DropDownStyle
        {
            get { return base.DropDownStyle == ComboBoxStyle.DropDownList ? DropDownStyle.DropDownList : DropDownStyle.DropDown; }
            set { base.DropDownStyle = value == DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            // ReadOnly here disables the whole control, so it greys out and takes no focus,
            // whereas an Infragistics read-only editor stays enabled.
            set { readOnly = value; Enabled = !value; }
        }

        public object Value
        {
            get
            {
                if (SelectedItem != null) return SelectedItem.DataValue;
                return base.DropDownStyle == ComboBoxStyle.DropDownList || Text == "" ? null : Text;
            }
            set
            {
                int i = Items.IndexOfValue(value);
                SelectedIndex = i;
                if (i < 0 && base.DropDownStyle != ComboBoxStyle.DropDownList) Text = Convert.ToString(value);
                CheckValue();
            }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        protected override void OnSelectedIndexChanged(EventArgs e) { base.OnSelectedIndexChanged(e); CheckValue(); }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); CheckValue(); }

        void CheckValue()
        {
            object v = Value;
            if (Equals(v, last)) return;
            last = v;
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace Infragistics.Win.UltraWinMaskedEdit
{
    public enum EditAsType { String }

    public class UltraMaskedEdit : MaskedTextBox
    {
        /// <summary>
        /// EditAs, MaxValue and MinValue are only stored here; the mask box does not check input
        /// against the limits as the Infragistics editor does.
        /// </summary>
        public EditAsType EditAs { get; set; }
        public object MaxValue { get; set; }
        public object MinValue { get; set; }
    }
}

namespace Infragistics.Win.Misc
{
    public class UltraGroupBox : GroupBox, ISupportInitialize
    {
        public bool SupportThemes { get; set; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
