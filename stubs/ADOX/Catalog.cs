// Stand-in for the ADOX catalog over the Jet stand-in: a database's own tables and its linked tables (JetLinks).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using Mono.Data.Sqlite;

namespace ADOX
{
	public class Catalog
	{
		private string connString;
		private Tables tables;

		/// <summary>
		/// Takes a Jet connection string; the table list is read at once.
		/// </summary>
		public void let_ActiveConnection(object connString)
		{
			this.connString = (string)connString;
			tables = new Tables();
			using (OleDbConnection conn = new OleDbConnection(this.connString))
			{
				conn.Open();
				SqliteConnection db = conn.Inner;
				List<string> names = new List<string>();
				// Only the database's own tables and then its links are listed here, while ADOX
				// also lists Jet's system tables, which this stub leaves out.
				using (SqliteCommand cmd = new SqliteCommand("SELECT name FROM main.sqlite_master WHERE type='table' AND name NOT LIKE 'sqlite!_%' ESCAPE '!'" +
					" AND name NOT IN ('JetLinks','JetQueries') ORDER BY name", db))
				using (SqliteDataReader rdr = cmd.ExecuteReader())
					while (rdr.Read())
						names.Add(rdr.GetString(0));
				foreach (string name in names)
					tables.Add(new Table(this, name, "TABLE", Columns(db, name)));
				string dir = Path.GetDirectoryName(Path.GetFullPath(conn.DataSource));
				foreach (string[] link in OleDbConnection.Links(db, dir))
					tables.Add(new Table(this, link[0], "LINK", Columns(db, link[0])));
			}
		}

		public Tables Tables { get { return tables; } }

		private static Columns Columns(SqliteConnection db, string table)
		{
			Columns cols = new Columns();
			using (SqliteCommand cmd = new SqliteCommand("PRAGMA table_info([" + table + "])", db))
			using (SqliteDataReader rdr = cmd.ExecuteReader())
				while (rdr.Read())
					cols.Add(new Column(rdr.GetString(1)));
			return cols;
		}

		/// <summary>
		/// Writes a link's file into the JetLinks list of the catalog's database.
		/// </summary>
		internal void SetLinkSource(string table, string file)
		{
			using (SqliteConnection db = new SqliteConnection("Data Source=" + OleDbConnection.FilePath(connString) + ";FailIfMissing=True"))
			{
				db.Open();
				using (SqliteCommand cmd = new SqliteCommand("UPDATE JetLinks SET Datasource=? WHERE Name=?", db))
				{
					cmd.Parameters.Add(new SqliteParameter { Value = file });
					cmd.Parameters.Add(new SqliteParameter { Value = table });
					cmd.ExecuteNonQuery();
				}
			}
		}

		internal string LinkSource(string table)
		{
			using (SqliteConnection db = new SqliteConnection("Data Source=" + OleDbConnection.FilePath(connString) + ";FailIfMissing=True"))
			{
				db.Open();
				using (SqliteCommand cmd = new SqliteCommand("SELECT Datasource FROM JetLinks WHERE Name=?", db))
				{
					cmd.Parameters.Add(new SqliteParameter { Value = table });
					return Convert.ToString(cmd.ExecuteScalar());
				}
			}
		}
	}

	public class Tables : IEnumerable
	{
		private readonly List<Table> items = new List<Table>();
		internal void Add(Table t) { items.Add(t); }
		public int Count { get { return items.Count; } }
		public Table this[int index] { get { return items[index]; } }
		/// <summary>
		/// A name that is not in the list gives null in this stub, unlike ADOX, which throws.
		/// </summary>
		public Table this[string name] { get { return items.Find(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase)); } }
		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
	}

	public class Table
	{
		internal Table(Catalog cat, string name, string type, Columns columns)
		{
			Name = name;
			Type = type;
			Columns = columns;
			Properties = new Properties(cat, this);
		}
		public string Name { get; private set; }
		/// <summary>"TABLE" for the database's own tables, "LINK" for linked ones.</summary>
		public string Type { get; private set; }
		public Columns Columns { get; private set; }
		public Properties Properties { get; private set; }
	}

	public class Columns
	{
		private readonly List<Column> items = new List<Column>();
		internal void Add(Column c) { items.Add(c); }
		public int Count { get { return items.Count; } }
		public Column this[int index] { get { return items[index]; } }
	}

	public class Column
	{
		/// <summary>
		/// A column carries only its name here, unlike ADOX's Column, which also gives Type,
		/// DefinedSize and more.
		/// </summary>
		internal Column(string name) { Name = name; }
		public string Name { get; private set; }
	}

	/// <summary>
	/// Only "Jet OLEDB:Link Datasource" of a linked table is known.
	/// </summary>
	public class Properties
	{
		private readonly Catalog cat;
		private readonly Table table;
		internal Properties(Catalog cat, Table table) { this.cat = cat; this.table = table; }

		public Property this[string name]
		{
			get
			{
				if (name != "Jet OLEDB:Link Datasource" || table.Type != "LINK")
					throw new ArgumentException("Item cannot be found in the collection corresponding to the requested name or ordinal.");
				return new Property(cat, table.Name);
			}
		}
	}

	public class Property
	{
		private readonly Catalog cat;
		private readonly string table;
		internal Property(Catalog cat, string table) { this.cat = cat; this.table = table; }

		public object Value
		{
			get { return cat.LinkSource(table); }
			set { cat.SetLinkSource(table, Convert.ToString(value)); }
		}
	}
}
