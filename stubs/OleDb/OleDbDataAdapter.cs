// Stand-in for System.Data.OleDb's data adapter: DbDataAdapter's Fill and Update over the stand-in commands.
using System;
using System.Data;
using System.Data.Common;

namespace System.Data.OleDb
{
	/// <summary>
	/// This stub has no public RowUpdating or RowUpdated events, which OleDbDataAdapter offers.
	/// </summary>
	public sealed class OleDbDataAdapter : DbDataAdapter
	{
		/// <summary>Lets OleDbCommandBuilder supply the commands the adapter lacks.</summary>
		internal event EventHandler<RowUpdatingEventArgs> RowUpdatingForBuilder;

		public OleDbDataAdapter() {}
		public OleDbDataAdapter(OleDbCommand selectCommand) { SelectCommand = selectCommand; }
		public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
		{
			SelectCommand = new OleDbCommand(selectCommandText, selectConnection);
		}
		public OleDbDataAdapter(string selectCommandText, string selectConnectionString)
			: this(selectCommandText, new OleDbConnection(selectConnectionString)) {}

		public new OleDbCommand SelectCommand
		{
			get { return (OleDbCommand)base.SelectCommand; }
			set { base.SelectCommand = value; }
		}
		public new OleDbCommand InsertCommand
		{
			get { return (OleDbCommand)base.InsertCommand; }
			set { base.InsertCommand = value; }
		}
		public new OleDbCommand UpdateCommand
		{
			get { return (OleDbCommand)base.UpdateCommand; }
			set { base.UpdateCommand = value; }
		}
		public new OleDbCommand DeleteCommand
		{
			get { return (OleDbCommand)base.DeleteCommand; }
			set { base.DeleteCommand = value; }
		}

		protected override void OnRowUpdating(RowUpdatingEventArgs value)
		{
			if (RowUpdatingForBuilder != null)
				RowUpdatingForBuilder(this, value);
			base.OnRowUpdating(value);
		}
	}
}
