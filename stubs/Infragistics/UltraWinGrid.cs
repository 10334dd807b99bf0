// Stand-in for the commercial Infragistics UltraGrid (not served here), built on a standard DataGridView bound to the UltraDataSource's DataTable.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDataSource;

namespace Infragistics.Win.UltraWinGrid
{
    public enum AllowAddNew { No }
    public enum AllowColMoving { NotAllowed }
    public enum AllowColSizing { None }
    public enum AllowColSwapping { NotAllowed }
    public enum CellClickAction { CellSelect, RowSelect }
    /// <summary>
    /// Time and DropDownValidate get a plain text column here, with no time editor or drop-down,
    /// unlike Infragistics.
    /// </summary>
    public enum ColumnStyle { Default, DropDownValidate, Image, Time, TriStateCheckBox }
    public enum HeaderClickAction { Default, SortMulti }
    public enum RowSizing { Fixed }
    public enum ScrollBounds { ScrollToLastItem }
    public enum ScrollStyle { Immediate }
    public enum SelectType { None, Single }
    public enum SortIndicator { None, Ascending, Descending }
    public enum ViewStyleBand { OutlookGroupBy }

    public delegate void DoubleClickRowEventHandler(object sender, DoubleClickRowEventArgs e);
    public delegate void AfterSelectChangeEventHandler(object sender, AfterSelectChangeEventArgs e);
    public delegate void CellEventHandler(object sender, CellEventArgs e);
    public class DoubleClickRowEventArgs : EventArgs { internal DoubleClickRowEventArgs() { } }
    public class AfterSelectChangeEventArgs : EventArgs { internal AfterSelectChangeEventArgs() { } }
    public class CellEventArgs : EventArgs { internal CellEventArgs() { } }

    public class UltraGridBase : Control
    {
        internal UltraGridBase() { DisplayLayout = new UltraGridLayout(this as UltraGrid); }
        public UltraGridLayout DisplayLayout { get; }
    }

    // The grid shows band 0 of DisplayLayout over the rows of its UltraDataSource; rows, cells and
    // the active row read and write the DataTable itself.
    public class UltraGrid : UltraGridBase, ISupportInitialize
    {
        readonly GridView view = new GridView();
        readonly ConditionalWeakTable<DataRow, UltraGridRow> wrappers = new ConditionalWeakTable<DataRow, UltraGridRow>();
        UltraDataSource source;
        DataRow active;
        DataGridViewCell editing;
        object pending;
        bool initializing, selectionMoved;
        Font bold;
        static readonly Bitmap NoImage = new Bitmap(1, 1);

        public UltraGrid()
        {
            view.Dock = DockStyle.Fill;
            view.AutoGenerateColumns = false;
            view.AllowUserToAddRows = false;
            view.AllowUserToDeleteRows = false;
            // Rows are always selected whole, several at a time, with row headers shown, whatever
            // SelectTypeRow, CellClickAction or RowSelectors in DisplayLayout.Override say, unlike
            // Infragistics, which follows those settings.
            view.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            view.UserActed += OnUserActed;
            view.SelectionChanged += (s, e) => selectionMoved |= view.Acting;
            view.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) DoubleClickRow?.Invoke(this, new DoubleClickRowEventArgs()); };
            view.EditingControlShowing += (s, e) => { editing = view.CurrentCell; e.Control.TextChanged -= OnEditText; e.Control.TextChanged += OnEditText; };
            view.CellEndEdit += (s, e) => editing = null;
            view.CellContentClick += OnContentClick;
            view.CellFormatting += OnCellFormatting;
            view.CellPainting += OnCellPainting;
            view.DataError += (s, e) => e.ThrowException = false;
            Controls.Add(view);
            Rows = new RowsCollection(this);
            Selected = new Selected(this);
        }

        public event EventHandler AfterRowActivate;
        public event DoubleClickRowEventHandler DoubleClickRow;
        public event AfterSelectChangeEventHandler AfterSelectChange;
        public event CellEventHandler CellChange;

        public RowsCollection Rows { get; }
        public Selected Selected { get; }

        /// <summary>
        /// Only an UltraDataSource is bound; any other object, such as a DataTable or DataSet,
        /// leaves the grid empty, whereas the Infragistics grid binds any list or data source.
        /// </summary>
        public object DataSource
        {
            get { return source; }
            set
            {
                if (source != null) source.SchemaChanged -= OnSchemaChanged;
                source = value as UltraDataSource;
                if (source != null) source.SchemaChanged += OnSchemaChanged;
                Bind();
            }
        }

        public UltraGridRow ActiveRow
        {
            get { return active != null && active.RowState != DataRowState.Detached && active.RowState != DataRowState.Deleted ? Wrap(active) : null; }
            set
            {
                DataRow r = value?.Data;
                bool changed = r != null && r != active;
                active = r;
                DataGridViewRow vr = value == null ? null : ViewRow(value);
                view.CurrentCell = vr?.Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
                if (changed) AfterRowActivate?.Invoke(this, EventArgs.Empty);
            }
        }

        public UltraGridCell ActiveCell
        {
            get
            {
                DataGridViewCell c = view.CurrentCell;
                DataRow r = RowOf(c?.OwningRow);
                return r == null ? null : Wrap(r).Cells[c.OwningColumn.Name];
            }
        }

        void ISupportInitialize.BeginInit() { initializing = true; }
        void ISupportInitialize.EndInit() { initializing = false; Bind(); }

        internal DataView View { get { return source?.Table.DefaultView; } }
        internal UltraGridRow Wrap(DataRow r) { return r == null ? null : wrappers.GetValue(r, k => new UltraGridRow(this, k)); }
        internal Type TypeOf(string key) { return source?.Band.Columns.Find(key)?.DataType ?? typeof(object); }
        static DataRow RowOf(DataGridViewRow r) { return (r?.DataBoundItem as DataRowView)?.Row; }

        internal DataGridViewRow ViewRow(UltraGridRow row)
        {
            int i = row.Index;
            if (i >= 0 && i < view.Rows.Count && RowOf(view.Rows[i]) == row.Data) return view.Rows[i];
            foreach (DataGridViewRow r in view.Rows)
                if (RowOf(r) == row.Data) return r;
            return null;
        }

        internal DataGridViewCell CurrentCellOf(UltraGridRow row, UltraGridColumn column)
        {
            DataGridViewCell c = view.CurrentCell;
            return c != null && RowOf(c.OwningRow) == row.Data && string.Equals(c.OwningColumn.Name, column.Key, StringComparison.OrdinalIgnoreCase) ? c : null;
        }

        // The value a check box click is about to store, while CellChange runs for it.
        internal bool Pending(UltraGridRow row, UltraGridColumn column, out object value)
        {
            value = pending;
            return pending != null && CurrentCellOf(row, column) != null;
        }

        internal List<UltraGridRow> SelectedRows()
        {
            return view.SelectedRows.Cast<DataGridViewRow>().OrderBy(r => r.Index).Select(r => Wrap(RowOf(r))).Where(r => r != null).ToList();
        }

        DataGridViewColumn ViewColumn(string key)
        {
            return view.Columns.Cast<DataGridViewColumn>().FirstOrDefault(v => string.Equals(v.Name, key, StringComparison.OrdinalIgnoreCase));
        }

        // Rebuilds the view's columns from band 0 (adding the data columns it lacks) and binds the table.
        internal void Bind()
        {
            if (initializing) return;
            view.DataSource = null;
            view.Columns.Clear();
            if (source == null) return;
            BandsCollection bands = DisplayLayout.Bands;
            if (bands.Count == 0) bands.Add(new UltraGridBand("Band 0", -1) { Auto = true });
            // Only the first band is shown; further bands are kept but draw nothing, whereas
            // Infragistics shows child bands under their parent rows.
            UltraGridBand band = bands[0];
            foreach (DataColumn dc in source.Table.Columns) band.Columns.Get(dc.ColumnName);
            string sort = "";
            foreach (UltraGridColumn c in band.Columns.List.OrderBy(c => c.Header.VisiblePosition).ToList())
            {
                view.Columns.Add(MakeColumn(c));
                if (c.SortIndicator != SortIndicator.None && source.Table.Columns.Contains(c.Key))
                    sort += (sort == "" ? "" : ",") + "[" + c.Key + "]" + (c.SortIndicator == SortIndicator.Descending ? " DESC" : "");
            }
            source.Table.DefaultView.Sort = sort;
            view.DataSource = source.Table.DefaultView;
        }

        DataGridViewColumn MakeColumn(UltraGridColumn c)
        {
            UltraDataColumn dc = source.Band.Columns.Find(c.Key);
            Type t = dc != null ? dc.DataType : typeof(string);
            DataGridViewColumn v;
            // A three-state check box (values 1, 0 and null) is drawn by OnCellPainting, as Mono draws ThreeState cells wrongly.
            if (c.Style == ColumnStyle.TriStateCheckBox || t == typeof(bool))
                v = new DataGridViewCheckBoxColumn();
            else if (c.Style == ColumnStyle.Image || typeof(Image).IsAssignableFrom(t))
                v = new DataGridViewImageColumn();
            else
                v = new DataGridViewTextBoxColumn { ValueType = t, SortMode = DisplayLayout.Override.HeaderClickAction == HeaderClickAction.SortMulti ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable };
            v.Name = c.Key;
            v.Tag = c;
            v.DataPropertyName = dc != null ? c.Key : "";
            Apply(v, c, dc);
            return v;
        }

        static void Apply(DataGridViewColumn v, UltraGridColumn c, UltraDataColumn dc)
        {
            v.HeaderText = c.Header.Caption ?? c.Key;
            v.Visible = !c.Hidden;
            if (c.Width > 0) v.Width = c.Width;
            // Check boxes are toggled by the grid itself (OnContentClick), not by the view.
            v.ReadOnly = v is DataGridViewCheckBoxColumn || (dc != null && dc.ReadOnly == DefaultableBoolean.True);
        }

        internal void ColumnChanged(UltraGridColumn c, bool rebuild)
        {
            if (rebuild) { Bind(); return; }
            DataGridViewColumn v = ViewColumn(c.Key);
            if (v != null) Apply(v, c, source?.Band.Columns.Find(c.Key));
        }

        void OnSchemaChanged(object sender, EventArgs e)
        {
            UltraDataColumn dc = sender as UltraDataColumn;
            if (dc == null) { Bind(); return; }
            UltraGridColumn c = DisplayLayout.Bands.Count > 0 ? DisplayLayout.Bands[0].Columns.Find(dc.Key) : null;
            if (c != null) ColumnChanged(c, false);
        }

        // A click or key on the grid activates the row it leaves current, then reports a changed selection once.
        void OnUserActed()
        {
            DataRow r = RowOf(view.CurrentRow);
            if (r != null && r != active)
            {
                active = r;
                AfterRowActivate?.Invoke(this, EventArgs.Empty);
            }
            if (!selectionMoved) return;
            selectionMoved = false;
            AfterSelectChange?.Invoke(this, new AfterSelectChangeEventArgs());
        }

        void OnEditText(object sender, EventArgs e)
        {
            if (editing != null && editing == view.CurrentCell) CellChange?.Invoke(this, new CellEventArgs());
        }

        static bool IsTri(DataGridViewColumn col) { return ((UltraGridColumn)col.Tag).Style == ColumnStyle.TriStateCheckBox; }
        object TriValue(DataGridViewColumn col, int n) { return UltraDataSource.Conv(n, TypeOf(col.Name)); }

        // A click on an editable check box moves it to its next state (three-state: unchecked, checked,
        // indeterminate), raising CellChange before the value is stored.
        void OnContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCheckBoxColumn col = e.RowIndex < 0 || e.ColumnIndex < 0 ? null : view.Columns[e.ColumnIndex] as DataGridViewCheckBoxColumn;
            UltraDataColumn dc = col == null ? null : source.Band.Columns.Find(col.Name);
            if (dc == null || dc.ReadOnly == DefaultableBoolean.True) return;
            DataRow d = RowOf(view.Rows[e.RowIndex]);
            object v = d[col.Name];
            if (IsTri(col)) pending = v is DBNull ? TriValue(col, 0) : Equals(v, TriValue(col, 1)) ? DBNull.Value : TriValue(col, 1);
            else pending = !(v is bool && (bool)v);
            CellChange?.Invoke(this, new CellEventArgs());
            d[col.Name] = pending;
            pending = null;
        }

        // Draws unbound cells from the row's own values and applies the row's Appearance colour and bold.
        void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            if (e.Value is DBNull && view.Columns[e.ColumnIndex] is DataGridViewImageColumn)
            {
                e.Value = NoImage;
                e.FormattingApplied = true;
            }
            DataRow d = RowOf(view.Rows[e.RowIndex]);
            UltraGridRow row;
            if (d == null || !wrappers.TryGetValue(d, out row)) return;
            DataGridViewColumn v = view.Columns[e.ColumnIndex];
            if (v.DataPropertyName == "")
            {
                object value;
                row.Unbound.TryGetValue(v.Name, out value);
                e.Value = value;
            }
            // Of the row's Appearance only ForeColor and bold are applied here; its other settings
            // and the appearances of the layout and override are not drawn, unlike Infragistics.
            Appearance a = row.RowAppearance;
            if (a == null) return;
            if (!a.ForeColor.IsEmpty) e.CellStyle.ForeColor = a.ForeColor;
            if (a.FontData.Bold == DefaultableBoolean.True) e.CellStyle.Font = bold ?? (bold = new Font(view.Font, FontStyle.Bold));
        }

        void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            DataGridViewCheckBoxColumn col = e.RowIndex < 0 || e.ColumnIndex < 0 ? null : view.Columns[e.ColumnIndex] as DataGridViewCheckBoxColumn;
            if (col == null || !IsTri(col)) return;
            e.PaintBackground(e.ClipBounds, (e.State & DataGridViewElementStates.Selected) != 0);
            Rectangle r = new Rectangle(e.CellBounds.X + (e.CellBounds.Width - 13) / 2, e.CellBounds.Y + (e.CellBounds.Height - 13) / 2, 13, 13);
            ControlPaint.DrawCheckBox(e.Graphics, r, e.Value is DBNull ? ButtonState.Checked | ButtonState.Inactive : Equals(e.Value, TriValue(col, 1)) ? ButtonState.Checked : ButtonState.Normal);
            e.Handled = true;
        }

        // Marks what runs inside a mouse or key event, so that only the user's acts raise the grid's events.
        sealed class GridView : DataGridView
        {
            internal bool Acting;
            internal event Action UserActed;

            void Act(Action a)
            {
                bool was = Acting;
                Acting = true;
                try { a(); }
                finally { Acting = was; }
                if (!was) UserActed?.Invoke();
            }

            protected override void OnMouseDown(MouseEventArgs e) { Act(() => base.OnMouseDown(e)); }
            protected override void OnKeyDown(KeyEventArgs e) { Act(() => base.OnKeyDown(e)); }
            protected override bool ProcessDialogKey(Keys keyData) { bool r = false; Act(() => r = base.ProcessDialogKey(keyData)); return r; }
            protected override bool ProcessDataGridViewKey(KeyEventArgs e) { bool r = false; Act(() => r = base.ProcessDataGridViewKey(e)); return r; }
        }
    }

    public class UltraGridLayout
    {
        internal readonly UltraGrid Grid;
        internal UltraGridLayout(UltraGrid grid) { Grid = grid; Bands = new BandsCollection(this); }
        /// <summary>
        /// Of the layout and its Override only Bands and HeaderClickAction are read here;
        /// ScrollBounds, ScrollStyle, the scroll region limits and the Allow settings are stored
        /// without effect, unlike Infragistics, which applies them.
        /// </summary>
        public Appearance Appearance { get; set; }
        public BandsCollection Bands { get; }
        public BandsCollection BandsSerializer { get { return Bands; } }
        public ColScrollRegionsCollection ColScrollRegions { get; } = new ColScrollRegionsCollection();
        public int MaxColScrollRegions { get; set; }
        public int MaxRowScrollRegions { get; set; }
        public UltraGridOverride Override { get; } = new UltraGridOverride();
        public ScrollBounds ScrollBounds { get; set; }
        public ScrollStyle ScrollStyle { get; set; }
        /// <summary>
        /// OutlookGroupBy shows no group-by box here and rows are never grouped, unlike
        /// Infragistics.
        /// </summary>
        public ViewStyleBand ViewStyleBand { get; set; }
    }

    public class UltraGridOverride
    {
        public AllowAddNew AllowAddNew { get; set; }
        public AllowColMoving AllowColMoving { get; set; }
        public AllowColSizing AllowColSizing { get; set; }
        public AllowColSwapping AllowColSwapping { get; set; }
        public DefaultableBoolean AllowDelete { get; set; }
        public Appearance CellAppearance { get; set; }
        public CellClickAction CellClickAction { get; set; }
        public HeaderClickAction HeaderClickAction { get; set; }
        public Appearance RowAppearance { get; set; }
        public DefaultableBoolean RowSelectors { get; set; }
        public RowSizing RowSizing { get; set; }
        public SelectType SelectTypeCell { get; set; }
        public SelectType SelectTypeCol { get; set; }
        public SelectType SelectTypeRow { get; set; }
    }

    public class ColScrollRegion
    {
        internal readonly int Width;
        public ColScrollRegion(int width) { Width = width; }
    }

    public class ColScrollRegionsCollection
    {
        readonly List<ColScrollRegion> list = new List<ColScrollRegion>();
        /// <summary>
        /// Regions are only kept in the list, so the grid never splits into column scroll regions
        /// as the Infragistics grid does.
        /// </summary>
        public void Add(ColScrollRegion region) { list.Add(region); }
    }

    public class BandsCollection
    {
        readonly UltraGridLayout layout;
        readonly List<UltraGridBand> list = new List<UltraGridBand>();
        internal BandsCollection(UltraGridLayout layout) { this.layout = layout; }
        public UltraGridBand this[int index] { get { return list[index]; } }
        internal int Count { get { return list.Count; } }

        // A band added after binding made a default one takes its place.
        public void Add(UltraGridBand band)
        {
            bool replace = list.Count == 1 && list[0].Auto;
            if (replace) list.Clear();
            band.Layout = layout;
            list.Add(band);
            if (replace) layout.Grid?.Bind();
        }
    }

    public class UltraGridBand
    {
        internal UltraGridLayout Layout;
        internal bool Auto;
        internal readonly string Key;
        /// <summary>
        /// parentIndex is ignored, so a band is never nested under another; ScrollTipField and
        /// UseRowLayout are stored without effect.
        /// </summary>
        public UltraGridBand(string key, int parentIndex) { Key = key; Columns = new ColumnsCollection(this); }
        public ColumnsCollection Columns { get; }
        public string ScrollTipField { get; set; }
        public bool UseRowLayout { get; set; }
    }

    public class ColumnsCollection
    {
        readonly UltraGridBand band;
        internal readonly List<UltraGridColumn> List = new List<UltraGridColumn>();
        internal ColumnsCollection(UltraGridBand band) { this.band = band; }

        public UltraGridColumn this[string key] { get { return Find(key); } }

        public void AddRange(object[] columns)
        {
            foreach (UltraGridColumn c in columns)
            {
                c.Band = band;
                List.Add(c);
            }
        }

        internal UltraGridColumn Find(string key) { return List.Find(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase)); }

        // A data column the band does not list is added, as binding shows every column of the data.
        internal UltraGridColumn Get(string key)
        {
            UltraGridColumn c = Find(key);
            if (c != null) return c;
            c = new UltraGridColumn(key) { Band = band };
            c.Header.VisiblePosition = List.Count;
            List.Add(c);
            return c;
        }
    }

    public class UltraGridColumn
    {
        internal UltraGridBand Band;
        /// <summary>
        /// SortIndicator can be given only by the six-argument constructor and is read only by
        /// Bind, so code cannot change it later, whereas Infragistics lets it be set at any time.
        /// </summary>
        internal readonly SortIndicator SortIndicator;
        bool hidden;
        int width;
        ColumnStyle style;

        public UltraGridColumn(string key) { Key = key; Header = new ColumnHeader(this); }
        /// <summary>
        /// The index argument is ignored; column order comes from Header.VisiblePosition, which
        /// stays 0 unless it is set.
        /// </summary>
        public UltraGridColumn(string key, int index) : this(key) { }
        /// <summary>
        /// index, valueList and sortIndex are ignored, so ValueList stays null and only
        /// sortIndicator and hidden take effect.
        /// </summary>
        public UltraGridColumn(string key, int index, object valueList, int sortIndex, SortIndicator sortIndicator, bool hidden) : this(key)
        {
            SortIndicator = sortIndicator;
            this.hidden = hidden;
        }

        public string Key { get; }
        public int Index { get { return Band == null ? -1 : Band.Columns.List.IndexOf(this); } }
        public ColumnHeader Header { get; }
        /// <summary>
        /// CellAppearance is only stored here and does not change how the column's cells are drawn,
        /// unlike Infragistics.
        /// </summary>
        public Appearance CellAppearance { get; set; }
        public RowLayoutColumnInfo RowLayoutColumnInfo { get; } = new RowLayoutColumnInfo();
        /// <summary>
        /// ValueList is only stored; the column stays a plain text box with no drop-down list of
        /// values, unlike Infragistics.
        /// </summary>
        public ValueList ValueList { get; set; }
        public bool Hidden { get { return hidden; } set { hidden = value; Changed(false); } }
        public int Width { get { return width; } set { width = value; Changed(false); } }
        public ColumnStyle Style
        {
            get { return style; }
            set { if (style == value) return; style = value; Changed(true); }
        }

        internal void Changed(bool rebuild) { Band?.Layout?.Grid?.ColumnChanged(this, rebuild); }
    }

    public class ColumnHeader
    {
        readonly UltraGridColumn column;
        string caption;
        internal ColumnHeader(UltraGridColumn column) { this.column = column; }
        public string Caption { get { return caption; } set { caption = value; column.Changed(false); } }
        public int VisiblePosition { get; set; }
    }

    public class RowLayoutColumnInfo
    {
        /// <summary>
        /// These row-layout settings are stored without effect; cells are always laid out one
        /// column after another, unlike Infragistics with UseRowLayout.
        /// </summary>
        public int OriginX { get; set; }
        public int OriginY { get; set; }
        public Size PreferredCellSize { get; set; }
        public int SpanX { get; set; }
        public int SpanY { get; set; }
    }

    // The rows in the order shown (the table's default view).
    public class RowsCollection
    {
        readonly UltraGrid grid;
        internal RowsCollection(UltraGrid grid) { this.grid = grid; }
        public int Count { get { return grid.View?.Count ?? 0; } }
        public UltraGridRow this[int index]
        {
            get
            {
                UltraGridRow r = grid.Wrap(grid.View[index].Row);
                r.Hint = index;
                return r;
            }
        }
    }

    public class Selected
    {
        readonly UltraGrid grid;
        internal Selected(UltraGrid grid) { this.grid = grid; }
        public SelectedRowsCollection Rows { get { return new SelectedRowsCollection(grid.SelectedRows()); } }
    }

    public class SelectedRowsCollection
    {
        readonly List<UltraGridRow> list;
        internal SelectedRowsCollection(List<UltraGridRow> list) { this.list = list; }
        public int Count { get { return list.Count; } }
        public UltraGridRow this[int index] { get { return list[index]; } }
    }

    public class UltraGridRow
    {
        internal readonly UltraGrid Grid;
        internal readonly DataRow Data;
        internal readonly Dictionary<string, object> Unbound = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        internal Appearance RowAppearance;
        internal int Hint = -1;

        internal UltraGridRow(UltraGrid grid, DataRow data) { Grid = grid; Data = data; }

        public CellsCollection Cells { get { return new CellsCollection(this); } }
        public Appearance Appearance { get { return RowAppearance ?? (RowAppearance = new Appearance()); } }

        public int Index
        {
            get
            {
                DataView v = Grid.View;
                if (Hint >= 0 && Hint < v.Count && v[Hint].Row == Data) return Hint;
                for (int i = 0; i < v.Count; i++)
                    if (v[i].Row == Data) return Hint = i;
                return -1;
            }
        }

        public bool Selected
        {
            get { return Grid.ViewRow(this)?.Selected ?? false; }
            set
            {
                DataGridViewRow r = Grid.ViewRow(this);
                if (r != null) r.Selected = value;
            }
        }
    }

    public class CellsCollection
    {
        readonly UltraGridRow row;
        internal CellsCollection(UltraGridRow row) { this.row = row; }
        UltraGridBand Band { get { return row.Grid.DisplayLayout.Bands[0]; } }
        public UltraGridCell this[string key] { get { return new UltraGridCell(row, Band.Columns.Find(key)); } }
        public UltraGridCell this[int index] { get { return new UltraGridCell(row, Band.Columns.List[index]); } }
    }

    // A cell of a data column reads and writes the DataRow; a cell of a column the data lacks keeps its value in the row.
    public class UltraGridCell
    {
        readonly UltraGridRow row;
        internal UltraGridCell(UltraGridRow row, UltraGridColumn column) { this.row = row; Column = column; }
        public UltraGridColumn Column { get; }
        bool Bound { get { return row.Data.Table.Columns.Contains(Column.Key); } }

        public object Value
        {
            get
            {
                if (Bound) return row.Data[Column.Key];
                object v;
                row.Unbound.TryGetValue(Column.Key, out v);
                return v;
            }
            set
            {
                if (Bound) row.Data[Column.Key] = UltraDataSource.Conv(value, row.Grid.TypeOf(Column.Key));
                else
                {
                    row.Unbound[Column.Key] = value;
                    row.Grid.Invalidate(true);
                }
            }
        }

        // The text shown, which for the cell being edited is the edit not yet committed to Value.
        public string Text
        {
            get
            {
                object p;
                if (row.Grid.Pending(row, Column, out p)) return Convert.ToString(p);
                DataGridViewCell c = row.Grid.CurrentCellOf(row, Column);
                if (c == null || !c.IsInEditMode) return Convert.ToString(Value);
                return Convert.ToString(c.EditedFormattedValue);
            }
        }
    }
}
