/*
 * Opens FormStd2Column through FormPara as the example program does, shows it and drives its real
 * WinForms controls. Clicks reach the inner DataGridView by invoking its protected OnMouseClick,
 * filter text goes into the panel the grid builds, and a timer answers the dialogs that appear
 * while a button handler blocks. Each test starts from the same two rows, written by the
 * constructor over a separate TableDB connection. Results are checked both on screen and by
 * querying the database directly.
 */
namespace SolvoRio.Library.FormTableColumn.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Drawing;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using Npgsql;
    using Xunit;

    // Drives the form as the example program starts it, against the tabledb database of setup.sh.
    public class FormStd2ColumnTests : IDisposable
    {
        private FormStd2Column form;

        public FormStd2ColumnTests()
        {
            // xUnit builds a new instance for each test, so every test starts from exactly these
            // two rows; with key type X only AA is listed.
            Sql("DELETE FROM codetable; INSERT INTO codetable VALUES ('AA', 'Alpha', 'X'), ('BB', 'Beta', 'Y')");
        }

        public void Dispose()
        {
            // The database needs no cleanup here, since the next constructor resets the rows.
            this.form?.Dispose();
        }

        [Fact]
        public void Open_lists_the_table_with_its_count()
        {
            this.Open();
            DataGridView grid = this.Grid();
            // The caption comes from FormPara.Formlabel, which Open sets to Codes.
            Assert.Equal("Codes", this.form.Text);
            // The tick-box column comes first, so the helpers below read Code from cell 1 and
            // Description from cell 2.
            Assert.Equal(new[] { "Select", "Code", "Description" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
            // OrderBy keeps the check independent of the order the rows are listed in.
            Assert.Equal(new[] { "AA Alpha", "BB Beta" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value + " " + r.Cells[2].Value).OrderBy(s => s));
            Assert.Equal("2", this.Find<Label>("lblCount").Text);
        }

        [Fact]
        public void Open_of_a_missing_table_gives_false()
        {
            FormPara.TableName = "no_such_table";
            // The flag starts true here, so a false result shows the constructor writes it on
            // failure rather than leaving it alone.
            bool lTrue = true;
            new FormStd2Column("TableDB", ref lTrue).Dispose();
            Assert.False(lTrue);
        }

        [Fact]
        public void Typed_list_shows_its_rows_and_saves_new_ones_with_its_type()
        {
            this.Open("X");
            Assert.Equal(new object[] { "AA" }, this.ListedCodes());
            Assert.Equal(new[] { "Save" }, this.Add("XN", "Typed"));
            // The typed form stamps its key type on the new row; reopened with no key type, a new
            // row gets a SQL null Type, read back as DBNull.Value.
            Assert.Equal("X", Sql("SELECT Type FROM codetable WHERE Code = 'XN'"));
            // Disposed before reopening, because this.form is overwritten and only the last form
            // is disposed by Dispose.
            this.form.Dispose();
            this.Open();
            Assert.Equal(new[] { "Save" }, this.Add("UN", "Untyped"));
            Assert.Equal(DBNull.Value, Sql("SELECT Type FROM codetable WHERE Code = 'UN'"));
        }

        [Fact]
        public void Click_on_a_row_shows_it_and_elsewhere_clears()
        {
            this.Open();
            // Column 1 is the Code cell: the click shows the row in the entry fields without
            // touching its tick.
            this.ClickCell(this.RowOf("BB"), 1);
            Assert.Equal("BB", this.Find<Control>("txtCode").Text);
            Assert.Equal("Beta", this.Find<Control>("txtDesc").Text);
            DataGridView grid = this.Grid();
            // A point near the grid's bottom lies below both rows, so the click hits no row and
            // the entry fields are cleared.
            this.ClickAt(new Point(10, grid.Height - 5));
            Assert.Equal("", this.Find<Control>("txtCode").Text);
        }

        [Fact]
        public void Ticking_a_second_row_unticks_the_first()
        {
            this.Open();
            this.ClickCell(this.RowOf("AA"), 0);
            this.ClickCell(this.RowOf("BB"), 0);
            // Ticks live in the boolean Select column of the DataSet table, which Ticked reads;
            // ticking BB clears AA and loads BB into the entry fields.
            Assert.Equal(new[] { "BB" }, this.Ticked());
            Assert.Equal("BB", this.Find<Control>("txtCode").Text);
            this.ClickCell(this.RowOf("AA"), 0);
            // AA is ticked again and then hidden by the filter; ticking BB in the narrowed list
            // must still clear AA.
            this.Filter("eta");
            this.ClickCell(this.RowOf("BB"), 0);
            Assert.Equal(new[] { "BB" }, this.Ticked());
        }

        [Fact]
        public void Filter_row_narrows_the_list()
        {
            this.Open();
            // lph occurs only inside Alpha, so a match anywhere in the text is enough.
            this.Filter("lph");
            Assert.Equal(new object[] { "AA" }, this.ListedCodes());
        }

        [Fact]
        public void New_code_is_saved_and_listed()
        {
            this.Open();
            // Add returns the captions of the dialogs shown, here a single Save.
            Assert.Equal(new[] { "Save" }, this.Add("NE", "New one"));
            Assert.Equal("New one", Sql("SELECT Description FROM codetable WHERE Code = 'NE'"));
            Assert.True(this.RowOf("NE") >= 0);
            Assert.Equal("3", this.Find<Label>("lblCount").Text);
        }

        [Fact]
        public void Existing_code_is_refused()
        {
            this.Open();
            Assert.Equal(new[] { "Information" }, this.Add("AA", "Again"));
            // string_agg over every AA row still gives just Alpha, so neither a second row nor a
            // changed description was written.
            Assert.Equal("Alpha", Sql("SELECT string_agg(Description, ',') FROM codetable WHERE Code = 'AA'"));
        }

        [Fact]
        public void Edit_saves_the_new_description()
        {
            this.Open();
            this.ClickCell(this.RowOf("BB"), 0);
            // Edit works on the ticked row and locks the code box, so only the description can
            // change before Save.
            this.Answer(DialogResult.OK, "btnEdit");
            Assert.False(this.Find<Control>("txtCode").Enabled);
            this.Find<Control>("txtDesc").Text = "Beta two";
            Assert.Equal(new[] { "Save" }, this.Answer(DialogResult.OK, "btnSave"));
            Assert.Equal("Beta two", Sql("SELECT Description FROM codetable WHERE Code = 'BB'"));
        }

        [Fact]
        public void Edit_and_Delete_with_nothing_ticked_say_so()
        {
            this.Open();
            Assert.Equal(new[] { "Edit" }, this.Answer(DialogResult.OK, "btnEdit"));
            Assert.Equal(new[] { "Delete Action" }, this.Answer(DialogResult.OK, "btnDelete"));
            // count(*) is bigint in PostgreSQL, which Npgsql returns as long, hence 2L.
            Assert.Equal(2L, Sql("SELECT count(*) FROM codetable"));
        }

        [Fact]
        public void Delete_answered_No_keeps_the_row_and_Yes_removes_it()
        {
            this.Open();
            this.ClickCell(this.RowOf("BB"), 0);
            Assert.Equal(new[] { "Delete Record" }, this.Answer(DialogResult.No, "btnDelete"));
            Assert.Equal(1L, Sql("SELECT count(*) FROM codetable WHERE Code = 'BB'"));
            // Answered Yes, a second Delete Record box follows and gets the same answer; the row
            // then leaves the database, the list and the count.
            Assert.Equal(new[] { "Delete Record", "Delete Record" }, this.Answer(DialogResult.Yes, "btnDelete"));
            Assert.Equal(0L, Sql("SELECT count(*) FROM codetable WHERE Code = 'BB'"));
            Assert.Equal(-1, this.RowOf("BB"));
            Assert.Equal("1", this.Find<Label>("lblCount").Text);
            this.ClickCell(this.RowOf("AA"), 0);
            // Ticking AA afterwards leaves only AA ticked, so the deleted BB no longer counts
            // among the ticks.
            Assert.Equal(new[] { "AA" }, this.Ticked());
        }

        [Fact]
        public void Leaving_an_empty_field_marks_it_and_keeps_the_focus()
        {
            this.Open();
            this.Answer(DialogResult.OK, "btnNew");
            Control txtCode = this.Find<Control>("txtCode");
            // Moving focus off the empty code box raises its Leave validation, which marks the box
            // and asks for the focus back; DoEvents runs that deferred refocus.
            this.Find<Control>("txtDesc").Focus();
            Application.DoEvents();
            // The provider field is private, so reflection reads it; the cast works because the
            // validation provider derives from ErrorProvider.
            ErrorProvider provider = (ErrorProvider)typeof(FormStd2Column).GetField("dxValidationProvider1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this.form);
            Assert.Equal("Please enter a value", provider.GetError(txtCode));
            Assert.True(txtCode.Focused);
        }

        [Fact]
        public void Cancel_clears_the_entry_and_Exit_closes()
        {
            this.Open();
            this.Answer(DialogResult.OK, "btnNew");
            this.Find<Control>("txtCode").Text = "CA";
            this.Answer(DialogResult.OK, "btnCancel");
            Assert.Equal("", this.Find<Control>("txtCode").Text);
            Assert.True(this.Find<Button>("btnNew").Enabled);
            Assert.False(this.Find<Button>("btnSave").Enabled);
            this.Filter("eta");
            this.ClickCell(this.RowOf("BB"), 0);
            this.Answer(DialogResult.OK, "btnEdit");
            this.Answer(DialogResult.OK, "btnCancel");
            // Cancel after an edit also clears the tick that the edit started from, even with the
            // filter still narrowing the list.
            Assert.Empty(this.Ticked());
            this.Answer(DialogResult.OK, "btnExit");
            // Exit leaves the form no longer visible.
            Assert.False(this.form.Visible);
        }

        private static object Sql(string sql)
        {
            // A fresh connection per call reads what the form committed to the database, not what
            // its DataSet holds.
            using (NpgsqlConnection connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["TableDB"].ConnectionString))
            {
                connection.Open();
                using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
                {
                    return command.ExecuteScalar();
                }
            }
        }

        private void Open(string keyType = "")
        {
            // FormStd2Column reads these statics in its constructor, so they must be set before
            // new; an empty KeyType lists every row.
            FormPara.TableName = "codetable";
            FormPara.Formlabel = "Codes";
            FormPara.KeyType = keyType;
            bool lTrue = false;
            this.form = new FormStd2Column("TableDB", ref lTrue);
            Assert.True(lTrue);
            this.form.Show();
            // Showing the form and pumping messages gives the grid its rows and cell rectangles
            // before any click is aimed at them.
            Application.DoEvents();
        }

        private T Find<T>(string name) where T : Control
        {
            // Single makes a missing or duplicated control name fail the test.
            return (T)this.form.Controls.Find(name, true).Single();
        }

        private DataGridView Grid()
        {
            // The GridControl hosts a DataGridView as its child, and that child holds the rows and
            // columns.
            return this.Find<Control>("gridForm2ColumnListing").Controls.OfType<DataGridView>().Single();
        }

        private List<object> ListedCodes()
        {
            return this.Grid().Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value).ToList();
        }

        private IEnumerable<string> Ticked()
        {
            // The quoted filter compares the boolean Select column, read from the DataSet the form
            // exposes.
            return this.form.TableDBDataset.Tables["codetable"].Select("Select = 'true'").Select(r => (string)r["Code"]);
        }

        // Types into the Description cell of the grid's filter row.
        private void Filter(string text)
        {
            // The filter panel sits beside the DataGridView inside the GridControl, one box per
            // visible column, so index 2 follows the tick box and Code.
            this.Grid().Parent.Controls.OfType<Panel>().Single().Controls[2].Text = text;
        }

        private int RowOf(string code)
        {
            return this.ListedCodes().IndexOf(code);
        }

        private void ClickCell(int row, int column)
        {
            Rectangle cell = this.Grid().GetCellDisplayRectangle(column, row, false);
            // The centre of the cell's displayed rectangle, in the grid's own coordinates, as
            // ClickAt expects.
            this.ClickAt(new Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2));
        }

        // A click as the grid gets it from the mouse, at a point of its own.
        private void ClickAt(Point point)
        {
            // OnMouseClick is protected, so reflection invokes it; it raises MouseClick, which the
            // GridControl handles as a user's click without a real mouse.
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(this.Grid(), new object[] { new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0) });
        }

        private List<string> Add(string code, string description)
        {
            this.Answer(DialogResult.OK, "btnNew");
            this.Find<Control>("txtCode").Text = code;
            this.Find<Control>("txtDesc").Text = description;
            return this.Answer(DialogResult.OK, "btnSave");
        }

        // Clicks the button and answers each message box it shows; gives the boxes' captions.
        private List<string> Answer(DialogResult answer, string button)
        {
            List<string> captions = new List<string>();
            // The timer ticks inside the modal loop that a dialog runs, so it can answer while
            // PerformClick is still blocked in the button's handler.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // Every open form other than the one under test that has no result yet is
                    // taken as a dialog; the list is copied first because closing forms changes
                    // OpenForms.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != this.form && f.DialogResult == DialogResult.None).ToList())
                    {
                        captions.Add(box.Text);
                        box.DialogResult = answer;
                    }
                };
                timer.Start();
                this.Find<Button>(button).PerformClick();
            }
            // Lets messages queued by the click run before the caller checks the results.
            Application.DoEvents();
            return captions;
        }
    }
}
