// Stand-in for the commercial Infragistics UltraDataSource (not served here), built on a standard DataTable.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace Infragistics.Win.UltraWinDataSource
{
    public class UltraDataSource : Component, ISupportInitialize
    {
        internal readonly DataTable Table = new DataTable();
        // Raised with the data source as sender when columns are added, with the column when its ReadOnly changes.
        internal event EventHandler SchemaChanged;

        public UltraDataSource()
        {
            Band = new UltraDataBand(this);
            Rows = new UltraDataRowsCollection(this);
        }

        public UltraDataBand Band { get; }
        public UltraDataRowsCollection Rows { get; }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        internal void OnSchemaChanged(object sender) { SchemaChanged?.Invoke(sender, EventArgs.Empty); }

        // A value as the column of the given type stores it: empty means null, convertible values are converted, others kept as given.
        internal static object Conv(object value, Type type)
        {
            if (value == null || value is DBNull || (type != typeof(string) && value as string == "")) return DBNull.Value;
            if (type.IsInstanceOfType(value) || !(value is IConvertible) || !typeof(IConvertible).IsAssignableFrom(type)) return value;
            return Convert.ChangeType(value, type);
        }
    }

    public class UltraDataBand
    {
        internal UltraDataBand(UltraDataSource owner) { Columns = new UltraDataColumnsCollection(owner); }
        public UltraDataColumnsCollection Columns { get; }
    }

    public class UltraDataColumn
    {
        DefaultableBoolean readOnly;
        internal UltraDataSource Owner;
        public UltraDataColumn(string key) { Key = key; }
        internal string Key { get; }
        public Type DataType { get; set; } = typeof(string);
        public object DefaultValue { get; set; }
        public DefaultableBoolean ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; Owner?.OnSchemaChanged(this); }
        }
    }

    public class UltraDataColumnsCollection
    {
        readonly UltraDataSource owner;
        internal readonly List<UltraDataColumn> List = new List<UltraDataColumn>();
        internal UltraDataColumnsCollection(UltraDataSource owner) { this.owner = owner; }

        public UltraDataColumn this[string key]
        {
            get { return Find(key); }
        }

        internal UltraDataColumn Find(string key) { return List.Find(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase)); }

        public void AddRange(object[] columns)
        {
            foreach (UltraDataColumn c in columns)
            {
                c.Owner = owner;
                List.Add(c);
                // Values are kept as object: a column holds what the caller puts in it (frmConfImgStati puts an Image in a string column).
                owner.Table.Columns.Add(new DataColumn(c.Key, typeof(object)) { DefaultValue = UltraDataSource.Conv(c.DefaultValue, c.DataType) });
            }
            owner.OnSchemaChanged(owner);
        }
    }

    public class UltraDataRowsCollection
    {
        readonly UltraDataSource owner;
        internal UltraDataRowsCollection(UltraDataSource owner) { this.owner = owner; }
        public int Count { get { return owner.Table.Rows.Count; } }
        public void Clear() { owner.Table.Rows.Clear(); }

        // Values in the order of the band's columns.
        public void Add(object[] values)
        {
            object[] row = new object[values.Length];
            List<UltraDataColumn> cols = owner.Band.Columns.List;
            for (int i = 0; i < values.Length; i++)
                row[i] = UltraDataSource.Conv(values[i], cols[i].DataType);
            owner.Table.Rows.Add(row);
        }
    }
}
