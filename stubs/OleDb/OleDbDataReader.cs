// Stand-in for System.Data.OleDb's data reader: hands every call on to Mono.Data.Sqlite's reader.
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbDataReader : DbDataReader
	{
		private readonly SqliteDataReader rdr;
		private readonly OleDbConnection closeWith;

		internal OleDbDataReader(SqliteDataReader rdr, OleDbConnection closeWith)
		{
			this.rdr = rdr;
			this.closeWith = closeWith;
		}

		public override void Close()
		{
			rdr.Close();
			if (closeWith != null)
				closeWith.Close();
		}
		public override int Depth { get { return rdr.Depth; } }
		public override int FieldCount { get { return rdr.FieldCount; } }
		public override bool HasRows { get { return rdr.HasRows; } }
		public override bool IsClosed { get { return rdr.IsClosed; } }
		public override int RecordsAffected { get { return rdr.RecordsAffected; } }
		public override object this[int ordinal] { get { return rdr[ordinal]; } }
		public override object this[string name] { get { return rdr[name]; } }
		public override bool GetBoolean(int ordinal) { return rdr.GetBoolean(ordinal); }
		public override byte GetByte(int ordinal) { return rdr.GetByte(ordinal); }
		public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return rdr.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
		public override char GetChar(int ordinal) { return rdr.GetChar(ordinal); }
		public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return rdr.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
		/// <summary>
		/// This gives SQLite's type name here, while OleDbDataReader gives OLE DB names such as
		/// DBTYPE_I4.
		/// </summary>
		public override string GetDataTypeName(int ordinal) { return rdr.GetDataTypeName(ordinal); }
		public override DateTime GetDateTime(int ordinal) { return rdr.GetDateTime(ordinal); }
		public override decimal GetDecimal(int ordinal) { return rdr.GetDecimal(ordinal); }
		public override double GetDouble(int ordinal) { return rdr.GetDouble(ordinal); }
		public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
		public override Type GetFieldType(int ordinal) { return rdr.GetFieldType(ordinal); }
		public override float GetFloat(int ordinal) { return rdr.GetFloat(ordinal); }
		public override Guid GetGuid(int ordinal) { return rdr.GetGuid(ordinal); }
		public override short GetInt16(int ordinal) { return rdr.GetInt16(ordinal); }
		public override int GetInt32(int ordinal) { return rdr.GetInt32(ordinal); }
		public override long GetInt64(int ordinal) { return rdr.GetInt64(ordinal); }
		public override string GetName(int ordinal) { return rdr.GetName(ordinal); }
		public override int GetOrdinal(string name) { return rdr.GetOrdinal(name); }
		public override DataTable GetSchemaTable() { return rdr.GetSchemaTable(); }
		public override string GetString(int ordinal) { return rdr.GetString(ordinal); }
		public override object GetValue(int ordinal) { return rdr.GetValue(ordinal); }
		public override int GetValues(object[] values) { return rdr.GetValues(values); }
		public override bool IsDBNull(int ordinal) { return rdr.IsDBNull(ordinal); }
		public override bool NextResult() { return rdr.NextResult(); }
		public override bool Read() { return rdr.Read(); }
	}
}
