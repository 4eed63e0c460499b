// Stand-in for System.Data.OleDb's Jet 4.0 connection: opens the .mdb (an SQLite file) through Mono.Data.Sqlite.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	/// <summary>
	/// Reads Data Source from a Jet connection string (the Jet password is ignored). On Open it
	/// ATTACHes every file named in the database's JetLinks list, so a linked table answers to its
	/// bare name, and creates each saved query of JetQueries as a TEMP view (with an INSTEAD OF
	/// INSERT trigger into its InsertInto table).
	/// </summary>
	public class OleDbConnection : DbConnection
	{
		private string connString = "";
		internal SqliteConnection Inner;

		public OleDbConnection() {}
		public OleDbConnection(string connectionString) { connString = connectionString ?? ""; }

		public override string ConnectionString
		{
			get { return connString; }
			set { connString = value ?? ""; }
		}

		/// <summary>
		/// The Data Source value with its quotes removed and "\" turned into "/".
		/// </summary>
		public override string DataSource
		{
			get { return FilePath(connString); }
		}

		internal static string FilePath(string connString)
		{
			Match m = Regex.Match(connString ?? "", @"(?:^|;)\s*Data Source\s*=\s*(""[^""]*""|'[^']*'|[^;]*)", RegexOptions.IgnoreCase);
			if (!m.Success)
				return "";
			return m.Groups[1].Value.Trim().Trim('"', '\'').Replace('\\', '/');
		}

		public override string Database { get { return ""; } }
		public override string ServerVersion { get { return "04.00.0000"; } }
		public override ConnectionState State
		{
			get { return Inner == null ? ConnectionState.Closed : ConnectionState.Open; }
		}

		public override void Open()
		{
			if (Inner != null)
				throw new InvalidOperationException("The connection was not closed. The connection's current state is open.");
			string path = DataSource;
			if (path == "" || !File.Exists(path))
				throw new OleDbException("Could not find file '" + path + "'.");
			SqliteConnection conn = new SqliteConnection("Data Source=" + path + ";FailIfMissing=True");
			try
			{
				conn.Open();
				AttachLinks(conn, Path.GetDirectoryName(Path.GetFullPath(path)));
				CreateQueries(conn);
			}
			catch (SqliteException e)
			{
				conn.Dispose();
				throw new OleDbException(e.Message, e);
			}
			Inner = conn;
			OnStateChange(new StateChangeEventArgs(ConnectionState.Closed, ConnectionState.Open));
		}

		public override void Close()
		{
			if (Inner == null)
				return;
			Inner.Dispose();
			Inner = null;
			OnStateChange(new StateChangeEventArgs(ConnectionState.Open, ConnectionState.Closed));
		}

		/// <summary>
		/// A link's file is taken as is when rooted, else from the folder of the opened file. A
		/// file that is missing is not attached, so only its tables are unknown.
		/// </summary>
		internal static List<string[]> Links(SqliteConnection conn, string dir)
		{
			List<string[]> links = new List<string[]>();
			if (!HasTable(conn, "JetLinks"))
				return links;
			using (SqliteCommand cmd = new SqliteCommand("SELECT Name, Datasource FROM main.JetLinks", conn))
			using (SqliteDataReader rdr = cmd.ExecuteReader())
				while (rdr.Read())
				{
					string file = rdr.GetString(1).Replace('\\', '/');
					if (!Path.IsPathRooted(file))
						file = Path.GetFullPath(Path.Combine(dir, file));
					links.Add(new string[] { rdr.GetString(0), file });
				}
			return links;
		}

		private static void AttachLinks(SqliteConnection conn, string dir)
		{
			List<string> files = new List<string>();
			foreach (string[] link in Links(conn, dir))
				if (!files.Contains(link[1]) && File.Exists(link[1]))
					files.Add(link[1]);
			for (int i = 0; i < files.Count; i++)
				using (SqliteCommand cmd = new SqliteCommand("ATTACH DATABASE ? AS link" + i, conn))
				{
					cmd.Parameters.Add(new SqliteParameter { Value = files[i] });
					cmd.ExecuteNonQuery();
				}
		}

		private static void CreateQueries(SqliteConnection conn)
		{
			if (!HasTable(conn, "JetQueries"))
				return;
			List<string[]> queries = new List<string[]>();
			using (SqliteCommand cmd = new SqliteCommand("SELECT Name, Sql, InsertInto FROM main.JetQueries", conn))
			using (SqliteDataReader rdr = cmd.ExecuteReader())
				while (rdr.Read())
					queries.Add(new string[] { rdr.GetString(0), rdr.GetString(1), rdr.IsDBNull(2) ? null : rdr.GetString(2) });

			foreach (string[] q in queries)
			{
				Run(conn, "CREATE TEMP VIEW [" + q[0] + "] AS " + q[1]);
				if (q[2] == null)
					continue;
				List<string> cols = new List<string>();
				using (SqliteCommand cmd = new SqliteCommand("PRAGMA table_info([" + q[0] + "])", conn))
				using (SqliteDataReader rdr = cmd.ExecuteReader())
					while (rdr.Read())
						cols.Add("[" + rdr.GetString(1) + "]");
				if (cols.Count == 0)
					continue;	// its table is in a file that is missing
				Run(conn, "CREATE TEMP TRIGGER [" + q[0] + "_Insert] INSTEAD OF INSERT ON [" + q[0] + "] BEGIN INSERT INTO [" +
					q[2] + "] (" + string.Join(",", cols) + ") VALUES (NEW." + string.Join(",NEW.", cols) + "); END");
			}
		}

		internal static bool HasTable(SqliteConnection conn, string name)
		{
			using (SqliteCommand cmd = new SqliteCommand("SELECT COUNT(*) FROM main.sqlite_master WHERE type='table' AND name=?", conn))
			{
				cmd.Parameters.Add(new SqliteParameter { Value = name });
				return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
			}
		}

		private static void Run(SqliteConnection conn, string sql)
		{
			using (SqliteCommand cmd = new SqliteCommand(sql, conn))
				cmd.ExecuteNonQuery();
		}

		public override void ChangeDatabase(string databaseName)
		{
			throw new NotSupportedException();
		}

		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			throw new NotSupportedException();
		}

		public new OleDbCommand CreateCommand()
		{
			return new OleDbCommand("", this);
		}

		protected override DbCommand CreateDbCommand()
		{
			return CreateCommand();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Close();
			base.Dispose(disposing);
		}
	}
}
