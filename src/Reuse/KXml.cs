/*
 * Moves database tables to and from XML. Exports write one element per row and one child element
 * per column, without schema. Imports read a file against the live table's schema and merge it
 * into the table by its leading key columns: a row whose keys match an existing row updates it,
 * any other row is inserted. ResponseNode answers an XPath query on an XML page.
 */
namespace Reuse
{
    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.IO;
    using System.Xml;

    /// <summary>
    /// Description of KXml.
    /// </summary>
    public sealed class KXml
    {
        public KXml()
        {
        }

        /// <summary>
        /// The DataSet as XML text, no schema and no XML declaration
        /// </summary>
        public static string ConvertDataSetToXML(DataSet ds)
        {
            return ds.GetXml();
        }

        /// <summary>
        /// Writes the rows of sql, as table tableName, to the XML file path
        /// </summary>
        public static void SingleTable2XML(OleDbConnection conn, string sql, string tableName, string path)
        {
            DataSet ds = new DataSet();
            new OleDbDataAdapter(sql, conn).Fill(ds, tableName);
            KFile.Text2File(ConvertDataSetToXML(ds), path);
        }

        /// <summary>
        /// A DataSet holding the parent row and its child rows for one key; keyLiteral is given
        /// as SQL text (quoted)
        /// </summary>
        public static DataSet Tables2DataSet(OleDbConnection conn, string parent, string child,
            string parentKey, string childKey, string keyLiteral)
        {
            DataSet ds = new DataSet();
            new OleDbDataAdapter("SELECT * FROM " + parent + " WHERE " + parentKey + " = " + keyLiteral, conn).Fill(ds, parent);
            new OleDbDataAdapter("SELECT * FROM " + child + " WHERE " + childKey + " = " + keyLiteral, conn).Fill(ds, child);
            return ds;
        }

        /// <summary>
        /// Merges the rows of table in the XML file path into the database table; keyCols
        /// leading columns are the key; given a userName, only the file's rows whose UserName it is
        /// </summary>
        public static void XML2SingleTable(OleDbConnection conn, string table, string path, int keyCols, string userName = null)
        {
            XML2Tables(conn, new string[] { table }, path, new int[] { keyCols }, userName);
        }

        /// <summary>
        /// As XML2SingleTable for a parent and a child table, the parent written first
        /// </summary>
        public static void XML2Tables(OleDbConnection conn, string parent, string child, string path,
            int parentKeyCols, int childKeyCols)
        {
            XML2Tables(conn, new string[] { parent, child }, path, new int[] { parentKeyCols, childKeyCols }, null);
        }

        private static void XML2Tables(OleDbConnection conn, string[] tables, string path, int[] keyCols, string userName)
        {
            DataSet mDS = new DataSet();
            OleDbDataAdapter[] dad = new OleDbDataAdapter[tables.Length];
            for (int i = 0; i < tables.Length; i++)
            {
                dad[i] = new OleDbDataAdapter("SELECT * FROM " + tables[i], conn);
                dad[i].Fill(mDS, tables[i]);
                PrimaryKey(mDS, i, keyCols[i]);
            }

            DataSet dst = mDS.Clone();
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Ignore;
            settings.XmlResolver = null;
            using (XmlReader reader = XmlReader.Create(path, settings))
                dst.ReadXml(reader, XmlReadMode.IgnoreSchema);
            if (userName != null)
                foreach (DataRow r in dst.Tables[0].Select())
                    if (string.Compare(r["UserName"].ToString(), userName, true) != 0)
                        dst.Tables[0].Rows.Remove(r);
            mDS.Merge(dst);

            for (int i = 0; i < tables.Length; i++)
                KData.UpdateData(dad[i], mDS, false, i, i < tables.Length - 1);
        }

        /// <summary>
        /// Makes the first n columns of table tableIndex its primary key
        /// </summary>
        public static void PrimaryKey(DataSet ds, int tableIndex, int n)
        {
            DataColumn[] key = new DataColumn[n];
            for (int i = 0; i < n; i++)
                key[i] = ds.Tables[tableIndex].Columns[i];
            ds.Tables[tableIndex].PrimaryKey = key;
        }

        /// <summary>
        /// Makes the n columns after column 0 of table tableIndex its primary key
        /// </summary>
        public static void PrimaryKeyShifted(DataSet ds, int tableIndex, int n)
        {
            DataColumn[] key = new DataColumn[n];
            for (int i = 0; i < n; i++)
                key[i] = ds.Tables[tableIndex].Columns[i + 1];
            ds.Tables[tableIndex].PrimaryKey = key;
        }

        /// <summary>
        /// Value of the node (element or attribute) that xpath selects in the XML page; "" when
        /// there is none
        /// </summary>
        public static string ResponseNode(string xml, string xpath)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xml.Trim());
            XmlNode node = doc.SelectSingleNode(xpath);
            if (node == null)
                return "";
            return node.Value ?? node.InnerText;
        }
    }
}
