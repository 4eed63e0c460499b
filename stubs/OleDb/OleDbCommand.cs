// Stand-in for System.Data.OleDb's command: runs Jet SQL on the connection's SQLite file through Mono.Data.Sqlite.
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Text;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	/// <summary>
	/// Binds the parameters to the ? marks by position, as OLE DB does, whatever their names, and
	/// turns Jet #date# literals into 'yyyy-MM-dd HH:mm:ss' text.
	/// </summary>
	public class OleDbCommand : DbCommand
	{
		private string commandText = "";
		private OleDbConnection connection;
		private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

		public OleDbCommand() {}
		public OleDbCommand(string cmdText) { CommandText = cmdText; }
		public OleDbCommand(string cmdText, OleDbConnection connection) { CommandText = cmdText; this.connection = connection; }

		public override string CommandText
		{
			get { return commandText; }
			set { commandText = value ?? ""; }
		}
		/// <summary>
		/// CommandTimeout starts at 0 here and is never applied, while OleDbCommand starts it at
		/// 30.
		/// </summary>
		public override int CommandTimeout { get; set; }
		/// <summary>
		/// CommandType starts at 0 here, not CommandType.Text as in OleDbCommand, and is ignored.
		/// </summary>
		public override CommandType CommandType { get; set; }
		public override bool DesignTimeVisible { get; set; }
		public override UpdateRowSource UpdatedRowSource { get; set; } = UpdateRowSource.Both;

		public new OleDbConnection Connection
		{
			get { return connection; }
			set { connection = value; }
		}
		protected override DbConnection DbConnection
		{
			get { return connection; }
			set { connection = (OleDbConnection)value; }
		}
		public new OleDbParameterCollection Parameters { get { return parameters; } }
		protected override DbParameterCollection DbParameterCollection { get { return parameters; } }
		protected override DbTransaction DbTransaction { get; set; }

		/// <summary>
		/// Cancel and Prepare do nothing in this stub, while OleDbCommand passes both on to the
		/// provider.
		/// </summary>
		public override void Cancel() {}
		public override void Prepare() {}
		public new OleDbParameter CreateParameter() { return new OleDbParameter(); }
		protected override DbParameter CreateDbParameter() { return CreateParameter(); }

		public new OleDbDataReader ExecuteReader()
		{
			return ExecuteReader(CommandBehavior.Default);
		}

		public new OleDbDataReader ExecuteReader(CommandBehavior behavior)
		{
			SqliteCommand cmd = Build();
			try
			{
				return new OleDbDataReader(cmd.ExecuteReader(behavior & ~CommandBehavior.CloseConnection),
					(behavior & CommandBehavior.CloseConnection) != 0 ? connection : null);
			}
			catch (SqliteException e)
			{
				throw new OleDbException(e.Message, e);
			}
		}

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			return ExecuteReader(behavior);
		}

		/// <summary>
		/// Rows written through a saved query's INSTEAD OF trigger count too, as Jet counted them.
		/// </summary>
		public override int ExecuteNonQuery()
		{
			using (SqliteCommand cmd = Build())
			using (SqliteCommand total = new SqliteCommand("SELECT total_changes()", connection.Inner))
				try
				{
					long before = (long)total.ExecuteScalar();
					int n = cmd.ExecuteNonQuery();
					return n != 0 ? n : (int)((long)total.ExecuteScalar() - before);
				}
				catch (SqliteException e) { throw new OleDbException(e.Message, e); }
		}

		public override object ExecuteScalar()
		{
			using (SqliteCommand cmd = Build())
				try { return cmd.ExecuteScalar(); }
				catch (SqliteException e) { throw new OleDbException(e.Message, e); }
		}

		private SqliteCommand Build()
		{
			if (connection == null || connection.Inner == null)
				throw new InvalidOperationException("ExecuteReader requires an open and available Connection. The connection's current state is closed.");
			SqliteCommand cmd = new SqliteCommand(JetToSqlite(commandText), connection.Inner);
			// Only each parameter's Value is passed on, and its direction is ignored, so output
			// parameters get no value back, unlike OleDb.
			foreach (OleDbParameter p in parameters)
				cmd.Parameters.Add(new SqliteParameter { Value = p.Value ?? DBNull.Value });
			return cmd;
		}

		/// <summary>
		/// Replaces each #date# outside quotes with a quoted ISO date, reading the date in the
		/// current culture (the code writes DateTime.ToString()) or else the invariant one.
		/// Example: #5/1/2024 12:00:00 AM# gives '2024-05-01 00:00:00'.
		/// </summary>
		internal static string JetToSqlite(string sql)
		{
			StringBuilder sb = new StringBuilder();
			char quote = '\0';
			for (int i = 0; i < sql.Length; i++)
			{
				char c = sql[i];
				if (quote != '\0')
				{
					if (c == quote) quote = '\0';
				}
				else if (c == '\'' || c == '"')
					quote = c;
				else if (c == '[')
					quote = ']';
				else if (c == '#')
				{
					int end = sql.IndexOf('#', i + 1);
					DateTime d;
					if (end > i && (DateTime.TryParse(sql.Substring(i + 1, end - i - 1), CultureInfo.CurrentCulture, DateTimeStyles.None, out d)
						|| DateTime.TryParse(sql.Substring(i + 1, end - i - 1), CultureInfo.InvariantCulture, DateTimeStyles.None, out d)))
					{
						sb.Append('\'').Append(d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)).Append('\'');
						i = end;
						continue;
					}
				}
				sb.Append(c);
			}
			return sb.ToString();
		}
	}
}
