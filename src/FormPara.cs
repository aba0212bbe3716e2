namespace SolvoRio.Library.FormTableColumn
{
    // What the calling program sets before it creates FormStd2Column.
    public static class FormPara
    {
        public static string TableName = "";
        public static string Formlabel = "";
        public static string KeyType = "";
        public static int CodeSize = 0;
        public static int InputFieldSize1 = 0;
    }
}
