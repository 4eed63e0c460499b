/*
 * The list selection behind KPrompt.InfoSel: a heading, the message and a list whose first data
 * row is the header; rows made of tab-separated text fill one column per field. OK (or a double
 * click) leaves the chosen row's index, counted from the first row under the header, in
 * KPrompt.SelectedIdx; Cancel, closing the window or OK with no row chosen leave -1 there.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Reuse
{
	public class frmInfoSel : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.TextBox txtInfo;
		private System.Windows.Forms.ListView lvData;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		public frmInfoSel()
		{
			InitializeComponent();
			// KPrompt.SelectedIdx is static and shared by every dialog. Resetting it here means a
			// window closed without OK never hands back an index stored by an earlier selection.
			KPrompt.SelectedIdx = -1;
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
			this.txtInfo = new System.Windows.Forms.TextBox();
			this.lvData = new System.Windows.Forms.ListView();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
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
			this.lblTitle.TabIndex = 0;
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtInfo
			// 
			this.txtInfo.BackColor = System.Drawing.Color.LightCyan;
			this.txtInfo.Location = new System.Drawing.Point(16, 56);
			this.txtInfo.Multiline = true;
			this.txtInfo.Name = "txtInfo";
			this.txtInfo.ReadOnly = true;
			this.txtInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtInfo.Size = new System.Drawing.Size(448, 48);
			this.txtInfo.TabIndex = 4;
			this.txtInfo.Text = "";
			// 
			// lvData
			// 
			this.lvData.BackColor = System.Drawing.Color.LightCyan;
			this.lvData.FullRowSelect = true;
			this.lvData.GridLines = true;
			this.lvData.HideSelection = false;
			this.lvData.Location = new System.Drawing.Point(16, 112);
			this.lvData.MultiSelect = false;
			this.lvData.Name = "lvData";
			this.lvData.Size = new System.Drawing.Size(448, 200);
			this.lvData.TabIndex = 1;
			this.lvData.View = System.Windows.Forms.View.Details;
			this.lvData.DoubleClick += new System.EventHandler(this.btnOK_Click);
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(336, 320);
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
			this.btnCancel.Location = new System.Drawing.Point(400, 320);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(64, 32);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// frmInfoSel
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(480, 364);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lvData);
			this.Controls.Add(this.txtInfo);
			this.Controls.Add(this.lblTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmInfoSel";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);

		}
		#endregion

		public void Info(string title, string info)
		{
			lblTitle.Text = title;
			txtInfo.Text = ("" + info).Replace("\r\n", "\n").Replace("\n", "\r\n");
		}

		/// <summary>
		/// data[0] gives the column headers, the other entries the rows, each split on tabs.
		/// </summary>
		public void ListData(ArrayList data)
		{
			lvData.Columns.Clear();
			lvData.Items.Clear();
			for (int i = 0; i < data.Count; i++)
			{
				// Trimming the trailing line ends keeps them out of the last field. A row with
				// fewer fields than the header leaves its later columns blank.
				string[] flds = data[i].ToString().TrimEnd('\r', '\n').Split('\t');
				if (i == 0)
					foreach (string f in flds)
						lvData.Columns.Add(f, 100, HorizontalAlignment.Left);
				else
					lvData.Items.Add(new ListViewItem(flds));
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Row 0 of data became the headers, so indices count from data[1]. Choosing the first
			// visible row stores 0, which stands for data[1]. With nothing chosen, -1 is stored.
			KPrompt.SelectedIdx = (lvData.SelectedIndices.Count > 0) ? lvData.SelectedIndices[0] : -1;
			// btnOK has no DialogResult of its own, so setting it here is what closes the dialog.
			// A double click on the list runs this handler too.
			this.DialogResult = DialogResult.OK;
		}
	}
}
