/*
 * Maintains a two-column code/description lookup table, named by FormPara.TableName, through a
 * DevExpress form. The constructor that takes a database name opens the "TableDB" connection and
 * checks the table before building any controls. On load, LoadTable fills TableDBDataset, adds a
 * boolean Select column and binds the table to the visible grid. Ticking a row's check box shows
 * that record in the text boxes. New, Edit, Save, Delete and Cancel switch between browse mode and
 * edit mode through SetButtonCall_OnOff, with lAdd choosing insert or update when DB2Column
 * persists the DataSet.
 */
namespace SolvoRio.Library.FormTableColumn
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.DXErrorProvider;
    using SolvoRio.Library.DBComponents;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class FormStd2Column : DevExpress.XtraEditors.XtraForm
    {
        private DevExpress.XtraGrid.Columns.GridColumn Code;
        private DevExpress.XtraGrid.Columns.GridColumn Description;
        /// <summary>
        /// Static, so every instance of the form shares this one connection object, which the
        /// checking constructor opens.
        /// </summary>
        public static DBMethods TableDBAccess = new DBMethods();
        /// <summary>
        /// Holds the table named FormPara.TableName. LoadTable fills it, and it is passed by ref to
        /// DB2Column for saving and deleting.
        /// </summary>
        public DataSet TableDBDataset = new DataSet();
        private IContainer components = null;
        private DevExpress.XtraGrid.Columns.GridColumn gridCode;
        private DevExpress.XtraGrid.Columns.GridColumn gridDescription;
        private DevExpress.XtraGrid.GridControl gridForm2ColumnListing;
        private DevExpress.XtraGrid.Columns.GridColumn gridSelect;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private GroupControl groupControl2;
        private GroupControl groupInput;
        /// <summary>
        /// Single slot holding the DataTable row index of the last check box clicked. It starts at
        /// 0.
        /// </summary>
        public int[] mPointer = new int[1];
        /// <summary>
        /// True from New until Save, so SaveRecord inserts. Edit sets it false so SaveRecord
        /// updates.
        /// </summary>
        public bool lAdd = false;
        public bool lDel = false;
        private Label label3;
        private Label lblCount;
        private DevExpress.XtraGrid.Columns.GridColumn SELECT;
        private DevExpress.XtraGrid.GridControl gridpp;
        public Std2Column DB2Column = new Std2Column();
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.SimpleButton btnExit;
        private DevExpress.XtraEditors.SimpleButton btnNew;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private TextEdit txtCode;
        private TextEdit txtDesc;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ItemCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        /// <summary>
        /// Shared key column names. CheckExist uses sprimaryKey1, and LoadTable builds a one-column
        /// key from it when sprimaryKey2 is empty.
        /// </summary>
        public static string sDatabaseName = "";
        public static string sprimaryKey1 = "Code";
        public static string sprimaryKey2 = "Description";

        public FormStd2Column()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// If either the connection or the table check fails, lTrue comes back false and
        /// InitializeComponent is never run, so callers should test lTrue before showing the form.
        /// </summary>
        public FormStd2Column(string sDBName, ref bool lTrue)
        {
            lTrue = true;
            sDatabaseName = sDBName;
            if (!TableDBAccess.OpenDBConnection("TableDB"))
            {
                lTrue = false;
            }
            else
            {
                if (!TableDBAccess.CheckDBTable(new string[] { FormPara.TableName }))
                {
                    lTrue = false;
                }
                else
                {
                    this.InitializeComponent();
                }
            }
        }

        /// <summary>
        /// Returns to browse mode, empties and disables both boxes, and unticks the first ticked
        /// row.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.SetButtonCall_OnOff(true);
            this.InitInputVariable();
            this.ClearCheckSelection();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Select is the boolean column LoadTable adds, so rows never ticked hold DBNull and do
            // not match this filter.
            if (this.TableDBDataset.Tables[FormPara.TableName].Select("Select = 'true'").Length <= 0)
            {
                MessageBox.Show("No record to delete.\nPlease select a record to delete.", "Delete Action");
            }
            else
            {
                if (DialogResult.Yes == MessageBox.Show("Really want to delete the record?", "Delete Record", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    // Delete only marks rows as Deleted in the DataSet. DeleteTable below is what
                    // sends the change on.
                    DataRow[] rowArray = this.TableDBDataset.Tables[FormPara.TableName].Select("Select = 'true'");
                    for (int i = 0; i < rowArray.Length; i++)
                    {
                        rowArray[i].Delete();
                    }
                    MessageBox.Show("Record Deleted! ", "Delete Record");
                }
                // This block sits outside the confirmation test, so DeleteTable runs whether the
                // user answered Yes or No.
                try
                {
                    this.lAdd = false;
                    this.lDel = true;
                    this.DB2Column.DeleteTable(FormPara.TableName, ref this.TableDBDataset, TableDBAccess);
                    // Rows.Count still includes rows in the Deleted state, so the label drops only
                    // once those rows are removed or accepted.
                    this.lblCount.Text = this.TableDBDataset.Tables[FormPara.TableName].Rows.Count.ToString();
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message, "Delete");
                }
                this.InitInputVariable();
                this.SetButtonCall_OnOff(true);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (this.TableDBDataset.Tables[FormPara.TableName].Select("SELECT ='true'").Length == 0)
            {
                MessageBox.Show("No Record Selected", "Edit");
            }
            else
            {
                // Edit mode enables both boxes, then the code box is disabled again so the key
                // cannot change. The boxes already hold the row that DisplayRecord showed.
                this.SetButtonCall_OnOff(false);
                this.txtCode.Enabled = false;
                this.txtDesc.Enabled = true;
                this.txtDesc.Focus();
                this.lAdd = false;
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            this.lAdd = true;
            this.lDel = false;
            this.SetButtonCall_OnOff(false);
            this.InitInputVariable();
            // Removes error icons left by earlier Leave validations.
            this.dxValidationProvider1.Clear();
            this.txtCode.Enabled = true;
            this.txtCode.Focus();
            this.txtDesc.Enabled = true;
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Steps run in order: code present, duplicate check for adds only, copy values, then save.
        /// If the save fails, the form stays in edit mode, but the tick is still cleared.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!this.CheckMandatoryField_ToSave())
            {
                return;
            }
            if (this.lAdd && this.CheckExist())
            {
                return;
            }
            // SaveRecord's arguments carry only the mode, table, DataSet and connection, so the
            // text box values are staged in SetInputValue first.
            this.SetInputFieldValue();
            if (this.DB2Column.SaveRecord(this.lAdd, FormPara.TableName, ref this.TableDBDataset, TableDBAccess))
            {
                MessageBox.Show("Successfully save!", "Save");
                this.InitInputVariable();
                this.LoadTable();
                this.SetButtonCall_OnOff(true);
            }
            this.ClearCheckSelection();
        }

        /// <summary>
        /// Counts database rows with the trimmed code, with quotes doubled (O'NEIL becomes
        /// 'O''NEIL'). There is no Type filter, so a code used under any key type counts as taken.
        /// </summary>
        public bool CheckExist()
        {
            bool flag = false;
            string strSelectQuery = "select count(*) from " + FormPara.TableName + " where " + sprimaryKey1 + "= '" + this.txtCode.Text.Trim().Replace("'", "''") + "'";
            int count = Convert.ToInt32(TableDBAccess.FetchRecord(strSelectQuery));
            if (count > 0)
            {
                MessageBox.Show("The Code is already exist! \nPlease enter new Code.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Only the code is required here. An empty description passes this check.
        /// </summary>
        private bool CheckMandatoryField_ToSave()
        {
            if (this.txtCode.Text == "")
            {
                this.txtCode.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Attaches an IsNotBlank rule to the editor and validates every control registered so far.
        /// Callers ignore the result and test the text themselves.
        /// </summary>
        private bool CheckNotEmpty(TextEdit mInput)
        {
            ConditionValidationRule rule = new ConditionValidationRule();
            rule.ConditionOperator = ConditionOperator.IsNotBlank;
            rule.ErrorText = "Please enter a value";
            this.dxValidationProvider1.SetValidationRule(mInput, rule);
            return this.dxValidationProvider1.Validate();
        }

        /// <summary>
        /// Only the first ticked row is cleared. The check box handler normally leaves at most one
        /// ticked.
        /// </summary>
        private void ClearCheckSelection()
        {
            if (this.TableDBDataset.Tables[FormPara.TableName].Select("SELECT ='true'").Length > 0)
            {
                DataRow row = this.TableDBDataset.Tables[FormPara.TableName].Select("SELECT ='true'")[0];
                // DataColumnCollection lookup ignores case, so "SELECT" reaches the Select column.
                row["SELECT"] = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Trimmed values go into the boxes, and the slate blue colour marks text that came from a
        /// grid row.
        /// </summary>
        private void DisplayRecord(DataRow dr)
        {
            this.txtCode.Text = dr["CODE"].ToString().Trim();
            this.txtDesc.Text = dr["Description"].ToString().Trim();
            this.txtCode.Properties.Appearance.ForeColor = Color.SlateBlue;
            this.txtDesc.Properties.Appearance.ForeColor = Color.SlateBlue;
        }

        /// <summary>
        /// SetInputSize must run after InitializeComponent so it replaces the designer lengths of
        /// 10 and 35. LoadTable then binds the data.
        /// </summary>
        private void FormStd2Column_Load(object sender, EventArgs e)
        {
            this.SetInputSize();
            this.SetButtonCall_OnOff(true);
            this.Text = FormPara.Formlabel;
            if (FormPara.CodeSize > 0)
            {
                this.txtCode.Size = new Size(FormPara.CodeSize, 20);
            }
            this.LoadTable();
        }

        /// <summary>
        /// Lengths come from DB2Column, and a positive InputFieldSize1 overrides the code length.
        /// For example, KeyFieldSize1 10 with InputFieldSize1 5 gives 5.
        /// </summary>
        private void SetInputSize()
        {
            this.txtCode.Properties.MaxLength = this.DB2Column.KeyFieldSize1;
            this.txtDesc.Properties.MaxLength = this.DB2Column.KeyFieldSize2;
            if (FormPara.InputFieldSize1 > 0)
            {
                this.txtCode.Properties.MaxLength = FormPara.InputFieldSize1;
            }
        }

        /// <summary>
        /// True is browse mode: the grid and New/Edit/Delete are on, and Save, Cancel and the boxes
        /// are off. False is the reverse.
        /// </summary>
        private void SetButtonCall_OnOff(bool bEnable)
        {
            this.gridForm2ColumnListing.Enabled = bEnable;
            this.btnNew.Enabled = bEnable;
            this.btnEdit.Enabled = bEnable;
            this.btnDelete.Enabled = bEnable;
            this.btnSave.Enabled = !bEnable;
            this.btnCancel.Enabled = !bEnable;
            this.txtCode.Enabled = !bEnable;
            this.txtDesc.Enabled = !bEnable;
        }

        /// <summary>
        /// In both branches sKeyType ends up equal to FormPara.KeyType.
        /// </summary>
        private void SetInputFieldValue()
        {
            SetInputValue.sCode = this.txtCode.Text;
            SetInputValue.sDesc = this.txtDesc.Text;
            if (FormPara.KeyType != "")
            {
                SetInputValue.sKeyType = FormPara.KeyType;
            }
            else
            {
                SetInputValue.sKeyType = "";
            }
        }

        /// <summary>
        /// Negative handles cover the header, the auto filter row and empty space, and they clear
        /// the boxes. Clicking a row only shows it; it neither ticks the row nor starts editing.
        /// </summary>
        private void gridForm2ColumnListing_MouseClick(object sender, MouseEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = this.gridView2.CalcHitInfo(e.Location);
            DevExpress.XtraGrid.Views.Base.ColumnView mainView = (DevExpress.XtraGrid.Views.Base.ColumnView) this.gridForm2ColumnListing.MainView;
            if (info.RowHandle <= -1)
            {
                this.txtCode.Text = "";
                this.txtDesc.Text = "";
            }
            else
            {
                DataRow dr = mainView.GetDataRow(info.RowHandle);
                this.DisplayRecord(dr);
            }
        }

        /// <summary>
        /// Grid column FieldNames Select, Code and Description must match the columns LoadTable
        /// produces. The event wiring here is the only place the handlers are attached.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gridpp = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.SELECT = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.Code = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Description = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.lblCount = new System.Windows.Forms.Label();
            this.groupInput = new DevExpress.XtraEditors.GroupControl();
            this.txtDesc = new DevExpress.XtraEditors.TextEdit();
            this.txtCode = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnExit = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.gridForm2ColumnListing = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridSelect = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dxValidationProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridpp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupInput)).BeginInit();
            this.groupInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridForm2ColumnListing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).BeginInit();
            base.SuspendLayout();
            this.gridpp.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridpp.EmbeddedNavigator.Name = "";
            this.gridpp.Location = new Point(3, 0);
            DevExpress.XtraGrid.GridLevelNode node1 = new DevExpress.XtraGrid.GridLevelNode();
            node1.RelationName = "Level1";
            this.gridpp.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] { node1 });
            this.gridpp.MainView = this.gridView1;
            this.gridpp.Name = "gridpp";
            this.gridpp.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.ItemCheckEdit, this.repositoryItemCheckEdit1 });
            this.gridpp.Size = new Size(0x32e, 0x17b);
            this.gridpp.TabIndex = 11;
            this.gridpp.Visible = false;
            this.gridpp.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView1 });
            this.gridView1.Appearance.SelectedRow.BackColor = Color.White;
            this.gridView1.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.SELECT, this.Code, this.Description });
            this.gridView1.CustomizationFormBounds = new Rectangle(0x322, 470, 0xd0, 170);
            this.gridView1.GridControl = this.gridpp;
            this.gridView1.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "Code", null, "") });
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowAutoFilterRow = true;
            this.gridView1.OptionsView.ShowFooter = true;
            this.SELECT.AppearanceCell.Options.UseTextOptions = true;
            this.SELECT.AppearanceHeader.Options.UseTextOptions = true;
            this.SELECT.Caption = "Select";
            this.SELECT.ColumnEdit = this.repositoryItemCheckEdit1;
            this.SELECT.FieldName = "Select";
            this.SELECT.Name = "SELECT";
            this.SELECT.OptionsColumn.AllowMove = false;
            this.SELECT.Visible = true;
            this.SELECT.VisibleIndex = 0;
            this.SELECT.Width = 0x34;
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.Code.Caption = "Code";
            this.Code.FieldName = "Code";
            this.Code.Name = "Code";
            this.Code.OptionsColumn.AllowEdit = false;
            this.Code.OptionsColumn.AllowFocus = false;
            this.Code.OptionsColumn.ReadOnly = true;
            this.Code.Visible = true;
            this.Code.VisibleIndex = 1;
            this.Code.Width = 0x6a;
            this.Description.Caption = "Description";
            this.Description.FieldName = "Description";
            this.Description.Name = "Description";
            this.Description.OptionsColumn.AllowEdit = false;
            this.Description.OptionsColumn.AllowFocus = false;
            this.Description.OptionsColumn.ReadOnly = true;
            this.Description.Visible = true;
            this.Description.VisibleIndex = 2;
            this.Description.Width = 0x24f;
            this.ItemCheckEdit.AutoHeight = false;
            this.ItemCheckEdit.Name = "ItemCheckEdit";
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label3.Location = new Point(0x28d, 0x163);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x5b, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Total Records:";
            this.lblCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCount.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblCount.Location = new Point(0x2ee, 0x163);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new Size(0x2d, 0x17);
            this.lblCount.TabIndex = 10;
            this.groupInput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.groupInput.Controls.Add(this.txtDesc);
            this.groupInput.Controls.Add(this.txtCode);
            this.groupInput.Controls.Add(this.labelControl2);
            this.groupInput.Controls.Add(this.labelControl1);
            this.groupInput.Location = new Point(12, 12);
            this.groupInput.Name = "groupInput";
            this.groupInput.Size = new Size(0x32c, 0x73);
            this.groupInput.TabIndex = 0x11;
            this.groupInput.Text = "Entries";
            this.txtDesc.EditValue = "";
            this.txtDesc.EnterMoveNextControl = true;
            this.txtDesc.Location = new Point(0x7c, 0x44);
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.Properties.Appearance.Options.UseBackColor = true;
            this.txtDesc.Properties.Appearance.Options.UseBorderColor = true;
            this.txtDesc.Properties.Appearance.Options.UseForeColor = true;
            this.txtDesc.Properties.MaxLength = 35;
            this.txtDesc.Size = new Size(0x106, 20);
            this.txtDesc.TabIndex = 3;
            this.txtDesc.Leave += new EventHandler(this.txtDesc_Leave);
            this.txtCode.EditValue = "";
            this.txtCode.EnterMoveNextControl = true;
            this.txtCode.Location = new Point(0x7c, 0x2b);
            this.txtCode.Name = "txtCode";
            this.txtCode.Properties.Appearance.Options.UseBackColor = true;
            this.txtCode.Properties.Appearance.Options.UseBorderColor = true;
            this.txtCode.Properties.Appearance.Options.UseForeColor = true;
            this.txtCode.Properties.CharacterCasing = CharacterCasing.Upper;
            this.txtCode.Properties.MaxLength = 10;
            this.txtCode.Size = new Size(0x24, 20);
            this.txtCode.TabIndex = 2;
            this.txtCode.Leave += new EventHandler(this.txtCode_Leave_1);
            this.labelControl2.Location = new Point(0x35, 0x47);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new Size(0x3f, 13);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "Description : ";
            this.labelControl1.Location = new Point(0x51, 0x2e);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(0x23, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Code : ";
            this.groupControl2.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl2.Controls.Add(this.btnCancel);
            this.groupControl2.Controls.Add(this.btnExit);
            this.groupControl2.Controls.Add(this.btnSave);
            this.groupControl2.Controls.Add(this.btnDelete);
            this.groupControl2.Controls.Add(this.btnEdit);
            this.groupControl2.Controls.Add(this.btnNew);
            this.groupControl2.Location = new Point(830, 12);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new Size(84, 0x18c);
            this.groupControl2.TabIndex = 0x12;
            this.btnCancel.Image = Properties.Resources.document_stop;
            this.btnCancel.Location = new Point(8, 0xe2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x44, 0x2e);
            this.btnCancel.TabIndex = 0x11;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnExit.Image = Properties.Resources.exit24x24x;
            this.btnExit.Location = new Point(8, 0x14c);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(0x43, 0x30);
            this.btnExit.TabIndex = 0x10;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            this.btnSave.Image = Properties.Resources.document_lock1;
            this.btnSave.Location = new Point(8, 0x116);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(0x43, 0x30);
            this.btnSave.TabIndex = 15;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnDelete.Image = Properties.Resources.document_delete;
            this.btnDelete.Location = new Point(8, 0x8b);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(0x43, 0x30);
            this.btnDelete.TabIndex = 14;
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            this.btnEdit.Image = Properties.Resources.document_edit;
            this.btnEdit.Location = new Point(8, 0x55);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new Size(0x43, 0x30);
            this.btnEdit.TabIndex = 13;
            this.btnEdit.Text = "Edit";
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            this.btnNew.Image = Properties.Resources.document_plain_new;
            this.btnNew.Location = new Point(8, 0x1f);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new Size(0x43, 0x30);
            this.btnNew.TabIndex = 9;
            this.btnNew.Text = "New";
            this.btnNew.Click += new EventHandler(this.btnNew_Click);
            this.gridForm2ColumnListing.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gridForm2ColumnListing.EmbeddedNavigator.Name = "";
            this.gridForm2ColumnListing.Location = new Point(12, 0x85);
            DevExpress.XtraGrid.GridLevelNode node2 = new DevExpress.XtraGrid.GridLevelNode();
            node2.RelationName = "Level1";
            this.gridForm2ColumnListing.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] { node2 });
            this.gridForm2ColumnListing.MainView = this.gridView2;
            this.gridForm2ColumnListing.Name = "gridForm2ColumnListing";
            this.gridForm2ColumnListing.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.repositoryItemCheckEdit2 });
            this.gridForm2ColumnListing.Size = new Size(0x32c, 0x171);
            this.gridForm2ColumnListing.TabIndex = 0x13;
            this.gridForm2ColumnListing.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView2 });
            this.gridForm2ColumnListing.MouseClick += new MouseEventHandler(this.gridForm2ColumnListing_MouseClick);
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.gridSelect, this.gridCode, this.gridDescription });
            this.gridView2.GridControl = this.gridForm2ColumnListing;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsView.ShowAutoFilterRow = true;
            this.gridSelect.Caption = "Select";
            this.gridSelect.ColumnEdit = this.repositoryItemCheckEdit2;
            this.gridSelect.FieldName = "Select";
            this.gridSelect.Name = "gridSelect";
            this.gridSelect.Visible = true;
            this.gridSelect.VisibleIndex = 0;
            this.gridSelect.Width = 0x3d;
            this.repositoryItemCheckEdit2.AutoHeight = false;
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            this.repositoryItemCheckEdit2.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit2.Click += new EventHandler(this.repositoryItemCheckEdit2_Click);
            this.gridCode.Caption = "Code";
            this.gridCode.FieldName = "Code";
            this.gridCode.Name = "gridCode";
            this.gridCode.OptionsColumn.AllowEdit = false;
            this.gridCode.OptionsColumn.AllowFocus = false;
            this.gridCode.Visible = true;
            this.gridCode.VisibleIndex = 1;
            this.gridCode.Width = 0x53;
            this.gridDescription.Caption = "Description";
            this.gridDescription.FieldName = "Description";
            this.gridDescription.Name = "gridDescription";
            this.gridDescription.OptionsColumn.AllowEdit = false;
            this.gridDescription.OptionsColumn.AllowFocus = false;
            this.gridDescription.Visible = true;
            this.gridDescription.VisibleIndex = 2;
            this.gridDescription.Width = 647;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.AutoValidate = AutoValidate.EnableAllowFocusChange;
            base.ClientSize = new Size(0x39e, 0x20f);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.lblCount);
            base.Controls.Add(this.gridForm2ColumnListing);
            base.Controls.Add(this.groupInput);
            base.Controls.Add(this.groupControl2);
            base.Name = "FormStd2Column";
            this.Text = "FormStd2Column";
            base.Load += new EventHandler(this.FormStd2Column_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridpp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupInput)).EndInit();
            this.groupInput.ResumeLayout(false);
            this.groupInput.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridForm2ColumnListing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Empties and disables both boxes. New re-enables them right after calling this.
        /// </summary>
        private void InitInputVariable()
        {
            this.txtCode.Text = "";
            this.txtDesc.Text = "";
            this.txtCode.Enabled = false;
            this.txtDesc.Enabled = false;
        }

        /// <summary>
        /// A non-blank KeyType adds the Type column and filters on it trimmed and quote-doubled.
        /// For example, " A " gives WHERE TYPE ='A'. If GetTableRecords fails, the grid and count
        /// are left as they were.
        /// </summary>
        private void LoadTable()
        {
            string strSelectStatement = "";
            if (FormPara.KeyType.Trim() != "")
            {
                strSelectStatement = "SELECT Code, Description, Type FROM " + FormPara.TableName + " WHERE TYPE ='" + FormPara.KeyType.Trim().Replace("'", "''") + "'";
            }
            else
            {
                strSelectStatement = "SELECT Code, Description FROM " + FormPara.TableName;
            }
            if (TableDBAccess.GetTableRecords(FormPara.TableName, strSelectStatement, ref this.TableDBDataset))
            {
                // With the default sprimaryKey2, the key is Code plus Description, so the same
                // code with two descriptions can coexist in the DataSet.
                if (sprimaryKey2.Equals(""))
                {
                    this.TableDBDataset.Tables[FormPara.TableName].PrimaryKey = new DataColumn[] { this.TableDBDataset.Tables[FormPara.TableName].Columns[sprimaryKey1] };
                }
                else
                {
                    this.TableDBDataset.Tables[FormPara.TableName].PrimaryKey = new DataColumn[] { this.TableDBDataset.Tables[FormPara.TableName].Columns[sprimaryKey1], this.TableDBDataset.Tables[FormPara.TableName].Columns[sprimaryKey2] };
                }
                // The DataSet lives across reloads, so the Contains test stops a second Select
                // column being added, which would throw.
                if (!this.TableDBDataset.Tables[FormPara.TableName].Columns.Contains("Select"))
                {
                    DataColumn column = new DataColumn("Select", Type.GetType("System.Boolean"));
                    this.TableDBDataset.Tables[FormPara.TableName].Columns.Add(column);
                }
                this.gridForm2ColumnListing.DataSource = this.TableDBDataset.Tables[FormPara.TableName];
                this.lblCount.Text = this.TableDBDataset.Tables[FormPara.TableName].Rows.Count.ToString();
            }
        }

        /// <summary>
        /// Uses the focused row. When its table index differs from mPointer[0], every other ticked
        /// row is unticked. For example, with row 2 ticked and pointer 2, clicking row 5 unticks
        /// row 2 and sets the pointer to 5. Because the pointer starts at 0, a first click on row 0
        /// clears nothing.
        /// </summary>
        private void repositoryItemCheckEdit2_Click(object sender, EventArgs e)
        {
            DataRow dr = this.gridView2.GetDataRow(this.gridView2.FocusedRowHandle);
            if (dr == null)
            {
                return;
            }
            // IndexOf gives the position in the DataTable, so sorting or filtering the grid does
            // not change the stored index.
            int rowIndex = this.TableDBDataset.Tables[FormPara.TableName].Rows.IndexOf(dr);
            if (this.mPointer.Length > 0)
            {
                if (this.mPointer[0] != rowIndex)
                {
                    foreach (DataRow row in this.TableDBDataset.Tables[FormPara.TableName].Select("SELECT ='true'"))
                    {
                        if (row != dr)
                        {
                            row["SELECT"] = false;
                        }
                    }
                    this.mPointer[0] = rowIndex;
                }
            }
            else
            {
                this.mPointer[0] = rowIndex;
            }
            this.DisplayRecord(dr);
        }

        /// <summary>
        /// Same body as txtCode_Leave_1, which is the handler InitializeComponent attaches to the
        /// code box.
        /// </summary>
        private void txtCode_Leave(object sender, EventArgs e)
        {
            this.CheckNotEmpty(this.txtCode);
            if (this.txtCode.Text == "")
            {
                this.txtCode.Focus();
            }
        }

        /// <summary>
        /// Pulls focus back while the code is empty, so the user cannot tab away from a blank code.
        /// </summary>
        private void txtCode_Leave_1(object sender, EventArgs e)
        {
            this.CheckNotEmpty(this.txtCode);
            if (this.txtCode.Text == "")
            {
                this.txtCode.Focus();
            }
        }

        /// <summary>
        /// Leaving an empty description pulls focus back, even though Save does not require a
        /// description.
        /// </summary>
        private void txtDesc_Leave(object sender, EventArgs e)
        {
            this.CheckNotEmpty(this.txtDesc);
            if (this.txtDesc.Text == "")
            {
                this.txtDesc.Focus();
            }
        }
    }
}
