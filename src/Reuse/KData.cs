/*
 * Database helpers over OLE DB. ConnOpen and ConnClose open and close a shared connection, and the
 * connection last passed to ConnOpen is remembered as the default one that XScaler, GetFld and
 * CopyRow query. XScaler and GetFld leave it open when they find it open, since they may run in an
 * event raised while an adapter reads on it. UpdateData writes one table of a DataSet back through
 * commands built from "SELECT * FROM <table>", whatever the adapter's own select text is.
 * RefreshLinks and CompactDB go through ADOX and JRO.
 */
namespace Reuse
{
    using System;
    using System.Data;
    using System.Data.OleDb;

    /// <summary>
    /// Description of KData.
    /// </summary>
    public sealed class KData
    {
        /// <summary>
        /// Default connection: the one last passed to ConnOpen
        /// </summary>
        public static OleDbConnection Conn;

        public KData()
        {
        }

        /// <summary>
        /// Opens the connection only when it is closed, so a connection left open stays usable
        /// </summary>
        public static OleDbConnection ConnOpen(OleDbConnection conn)
        {
            Conn = conn;
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            return conn;
        }

        public static void ConnClose(OleDbConnection conn)
        {
            if (conn.State != ConnectionState.Closed)
                conn.Close();
        }

        /// <summary>
        /// First value of the first row as text; def when there is no row, the value is null or
        /// empty, or the query fails (which is reported).
        /// </summary>
        public static string XScaler(string sql, string def)
        {
            return XScaler(sql, def, false);
        }

        /// <summary>
        /// As XScaler(sql, def), with quiet true reporting nothing on failure.
        /// </summary>
        public static string XScaler(string sql, string def, bool quiet)
        {
            string result = def;
            bool opened = Conn != null && Conn.State == ConnectionState.Closed;
            try
            {
                OleDbCommand cmd = new OleDbCommand(sql, ConnOpen(Conn));
                object o = cmd.ExecuteScalar();
                if (o != null && o != DBNull.Value && o.ToString() != "")
                    result = o.ToString();
            }
            catch (Exception ex)
            {
                if (!quiet)
                    KPrompt.Oops(ex.Message, "Database");
            }
            finally
            {
                if (opened) ConnClose(Conn);
            }
            return result;
        }

        /// <summary>
        /// Value of field in the row of table whose keyField is key; DBNull when there is none
        /// </summary>
        public static object GetFld(string table, string field, string keyField, string key)
        {
            bool opened = Conn.State == ConnectionState.Closed;
            OleDbCommand cmd = new OleDbCommand("SELECT [" + field + "] FROM [" + table +
                "] WHERE [" + keyField + "]=?", ConnOpen(Conn));
            cmd.Parameters.AddWithValue("@" + keyField, key ?? "");
            try
            {
                object o = cmd.ExecuteScalar();
                return o ?? DBNull.Value;
            }
            finally
            {
                if (opened) ConnClose(Conn);
            }
        }

        /// <summary>
        /// Copies every row of table whose keyField is from to new rows with keyField to; a copy
        /// is the user's row, so its IsFactory, where the table has one, is false
        /// </summary>
        public static void CopyRow(string table, string keyField, string from, string to)
        {
            DataTable t = new DataTable(table);
            OleDbDataAdapter dad = new OleDbDataAdapter("SELECT * FROM [" + table + "] WHERE [" + keyField + "]=?", Conn);
            dad.SelectCommand.Parameters.AddWithValue("@" + keyField, from ?? "");
            dad.Fill(t);

            string cols = "", vals = "";
            foreach (DataColumn c in t.Columns)
            {
                cols = KString.Conj(cols, ",", "[" + c.ColumnName + "]");
                vals = KString.Conj(vals, ",", "?");
            }
            try
            {
                ConnOpen(Conn);
                foreach (DataRow dr in t.Rows)
                {
                    OleDbCommand cmd = new OleDbCommand("INSERT INTO [" + table + "] (" + cols + ") VALUES (" + vals + ")", Conn);
                    foreach (DataColumn c in t.Columns)
                        cmd.Parameters.AddWithValue("@" + c.ColumnName,
                            c.ColumnName.ToUpper() == keyField.ToUpper() ? to :
                            c.ColumnName.ToUpper() == "ISFACTORY" ? (object)false : dr[c]);
                    cmd.ExecuteNonQuery();
                }
            }
            finally
            {
                ConnClose(Conn);
            }
        }

        /// <summary>
        /// Writes the pending changes of ds.Tables[tIdx] to the database table of the same name.
        /// With lcDate, added and changed rows get LastChanged set to now. With delay, more
        /// tables of ds are still to be written, so the other tables' changes are left pending;
        /// otherwise the whole DataSet is accepted at the end.
        /// </summary>
        public static void UpdateData(OleDbDataAdapter dad, DataSet ds, bool lcDate, int tIdx, bool delay)
        {
            DataTable t = ds.Tables[tIdx];
            if (lcDate && t.Columns.Contains("LastChanged"))
            {
                DataColumn lc = t.Columns["LastChanged"];
                bool ro = lc.ReadOnly;
                lc.ReadOnly = false;
                foreach (DataRow dr in t.Rows)
                    if (dr.RowState == DataRowState.Added || dr.RowState == DataRowState.Modified)
                        dr[lc] = DateTime.Now;
                lc.ReadOnly = ro;
            }

            OleDbConnection conn = dad.SelectCommand.Connection;
            bool closed = conn.State == ConnectionState.Closed;
            OleDbDataAdapter upd = new OleDbDataAdapter("SELECT * FROM [" + t.TableName + "]", conn);
            OleDbCommandBuilder cb = new OleDbCommandBuilder(upd);
            try
            {
                if (closed) conn.Open();
                upd.InsertCommand = cb.GetInsertCommand();
                upd.UpdateCommand = cb.GetUpdateCommand();
                upd.DeleteCommand = cb.GetDeleteCommand();
                upd.Update(t);
            }
            finally
            {
                if (closed) conn.Close();
            }
            if (!delay)
                ds.AcceptChanges();
        }

        /// <summary>
        /// Points every linked table of the database opened by conn whose source file has the
        /// file name of dbFile at dbFile. Links to other files are left as they are.
        /// </summary>
        public static void RefreshLinks(string conn, string dbFile, string pwd)
        {
            if (dbFile == "")
                return;
            ADOX.Catalog cat = new ADOX.Catalog();
            cat.let_ActiveConnection(conn);
            string name = FileName(dbFile);
            for (int i = 0; i < cat.Tables.Count; i++)
            {
                ADOX.Table tbl = cat.Tables[i];
                if (tbl.Type != "LINK")
                    continue;
                ADOX.Property src = tbl.Properties["Jet OLEDB:Link Datasource"];
                if (string.Compare(FileName(Convert.ToString(src.Value)), name, true) == 0)
                    src.Value = dbFile;
            }
        }

        // File name after the last separator of either kind
        private static string FileName(string path)
        {
            return path.Substring(path.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
        }

        /// <summary>
        /// Compacts the database at path (opened by conn) into a new file that then replaces it.
        /// The default connection is closed first so that it holds no stale file.
        /// </summary>
        public static void CompactDB(string file, string path, string conn)
        {
            if (Conn != null)
                ConnClose(Conn);
            string tmp = path + ".tmp";
            if (System.IO.File.Exists(tmp))
                System.IO.File.Delete(tmp);
            new JRO.JetEngine().CompactDatabase(conn, conn.Replace(path, tmp));
            System.IO.File.Copy(tmp, path, true);
            System.IO.File.Delete(tmp);
        }
    }
}
