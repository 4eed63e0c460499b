/*
 * The text prompt behind KPrompt.AskInput: the request above a text box that starts with the
 * default. OK leaves the typed text in KPrompt.InputString; Cancel or closing the window leaves "".
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Reuse
{
	public class frmInput : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblRequest;
		private System.Windows.Forms.TextBox txtInput;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		public frmInput()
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
			this.lblRequest = new System.Windows.Forms.Label();
			this.txtInput = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblRequest
			// 
			this.lblRequest.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblRequest.Location = new System.Drawing.Point(16, 16);
			this.lblRequest.Name = "lblRequest";
			this.lblRequest.Size = new System.Drawing.Size(288, 32);
			this.lblRequest.TabIndex = 3;
			// 
			// txtInput
			// 
			this.txtInput.BackColor = System.Drawing.Color.LightCyan;
			this.txtInput.Location = new System.Drawing.Point(16, 56);
			this.txtInput.Name = "txtInput";
			this.txtInput.Size = new System.Drawing.Size(288, 20);
			this.txtInput.TabIndex = 0;
			this.txtInput.Text = "";
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(176, 88);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(64, 32);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(240, 88);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(64, 32);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// frmInput
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(320, 132);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtInput);
			this.Controls.Add(this.lblRequest);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmInput";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Clears KPrompt.InputString, so a cancelled prompt never hands back an earlier answer.
		/// </summary>
		public void SetText(string request, string cap, string defa)
		{
			lblRequest.Text = request;
			// cap becomes the window caption, and request is shown above the box.
			this.Text = cap;
			txtInput.Text = defa;
			KPrompt.InputString = "";
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Enter comes here as well, because btnOK is the AcceptButton. Cancel, Esc and closing
			// the window skip this handler, so they keep the "" that SetText stored.
			KPrompt.InputString = txtInput.Text;
		}
	}
}
