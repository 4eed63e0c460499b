/*
 * Shows the product name, version and copyright of the running program, read through KAssembly
 * from the entry assembly's attributes. It touches neither the database nor the main window, so
 * KEntry can show it after a start-up failure.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Reuse;

namespace MiroVan
{
	public class frmAbout : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblProduct;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblCopyright;
		private System.Windows.Forms.Button btnOK;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent must run first, since it creates the labels whose text the next
		/// lines set.
		/// </summary>
		public frmAbout()
		{
			InitializeComponent();

			lblProduct.Text = KAssembly.GetProduct();
			lblVersion.Text = "Version " + KAssembly.GetVersion();
			lblCopyright.Text = KAssembly.GetCopyright();
		}

		protected override void Dispose( bool disposing )
		{
			// The null check covers the case where nothing has assigned components. base.Dispose
			// runs whether or not disposing is true.
			if( disposing )
				if( components != null )
					components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// btnOK is both AcceptButton and CancelButton and carries DialogResult.OK, so Enter,
		/// Escape and a click each close a ShowDialog call with OK.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblProduct = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.lblCopyright = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblProduct
			// 
			this.lblProduct.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.lblProduct.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblProduct.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblProduct.Location = new System.Drawing.Point(16, 16);
			this.lblProduct.Name = "lblProduct";
			this.lblProduct.Size = new System.Drawing.Size(256, 32);
			this.lblProduct.TabIndex = 1;
			this.lblProduct.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblVersion
			// 
			this.lblVersion.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblVersion.Location = new System.Drawing.Point(16, 56);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(256, 16);
			this.lblVersion.TabIndex = 2;
			this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblCopyright
			// 
			this.lblCopyright.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblCopyright.Location = new System.Drawing.Point(16, 80);
			this.lblCopyright.Name = "lblCopyright";
			this.lblCopyright.Size = new System.Drawing.Size(256, 16);
			this.lblCopyright.TabIndex = 3;
			this.lblCopyright.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(112, 112);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(64, 32);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			// 
			// frmAbout
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(288, 156);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblCopyright);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblProduct);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAbout";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "About";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
