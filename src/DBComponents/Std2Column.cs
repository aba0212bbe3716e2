namespace SolvoRio.Library.DBComponents
{
    using System;
    using System.Data;
    using System.Windows.Forms;

    // Writes the form's entries to its code table.
    public class Std2Column
    {
        // The lengths of Code and Description in schema.sql.
        public int KeyFieldSize1 = 10;
        public int KeyFieldSize2 = 35;

        // A new row from SetInputValue, or else the new Description of its Code.
        public bool SaveRecord(bool lAdd, string sTableName, ref DataSet dataSet, DBMethods dbAccess)
        {
            try
            {
                if (!lAdd)
                {
                    dbAccess.Execute("UPDATE " + sTableName + " SET Description = @p1 WHERE Code = @p0", SetInputValue.sCode, SetInputValue.sDesc);
                }
                else if (SetInputValue.sKeyType != "")
                {
                    dbAccess.Execute("INSERT INTO " + sTableName + " (Code, Description, Type) VALUES (@p0, @p1, @p2)", SetInputValue.sCode, SetInputValue.sDesc, SetInputValue.sKeyType);
                }
                else
                {
                    dbAccess.Execute("INSERT INTO " + sTableName + " (Code, Description) VALUES (@p0, @p1)", SetInputValue.sCode, SetInputValue.sDesc);
                }
                return true;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "Save");
                return false;
            }
        }

        // Deletes the rows that were marked deleted in the DataSet's table, then accepts the changes.
        public void DeleteTable(string sTableName, ref DataSet dataSet, DBMethods dbAccess)
        {
            DataTable table = dataSet.Tables[sTableName];
            foreach (DataRow row in table.Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                {
                    dbAccess.Execute("DELETE FROM " + sTableName + " WHERE Code = @p0", row["Code", DataRowVersion.Original]);
                }
            }
            table.AcceptChanges();
        }
    }
}
