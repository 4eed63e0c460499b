// Stand-in for System.Data.OleDb's parameter, parameter collection and OleDbType (values bound by position).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace System.Data.OleDb
{
	public enum OleDbType
	{
		Empty = 0, SmallInt = 2, Integer = 3, Single = 4, Double = 5, Currency = 6, Date = 7,
		Boolean = 11, Variant = 12, BigInt = 20, DBDate = 133, VarChar = 200, LongVarChar = 201,
		VarWChar = 202, LongVarWChar = 203, WChar = 130
	}

	public sealed class OleDbParameter : DbParameter
	{
		private string name = "";
		private string sourceColumn = "";

		public OleDbParameter() { Direction = ParameterDirection.Input; SourceVersion = DataRowVersion.Current; IsNullable = true; }
		public OleDbParameter(string name, object value) : this() { ParameterName = name; Value = value; }
		public OleDbParameter(string name, OleDbType dataType) : this() { ParameterName = name; OleDbType = dataType; }
		public OleDbParameter(string name, OleDbType dataType, int size) : this(name, dataType) { Size = size; }
		public OleDbParameter(string name, OleDbType dataType, int size, string srcColumn) : this(name, dataType, size) { SourceColumn = srcColumn; }
		public OleDbParameter(string parameterName, OleDbType dbType, int size, ParameterDirection direction, bool isNullable,
			byte precision, byte scale, string srcColumn, DataRowVersion srcVersion, object value) : this(parameterName, dbType, size, srcColumn)
		{
			Direction = direction;
			IsNullable = isNullable;
			Precision = precision;
			Scale = scale;
			SourceVersion = srcVersion;
			Value = value;
		}

		/// <summary>
		/// OleDbType and DbType are separate values in this stub. In System.Data.OleDb, setting
		/// either one also sets the other to the matching type.
		/// </summary>
		public OleDbType OleDbType { get; set; }
		public override DbType DbType { get; set; }
		public override ParameterDirection Direction { get; set; }
		public override bool IsNullable { get; set; }
		public override string ParameterName { get { return name; } set { name = value ?? ""; } }
		public override int Size { get; set; }
		public override string SourceColumn { get { return sourceColumn; } set { sourceColumn = value ?? ""; } }
		public override bool SourceColumnNullMapping { get; set; }
		public override DataRowVersion SourceVersion { get; set; }
		public override object Value { get; set; }
		public new byte Precision { get; set; }
		public new byte Scale { get; set; }
		/// <summary>
		/// This stub always resets DbType to DbType.String. System.Data.OleDb instead goes back to
		/// inferring the type from Value.
		/// </summary>
		public override void ResetDbType() { DbType = DbType.String; }
	}

	public sealed class OleDbParameterCollection : DbParameterCollection
	{
		private readonly List<OleDbParameter> items = new List<OleDbParameter>();

		/// <summary>
		/// This stub adds a null or a parameter that is already in a collection, where
		/// System.Data.OleDb throws.
		/// </summary>
		public OleDbParameter Add(OleDbParameter value) { items.Add(value); return value; }
		public override int Add(object value) { items.Add((OleDbParameter)value); return items.Count - 1; }
		public OleDbParameter AddWithValue(string parameterName, object value) { return Add(new OleDbParameter(parameterName, value)); }
		public override void AddRange(Array values) { foreach (object v in values) Add(v); }
		public override void Clear() { items.Clear(); }
		public override bool Contains(object value) { return items.Contains(value as OleDbParameter); }
		public override bool Contains(string value) { return IndexOf(value) >= 0; }
		public override void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
		public override int Count { get { return items.Count; } }
		public override IEnumerator GetEnumerator() { return items.GetEnumerator(); }
		public override int IndexOf(object value) { return items.IndexOf(value as OleDbParameter); }
		public override int IndexOf(string parameterName) { return items.FindIndex(p => p.ParameterName == parameterName); }
		public override void Insert(int index, object value) { items.Insert(index, (OleDbParameter)value); }
		public override bool IsFixedSize { get { return false; } }
		public override bool IsReadOnly { get { return false; } }
		public override bool IsSynchronized { get { return false; } }
		public override void Remove(object value) { items.Remove(value as OleDbParameter); }
		public override void RemoveAt(int index) { items.RemoveAt(index); }
		public override void RemoveAt(string parameterName) { items.RemoveAt(IndexOf(parameterName)); }
		public override object SyncRoot { get { return items; } }
		public new OleDbParameter this[int index] { get { return items[index]; } set { items[index] = value; } }
		public new OleDbParameter this[string parameterName] { get { return items[IndexOf(parameterName)]; } set { items[IndexOf(parameterName)] = value; } }
		protected override DbParameter GetParameter(int index) { return items[index]; }
		protected override DbParameter GetParameter(string parameterName) { return this[parameterName]; }
		protected override void SetParameter(int index, DbParameter value) { items[index] = (OleDbParameter)value; }
		protected override void SetParameter(string parameterName, DbParameter value) { items[IndexOf(parameterName)] = (OleDbParameter)value; }
	}
}
