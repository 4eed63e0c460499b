/*
 * The free text box behind KPrompt.InformEx: a heading with the title and the message in a
 * read-only, scrollable text box, closed with OK. The window caption is set by the caller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Reuse
{
	public class frmInfo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.TextBox txtInfo;
		private System.Windows.Forms.Button btnOK;
		private System.ComponentModel.Container components = null;

		public frmInfo()
		{
			InitializeComponent();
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
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(16, 16);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(352, 32);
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
			this.txtInfo.Size = new System.Drawing.Size(352, 136);
			this.txtInfo.TabIndex = 1;
			this.txtInfo.Text = "";
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(160, 200);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(64, 32);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			// 
			// frmInfo
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(384, 244);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtInfo);
			this.Controls.Add(this.lblTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmInfo";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Messages arrive with "\n" line ends; the text box breaks lines only on "\r\n".
		/// </summary>
		public void Info(string title, string info)
		{
			lblTitle.Text = title;
			// Folding "\r\n" to "\n" first keeps text that already has "\r\n" from turning into
			// "\r\r\n". Prefixing "" turns a null info into an empty box instead of an exception.
			// Example: "a\r\nb\nc" becomes "a\nb\nc" and then "a\r\nb\r\nc".
			txtInfo.Text = ("" + info).Replace("\r\n", "\n").Replace("\n", "\r\n");
		}
	}
}
