/*
 * The message box with custom buttons behind KPrompt.InfoAct: a heading, the message and up to
 * three buttons whose texts the caller gives. The buttons close the dialog with Yes, No and Cancel,
 * which InfoAct turns into 1, 2 and 3; a button given an empty text is hidden.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Reuse
{
	public class frmInfoAct : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.TextBox txtInfo;
		/// <summary>
		/// btn1 is also the AcceptButton, so Enter picks it. btn3 is the CancelButton, so Esc picks
		/// it, and closing the window also ends the dialog with Cancel.
		/// </summary>
		private System.Windows.Forms.Button btn1;
		private System.Windows.Forms.Button btn2;
		private System.Windows.Forms.Button btn3;
		private System.ComponentModel.Container components = null;

		public frmInfoAct()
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
			this.btn1 = new System.Windows.Forms.Button();
			this.btn2 = new System.Windows.Forms.Button();
			this.btn3 = new System.Windows.Forms.Button();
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
			this.txtInfo.Size = new System.Drawing.Size(352, 104);
			this.txtInfo.TabIndex = 4;
			this.txtInfo.Text = "";
			// 
			// btn1
			// 
			this.btn1.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.btn1.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.btn1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btn1.Location = new System.Drawing.Point(16, 168);
			this.btn1.Name = "btn1";
			this.btn1.Size = new System.Drawing.Size(112, 32);
			this.btn1.TabIndex = 1;
			// 
			// btn2
			// 
			this.btn2.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.btn2.DialogResult = System.Windows.Forms.DialogResult.No;
			this.btn2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btn2.Location = new System.Drawing.Point(136, 168);
			this.btn2.Name = "btn2";
			this.btn2.Size = new System.Drawing.Size(112, 32);
			this.btn2.TabIndex = 2;
			// 
			// btn3
			// 
			this.btn3.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.btn3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btn3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btn3.Location = new System.Drawing.Point(256, 168);
			this.btn3.Name = "btn3";
			this.btn3.Size = new System.Drawing.Size(112, 32);
			this.btn3.TabIndex = 3;
			// 
			// frmInfoAct
			// 
			this.AcceptButton = this.btn1;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btn3;
			this.ClientSize = new System.Drawing.Size(384, 212);
			this.Controls.Add(this.btn3);
			this.Controls.Add(this.btn2);
			this.Controls.Add(this.btn1);
			this.Controls.Add(this.txtInfo);
			this.Controls.Add(this.lblTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmInfoAct";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);

		}
		#endregion

		public void Info(string title, string info)
		{
			lblTitle.Text = title;
			// This does the same line-end folding as frmInfo.Info, so mixed "\n" and "\r\n" input
			// shows one line per break. A null info shows as an empty box.
			txtInfo.Text = ("" + info).Replace("\r\n", "\n").Replace("\n", "\r\n");
		}

		/// <summary>
		/// Texts of the three buttons; an empty text hides that button.
		/// </summary>
		public void Buttons(string b1, string b2, string b3)
		{
			btn1.Text = b1;
			btn2.Text = b2;
			btn3.Text = b3;
			// The test is against "" only, so a null text leaves its button visible with no
			// caption. A button keeps its Yes, No or Cancel result whatever text it is given.
			btn1.Visible = (b1 != "");
			btn2.Visible = (b2 != "");
			btn3.Visible = (b3 != "");
		}
	}
}
