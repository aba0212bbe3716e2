// Stand-in replacement for the DevExpress grid that FormStd2Column uses, built on a
// WinForms DataGridView: only the members that the form calls.
namespace DevExpress.Data
{
    public enum SummaryItemType
    {
        Count
    }
}

namespace DevExpress.XtraGrid
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using DevExpress.Data;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;

    public class GridControl : UserControl, ISupportInitialize
    {
        internal readonly DataGridView Grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            AutoGenerateColumns = false,
            RowHeadersVisible = false,
            MultiSelect = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect,
        };

        private readonly Panel filterRow = new Panel { Dock = DockStyle.Top, Height = 20, Visible = false };

        public GridControl()
        {
            this.Controls.Add(this.Grid);
            this.Controls.Add(this.filterRow);
            this.Grid.MouseClick += this.Grid_MouseClick;
        }

        internal DataView View { get; private set; }

        public GridLevelNode LevelTree { get; } = new GridLevelNode();
        public Control EmbeddedNavigator { get; } = new Control();
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
        public BaseView MainView { get; set; }

        // Lists the table's rows in the main view's visible columns, matched by FieldName in any case.
        public object DataSource
        {
            get { return this.View?.Table; }
            set
            {
                // Columns are built only here, from the view's Columns as they stand at this
                // moment, so MainView must be a configured GridView first; later column changes
                // are not shown, unlike DevExpress views, which follow them.
                GridView view = (GridView)this.MainView;
                this.View = new DataView((DataTable)value);
                this.Grid.Columns.Clear();
                this.filterRow.Controls.Clear();
                foreach (GridColumn column in view.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
                {
                    DataGridViewColumn gridColumn = column.ColumnEdit is RepositoryItemCheckEdit ? new DataGridViewCheckBoxColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                    gridColumn.DataPropertyName = this.View.Table.Columns[column.FieldName]?.ColumnName;
                    gridColumn.HeaderText = column.Caption;
                    gridColumn.Width = column.Width;
                    gridColumn.ReadOnly = true;
                    gridColumn.Tag = column;
                    TextBox filter = new TextBox { Left = this.filterRow.Controls.Cast<Control>().Sum(c => c.Width), Width = column.Width, Tag = gridColumn.DataPropertyName };
                    filter.TextChanged += (sender, e) => this.ApplyFilter();
                    this.Grid.Columns.Add(gridColumn);
                    this.filterRow.Controls.Add(filter);
                }
                this.filterRow.Visible = view.OptionsView.ShowAutoFilterRow;
                this.Grid.DataSource = this.View;
            }
        }

        public void BeginInit() { }
        public void EndInit() { }

        // The filter row keeps the rows whose text contains what was typed in each filter cell.
        private void ApplyFilter()
        {
            this.View.RowFilter = string.Join(" AND ", this.filterRow.Controls.Cast<Control>()
                .Where(c => c.Text != "" && c.Tag != null)
                .Select(c => "Convert([" + c.Tag + "], 'System.String') LIKE '%" + Regex.Replace(c.Text, @"[\[\]*%]", "[$0]").Replace("'", "''") + "%'"));
        }

        // A click on a row focuses it; on a tick box it also flips the row's value and raises the item's Click.
        private void Grid_MouseClick(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hit = this.Grid.HitTest(e.X, e.Y);
            if (hit.RowIndex >= 0)
            {
                ((GridView)this.MainView).FocusedRowHandle = hit.RowIndex;
                GridColumn column = hit.ColumnIndex >= 0 ? (GridColumn)this.Grid.Columns[hit.ColumnIndex].Tag : null;
                if (column != null && column.OptionsColumn.AllowEdit && column.ColumnEdit is RepositoryItemCheckEdit check)
                {
                    DataRow row = this.View[hit.RowIndex].Row;
                    string field = this.Grid.Columns[hit.ColumnIndex].DataPropertyName;
                    row[field] = !(row[field] is bool ticked && ticked);
                    check.RaiseClick();
                }
            }
            this.OnMouseClick(new MouseEventArgs(e.Button, e.Clicks, e.X + this.Grid.Left, e.Y + this.Grid.Top, e.Delta));
        }
    }

    public class GridLevelNode
    {
        public string RelationName { get; set; }
        public List<GridLevelNode> Nodes { get; } = new List<GridLevelNode>();
    }

    public class GridSummaryItem
    {
    }

    public class GridGroupSummaryItem : GridSummaryItem
    {
        /// <summary>
        /// All four arguments are ignored, so no group summary is ever computed or shown, unlike
        /// DevExpress.
        /// </summary>
        public GridGroupSummaryItem(SummaryItemType summaryType, string fieldName, GridColumn showInColumn, string displayFormat)
        {
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;

    public class GridColumn
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; }
        public int Width { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
    }

    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool ReadOnly { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    using System.ComponentModel;
    using System.Data;

    public abstract class BaseView : ISupportInitialize
    {
        public string Name { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public abstract class ColumnView : BaseView
    {
        public GridControl GridControl { get; set; }

        // The DataRow of a listed row, in the order shown; null where there is none.
        public DataRow GetDataRow(int rowHandle)
        {
            DataView view = this.GridControl.View;
            return view != null && rowHandle >= 0 && rowHandle < view.Count ? view[rowHandle].Row : null;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using System.Collections.Generic;
    using System.Drawing;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;

    public class GridView : ColumnView
    {
        public List<GridColumn> Columns { get; } = new List<GridColumn>();
        public List<GridSummaryItem> GroupSummary { get; } = new List<GridSummaryItem>();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public Rectangle CustomizationFormBounds { get; set; }
        /// <summary>
        /// A stored number only: setting it does not move the DataGridView's current row, unlike
        /// DevExpress, where it focuses that row.
        /// </summary>
        public int FocusedRowHandle { get; set; }

        // The listed row under a point in the GridControl's own coordinates.
        public GridHitInfo CalcHitInfo(Point point)
        {
            System.Windows.Forms.DataGridView grid = this.GridControl.Grid;
            // A point off the rows gives -1 from DataGridView.HitTest, where DevExpress gives
            // GridControl.InvalidRowHandle.
            return new GridHitInfo { RowHandle = grid.HitTest(point.X - grid.Left, point.Y - grid.Top).RowIndex };
        }
    }

    public class GridOptionsView
    {
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowFooter { get; set; }
    }

    public class GridViewAppearances
    {
        /// <summary>
        /// Never applied to the DataGridView, so the selected-row colors set here do not show.
        /// </summary>
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public int RowHandle { get; set; }
    }
}
