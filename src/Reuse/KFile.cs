/*
 * File helpers: the open and save dialogs for the program's XML file types, and writing a text
 * to a file. The filter index picks the file type, the same number for the export and the import
 * of one kind of record.
 */
namespace Reuse
{
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Description of KFile.
    /// </summary>
    public sealed class KFile
    {
        /// <summary>
        /// File types by 1-based filter index
        /// </summary>
        static string KPF_FILTER =
            "Profiles (*.prf.xml)|*.prf.xml|Companies (*.com.xml)|*.com.xml|Projects (*.prj.xml)|*.prj.xml|" +
            "Configurations (*.cfg.xml)|*.cfg.xml|Submissions (*.sub.xml)|*.sub.xml|Sites (*.sit.xml)|*.sit.xml|" +
            "User Data (*.dat.xml)|*.dat.xml|XML Files (*.xml)|*.xml|All Files (*.*)|*.*|" +
            "User's Passwords (*.upw.xml)|*.upw.xml|All Passwords (*.apw.xml)|*.apw.xml";

        public KFile()
        {
        }

        /// <summary>
        /// Asks for a file to save (save true) or to open; returns its path, "" when cancelled
        /// </summary>
        public static string OpenKPF(string title, bool save, string defaultName, string ext, int filterIndex)
        {
            FileDialog dlg;
            if (save)
                dlg = new SaveFileDialog();
            else
                dlg = new OpenFileDialog();
            using (dlg)
            {
                dlg.Title = title;
                dlg.FileName = defaultName;
                dlg.DefaultExt = ext.TrimStart('.') + ".xml";
                dlg.Filter = KPF_FILTER;
                dlg.FilterIndex = filterIndex;
                if (dlg.ShowDialog() == DialogResult.OK)
                    return dlg.FileName;
            }
            return "";
        }

        /// <summary>
        /// Writes text to the file path (UTF-8), replacing it
        /// </summary>
        public static void Text2File(string text, string path)
        {
            File.WriteAllText(path, text, new UTF8Encoding(false));
        }
    }
}
