// Stand-in for JRO's Jet engine: compacts a database with SQLite's VACUUM INTO.
using System;
using System.Data.OleDb;
using Mono.Data.Sqlite;

namespace JRO
{
	public class JetEngine
	{
		/// <summary>
		/// Both arguments are Jet connection strings; the destination file must not exist yet.
		/// </summary>
		public void CompactDatabase(string SourceConnection, string Destconnection)
		{
			string src = OleDbConnection.FilePath(SourceConnection);
			if (!System.IO.File.Exists(src))
				throw new OleDbException("Could not find file '" + src + "'.");
			using (SqliteConnection db = new SqliteConnection("Data Source=" + src + ";FailIfMissing=True"))
			{
				db.Open();
				using (SqliteCommand cmd = new SqliteCommand("VACUUM INTO ?", db))
				{
					cmd.Parameters.Add(new SqliteParameter { Value = OleDbConnection.FilePath(Destconnection) });
					try { cmd.ExecuteNonQuery(); }
					catch (SqliteException e) { throw new OleDbException(e.Message, e); }
				}
			}
		}
	}
}
