/*
 * Each property reads its image anew from the embedded resource named by this class's namespace,
 * the property name and .png, e.g. SolvoRio.Library.FormTableColumn.Properties.document_edit.png,
 * so every read makes a new Bitmap; a missing resource gives a null stream and the Bitmap
 * constructor throws.
 */
namespace SolvoRio.Library.FormTableColumn.Properties
{
    using System.Drawing;

    // The button images, embedded beside this file as PNG (blank placeholders).
    internal static class Resources
    {
        internal static Bitmap document_plain_new => Load("document_plain_new");
        internal static Bitmap document_edit => Load("document_edit");
        internal static Bitmap document_delete => Load("document_delete");
        internal static Bitmap document_stop => Load("document_stop");
        internal static Bitmap document_lock1 => Load("document_lock1");
        internal static Bitmap exit24x24x => Load("exit24x24x");

        private static Bitmap Load(string name)
        {
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream(typeof(Resources).Namespace + "." + name + ".png"));
        }
    }
}
