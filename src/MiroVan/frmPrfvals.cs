/*
 * Works on the list of values of one field, KBFMisc.PrfFID, kept in table KFieldVals. In select
 * mode (the default) it lists the values; OK puts the chosen ones on the clipboard as text, joined
 * with the profile-alternatives separator, and returns OK, for frmConfigure to paste. With
 * IsSelectMode false it shows the rows in a grid for editing, and OK saves them.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using Reuse;

namespace MiroVan
{
	public class frmPrfvals : System.Windows.Forms.Form
	{
		/// <summary>
		/// Defaults to true, so a caller that never sets IsSelectMode gets the picking list. Load
		/// reads it only once, so changing it after the form is shown does not swap the controls.
		/// </summary>
		private bool isSelectMode = true;
		/// <summary>
		/// Holds the select command built in Load. UpdateData later takes its connection to write
		/// the grid's changes.
		/// </summary>
		private OleDbDataAdapter dadVals = new OleDbDataAdapter();
		private DataSet dsVals = new DataSet();

		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.ListBox lstVals;
		private System.Windows.Forms.DataGrid dgVals;
		private System.Windows.Forms.DataGridTableStyle tsVals;
		private System.Windows.Forms.DataGridTextBoxColumn csValGroup;
		private System.Windows.Forms.DataGridTextBoxColumn csValSeq;
		private System.Windows.Forms.DataGridTextBoxColumn csFValue;
		private System.Windows.Forms.DataGridTextBoxColumn csFValDesc;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		public frmPrfvals()
		{
			InitializeComponent();
		}

		/// <summary>
		/// True picks values, false edits the list. Set before ShowDialog.
		/// </summary>
		public bool IsSelectMode
		{
			get { return isSelectMode; }
			set { isSelectMode = value; }
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if( components != null )
					components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.lstVals = new System.Windows.Forms.ListBox();
			this.dgVals = new System.Windows.Forms.DataGrid();
			this.tsVals = new System.Windows.Forms.DataGridTableStyle();
			this.csValGroup = new System.Windows.Forms.DataGridTextBoxColumn();
			this.csValSeq = new System.Windows.Forms.DataGridTextBoxColumn();
			this.csFValue = new System.Windows.Forms.DataGridTextBoxColumn();
			this.csFValDesc = new System.Windows.Forms.DataGridTextBoxColumn();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dgVals)).BeginInit();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(16, 16);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(448, 32);
			this.lblTitle.TabIndex = 4;
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lstVals
			// 
			this.lstVals.BackColor = System.Drawing.Color.LightCyan;
			this.lstVals.Location = new System.Drawing.Point(16, 56);
			this.lstVals.Name = "lstVals";
			this.lstVals.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstVals.Size = new System.Drawing.Size(448, 264);
			this.lstVals.TabIndex = 0;
			this.lstVals.DoubleClick += new System.EventHandler(this.btnOK_Click);
			// 
			// dgVals
			// 
			this.dgVals.AlternatingBackColor = System.Drawing.Color.LemonChiffon;
			this.dgVals.BackColor = System.Drawing.Color.LightCyan;
			this.dgVals.CaptionVisible = false;
			this.dgVals.DataMember = "";
			this.dgVals.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgVals.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgVals.Location = new System.Drawing.Point(16, 56);
			this.dgVals.Name = "dgVals";
			this.dgVals.Size = new System.Drawing.Size(448, 264);
			this.dgVals.TabIndex = 1;
			this.dgVals.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																						   this.tsVals});
			// 
			// tsVals
			// 
			this.tsVals.AlternatingBackColor = System.Drawing.Color.LemonChiffon;
			this.tsVals.BackColor = System.Drawing.Color.LightCyan;
			this.tsVals.DataGrid = this.dgVals;
			this.tsVals.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																								 this.csValGroup,
																								 this.csValSeq,
																								 this.csFValue,
																								 this.csFValDesc});
			this.tsVals.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tsVals.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.tsVals.MappingName = "KFieldVals";
			// 
			// csValGroup
			// 
			this.csValGroup.Format = "";
			this.csValGroup.FormatInfo = null;
			this.csValGroup.HeaderText = "Group";
			this.csValGroup.MappingName = "ValGroup";
			this.csValGroup.Width = 75;
			// 
			// csValSeq
			// 
			this.csValSeq.Format = "";
			this.csValSeq.FormatInfo = null;
			this.csValSeq.HeaderText = "Seq";
			this.csValSeq.MappingName = "ValSeq";
			this.csValSeq.Width = 40;
			// 
			// csFValue
			// 
			this.csFValue.Format = "";
			this.csFValue.FormatInfo = null;
			this.csFValue.HeaderText = "Value";
			this.csFValue.MappingName = "FValue";
			this.csFValue.Width = 150;
			// 
			// csFValDesc
			// 
			this.csFValDesc.Format = "";
			this.csFValDesc.FormatInfo = null;
			this.csFValDesc.HeaderText = "Description";
			this.csFValDesc.MappingName = "FValDesc";
			this.csFValDesc.Width = 150;
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(336, 328);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(64, 32);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(400, 328);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(64, 32);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// frmPrfvals
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(480, 372);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.dgVals);
			this.Controls.Add(this.lstVals);
			this.Controls.Add(this.lblTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPrfvals";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "List of Values";
			this.Load += new System.EventHandler(this.frmPrfvals_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgVals)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Loads the field's rows. New grid rows get the field's FID and the defaults of the
		/// not-null columns, so only the value has to be typed.
		/// </summary>
		private void frmPrfvals_Load(object sender, System.EventArgs e)
		{
			lblTitle.Text = "Values of " + KBFMisc.PrfFID;
			// The list and the grid have the same location and size, so only the one for the
			// current mode is shown.
			lstVals.Visible = isSelectMode;
			dgVals.Visible = !isSelectMode;
			if (!isSelectMode)
				btnOK.Text = "&Save";
			try
			{
				// The OLE DB "?" placeholder is matched by position, so the parameter name given
				// below does not affect the query.
				dadVals.SelectCommand = new OleDbCommand("SELECT * FROM KFieldVals WHERE FID=? ORDER BY ValGroup, ValSeq, FValue", KBFConn.Conn);
				dadVals.SelectCommand.Parameters.AddWithValue("FID", KBFMisc.PrfFID);
				dadVals.Fill(dsVals, "KFieldVals");
				DataTable tbl = dsVals.Tables["KFieldVals"];
				tbl.Columns["FID"].DefaultValue = KBFMisc.PrfFID;
				tbl.Columns["ValGroup"].DefaultValue = "";
				tbl.Columns["ValSeq"].DefaultValue = 0;
				tbl.Columns["IsFactory"].DefaultValue = false;
				if (isSelectMode)
				{
					// Binding to the table makes each list item a DataRowView, which btnOK_Click
					// relies on when it reads FValue.
					lstVals.DataSource = tbl;
					lstVals.DisplayMember = "FValue";
				}
				else
					dgVals.SetDataBinding(dsVals, "KFieldVals");
			}
			catch (System.Exception ex)
			{ KPrompt.Oops(ex.Message, "List of Values"); }
		}

		/// <summary>
		/// Select mode: the chosen values, e.g. "Red~Blue", go to the clipboard; with none chosen
		/// the dialog closes as cancelled. Update mode: a failed save keeps the dialog open.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// The list's double-click also runs this handler, so in select mode a double-click
			// picks the selected values at once.
			if (isSelectMode)
			{
				string s = "";
				foreach (DataRowView drv in lstVals.SelectedItems)
					s += ((s == "") ? "" : KString.PrfMVSep.ToString()) + drv["FValue"].ToString();
				if (s == "")
				{
					this.DialogResult = DialogResult.Cancel;
					return;
				}
				// Passing true keeps the text on the clipboard after the application exits.
				Clipboard.SetDataObject(s, true);
			}
			else
				try
				{
					// Commits the grid row still being edited into the DataTable. Without this,
					// the last cell typed would not be saved.
					this.BindingContext[dsVals, "KFieldVals"].EndCurrentEdit();
					// dsVals holds only the KFieldVals table, so index 0 is that table.
					// LastChanged is not stamped, and the whole DataSet is accepted after the
					// write.
					KData.UpdateData(dadVals, dsVals, false, 0, false);
				}
				catch (System.Exception ex)
				{
					KPrompt.Oops(ex.Message, "Saving Record");
					return;
				}
			this.DialogResult = DialogResult.OK;
		}
	}
}
