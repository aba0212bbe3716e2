namespace SolvoRio.Library.DBComponents
{
    // The entry fields' values, set by the form before Std2Column.SaveRecord.
    public static class SetInputValue
    {
        public static string sCode = "";
        public static string sDesc = "";
        public static string sKeyType = "";
    }
}
