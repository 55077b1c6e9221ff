// Stands in for DevExpress WinForms XtraGrid: GridControl shows its DataSource (a DataTable)
// through its GridView, with a check box per row, sorting from the column-header menu, a loading
// sign, and layouts saved to and restored from a stream.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Helpers;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.Data.Helpers
{
    /// <summary>Turns a grid's data source into the DataView that its rows are read from.</summary>
    public static class ListSourceHelper
    {
        public static DataView GetDataView(object dataSource)
        {
            // Only a DataTable gives rows. Any other source, such as a list of objects, leaves the
            // view null and the grid empty, whereas XtraGrid also binds lists and other list
            // sources.
            return dataSource is DataTable table ? new DataView(table) : null;
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        [Browsable(false)] public string FieldName { get; internal set; }
        public string Caption { get; set; }
        public bool Visible { get; set; } = true;
        public int VisibleIndex { get; set; }
        public int Width { get; set; } = 100;
        public SortOrder SortOrder { get; set; } = SortOrder.None;
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ScrollVisibility { Auto, Always, Never }

    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public GridColumn Column { get; internal set; }
        public object Value { get; internal set; }
        public int ListSourceRowIndex { get; internal set; }
        public string DisplayText { get; set; }
    }

    public abstract class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public GridControl GridControl { get; set; }
        public abstract int RowCount { get; }
        public abstract void SaveLayoutToStream(Stream stream);
        public abstract void RestoreLayoutFromStream(Stream stream);
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }

    public class OptionsBehavior
    {
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
        /// <summary>
        /// None of these options is read. The DataGridView is always read-only and allows no added
        /// or deleted rows, while in XtraGrid an Editable value of true lets cells be edited.
        /// </summary>
        public bool Editable { get; set; } = true;
    }

    public class OptionsEditForm
    {
        public int PopupEditFormWidth { get; set; }
    }

    public class OptionsColumnLayout
    {
        public bool StoreAllOptions { get; set; }
        public bool StoreAppearance { get; set; }
    }

    public class OptionsLayout
    {
        public OptionsColumnLayout Columns { get; } = new OptionsColumnLayout();
        public bool StoreAllOptions { get; set; }
        public bool StoreAppearance { get; set; }
        public bool StoreFormatRules { get; set; }
    }

    public class OptionsSelection
    {
        public int CheckBoxSelectorColumnWidth { get; set; } = 40;
        public bool MultiSelect { get; set; }
        public GridMultiSelectMode MultiSelectMode { get; set; }
        public DefaultBoolean ShowCheckBoxSelectorInColumnHeader { get; set; }
    }

    public class GridView : BaseView
    {
        const string CheckColumnName = "__check";
        readonly HashSet<DataRow> _checked = new HashSet<DataRow>();
        DataView _view;

        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;

        [Browsable(false)] public OptionsBehavior OptionsBehavior { get; } = new OptionsBehavior();
        [Browsable(false)] public OptionsEditForm OptionsEditForm { get; } = new OptionsEditForm();
        [Browsable(false)] public OptionsLayout OptionsLayout { get; } = new OptionsLayout();
        [Browsable(false)] public OptionsSelection OptionsSelection { get; } = new OptionsSelection();
        [Browsable(false)] public int DetailHeight { get; set; }
        [Browsable(false)] public ScrollVisibility HorzScrollVisibility { get; set; }

        /// <summary>The columns, editable in the grid-settings screen; changes show when its column editor or the screen closes.</summary>
        public List<GridColumn> Columns { get; } = new List<GridColumn>();

        public override int RowCount => _view?.Count ?? 0;

        public int SelectedRowsCount => GetSelectedRows().Length;

        DataGridView Table => GridControl?.Table;

        /// <summary>The checked rows' handles; where MultiSelect is off, the focused row.</summary>
        public int[] GetSelectedRows()
        {
            if (_view == null || Table == null) return new int[0];
            if (!OptionsSelection.MultiSelect)
                return Table.CurrentRow != null && Table.CurrentRow.Index < _view.Count ? new[] { Table.CurrentRow.Index } : new int[0];
            // With MultiSelect on but another MultiSelectMode, no check column is shown, so this
            // gives no rows, whereas XtraGrid returns the highlighted rows.
            return Enumerable.Range(0, _view.Count).Where(i => _checked.Contains(_view[i].Row)).ToArray();
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            // A handle is a position in the sorted DataView, with no group or new-item handles. A
            // handle outside it throws here, where XtraGrid returns null.
            return _view[rowHandle][fieldName];
        }

        public void ShowLoadingPanel() { GridControl?.ShowLoading(true); }

        public void HideLoadingPanel() { GridControl?.ShowLoading(false); }

        internal void Bind(object dataSource)
        {
            _view = ListSourceHelper.GetDataView(dataSource);
            _checked.Clear();
            var fields = _view == null ? new List<string>() : _view.Table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
            Columns.RemoveAll(c => !fields.Contains(c.FieldName));
            foreach (var field in fields.Where(f => Columns.All(c => c.FieldName != f)))
                Columns.Add(new GridColumn { FieldName = field, Caption = field, VisibleIndex = Columns.Count });
            ApplyColumns();
        }

        /// <summary>Shows the columns with their caption, order, width, visibility and sort.</summary>
        internal void ApplyColumns()
        {
            var table = Table;
            if (table == null) return;
            table.Columns.Clear();
            table.AutoGenerateColumns = false;
            if (OptionsSelection.MultiSelectMode == GridMultiSelectMode.CheckBoxRowSelect && OptionsSelection.MultiSelect)
                table.Columns.Add(new DataGridViewCheckBoxColumn { Name = CheckColumnName, HeaderText = "", Width = OptionsSelection.CheckBoxSelectorColumnWidth });
            foreach (var column in Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
                table.Columns.Add(new DataGridViewTextBoxColumn { Name = column.FieldName, DataPropertyName = column.FieldName, HeaderText = column.Caption, Width = column.Width, Tag = column, SortMode = DataGridViewColumnSortMode.Programmatic });
            if (_view != null)
                _view.Sort = string.Join(", ", Columns.Where(c => c.SortOrder != SortOrder.None).Select(c => "[" + c.FieldName + "]" + (c.SortOrder == SortOrder.Descending ? " DESC" : "")));
            table.DataSource = _view;
        }

        internal void FormatCell(DataGridViewCellFormattingEventArgs e)
        {
            if (_view == null || e.RowIndex < 0 || e.RowIndex >= _view.Count) return;
            var row = _view[e.RowIndex].Row;
            if (Table.Columns[e.ColumnIndex].Name == CheckColumnName)
            {
                // Mono paints a check box cell from its Value, not from the formatted value.
                var cell = Table[e.ColumnIndex, e.RowIndex];
                e.Value = _checked.Contains(row);
                if (!Equals(cell.Value, e.Value)) cell.Value = e.Value;
                return;
            }
            var args = new CustomColumnDisplayTextEventArgs
            {
                Column = (GridColumn)Table.Columns[e.ColumnIndex].Tag,
                Value = e.Value,
                ListSourceRowIndex = _view.Table.Rows.IndexOf(row),
                DisplayText = Convert.ToString(e.Value)
            };
            CustomColumnDisplayText?.Invoke(this, args);
            e.Value = args.DisplayText;
            e.FormattingApplied = true;
        }

        internal void ToggleCheck(int rowIndex, int columnIndex)
        {
            if (_view == null || rowIndex < 0 || Table.Columns[columnIndex].Name != CheckColumnName) return;
            var row = _view[rowIndex].Row;
            if (!_checked.Remove(row)) _checked.Add(row);
            Table.InvalidateCell(columnIndex, rowIndex);
        }

        internal ContextMenuStrip HeaderMenu(GridColumn column)
        {
            var menu = new ContextMenuStrip();
            // The menu has only these three sort items. XtraGrid's header menu also offers
            // grouping, best fit, filtering and the column chooser.
            menu.Items.Add(GridLocalizer.Active.GetLocalizedString(GridStringId.MenuColumnSortAscending), null, (s, e) => Sort(column, SortOrder.Ascending));
            menu.Items.Add(GridLocalizer.Active.GetLocalizedString(GridStringId.MenuColumnSortDescending), null, (s, e) => Sort(column, SortOrder.Descending));
            menu.Items.Add(GridLocalizer.Active.GetLocalizedString(GridStringId.MenuColumnClearSorting), null, (s, e) => Sort(column, SortOrder.None));
            return menu;
        }

        void Sort(GridColumn column, SortOrder order)
        {
            foreach (var c in Columns) c.SortOrder = SortOrder.None;
            column.SortOrder = order;
            ApplyColumns();
        }

        internal void ReadBack()
        {
            if (Table == null) return;
            foreach (DataGridViewColumn shown in Table.Columns)
                if (shown.Tag is GridColumn column)
                {
                    column.Width = shown.Width;
                    column.VisibleIndex = shown.DisplayIndex;
                }
        }

        /// <summary>One line a column: field, visible, order, width, sort.</summary>
        public override void SaveLayoutToStream(Stream stream)
        {
            ReadBack();
            // The layout is written as plain tab-separated lines and ignores OptionsLayout.
            // XtraGrid writes XML layouts, so neither can read the other's.
            var writer = new StreamWriter(stream);
            foreach (var c in Columns)
                writer.WriteLine(string.Join("\t", c.FieldName, c.Visible, c.VisibleIndex, c.Width, c.SortOrder));
            writer.Flush();
        }

        public override void RestoreLayoutFromStream(Stream stream)
        {
            var reader = new StreamReader(stream);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                var parts = line.Split('\t');
                var column = Columns.FirstOrDefault(c => c.FieldName == parts[0]);
                if (parts.Length < 5 || column == null) continue;
                column.Visible = bool.Parse(parts[1]);
                column.VisibleIndex = int.Parse(parts[2]);
                column.Width = int.Parse(parts[3]);
                column.SortOrder = (SortOrder)Enum.Parse(typeof(SortOrder), parts[4]);
            }
            ApplyColumns();
        }
    }
}

namespace DevExpress.XtraGrid
{
    public class EmbeddedNavigator
    {
        public Padding Margin { get; set; }
    }

    public class GridControl : Control, ISupportInitialize
    {
        object _dataSource;
        BaseView _mainView;
        readonly Label _loading = new Label { Text = "...", AutoSize = false, Size = new Size(160, 40), TextAlign = ContentAlignment.MiddleCenter, BorderStyle = BorderStyle.FixedSingle, BackColor = SystemColors.Info, Visible = false };

        internal DataGridView Table { get; } = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, AllowUserToOrderColumns = true, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };

        public GridControl()
        {
            Controls.Add(_loading);
            Controls.Add(Table);
            Table.CellFormatting += (s, e) => (MainView as GridView)?.FormatCell(e);
            Table.CellContentClick += (s, e) => (MainView as GridView)?.ToggleCheck(e.RowIndex, e.ColumnIndex);
            Table.ColumnHeaderMouseClick += (s, e) =>
            {
                if (e.Button == MouseButtons.Right && Table.Columns[e.ColumnIndex].Tag is GridColumn column && MainView is GridView view)
                    view.HeaderMenu(column).Show(Table, Table.PointToClient(Cursor.Position));
            };
        }

        public EmbeddedNavigator EmbeddedNavigator { get; } = new EmbeddedNavigator();
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        public BaseView MainView
        {
            get => _mainView;
            set { _mainView = value; if (value != null) value.GridControl = this; }
        }

        public object DataSource
        {
            get => _dataSource;
            set { _dataSource = value; (MainView as GridView)?.Bind(value); }
        }

        internal void ShowLoading(bool show)
        {
            // A bordered label reading "..." stands in for XtraGrid's animated loading panel. It
            // is placed only when shown and does not move when the control is resized.
            _loading.Location = new Point(Math.Max(0, (Width - _loading.Width) / 2), Math.Max(0, (Height - _loading.Height) / 2));
            _loading.Visible = show;
            if (show) _loading.BringToFront();
            _loading.Refresh();
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
