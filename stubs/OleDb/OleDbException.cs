// Stand-in for System.Data.OleDb's exception: carries the SQLite error message.
using System;
using System.Data.Common;

namespace System.Data.OleDb
{
	public sealed class OleDbException : DbException
	{
		public OleDbException(string message) : base(message) {}
		public OleDbException(string message, Exception inner) : base(message, inner) {}
	}
}
