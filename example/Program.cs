/*
 * Fills FormPara from the arguments (codetable and no key type when absent) before building
 * FormStd2Column, which sets its ref flag only when the table opened; the exit code is 1 on
 * failure, else 0 once the form closes.
 */
namespace SolvoRio.Library.FormTableColumn.Example
{
    using System;
    using System.Windows.Forms;

    // Starts the maintenance screen as a calling program does: Example.exe [table] [key type]
    public static class Program
    {
        public static int Main(string[] args)
        {
            FormPara.TableName = args.Length > 0 ? args[0] : "codetable";
            FormPara.KeyType = args.Length > 1 ? args[1] : "";
            FormPara.Formlabel = "Code Table Maintenance - " + FormPara.TableName;
            bool lTrue = false;
            FormStd2Column form = new FormStd2Column("TableDB", ref lTrue);
            if (!lTrue)
            {
                Console.Error.WriteLine("The table " + FormPara.TableName + " could not be opened.");
                return 1;
            }
            Application.Run(form);
            return 0;
        }
    }
}
