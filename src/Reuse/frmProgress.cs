/*
 * The progress dialog of a batch job (KInterface.Prog). The worker thread posts each line through
 * Invoke(m_DelegateAddString, text) and reads Cancelled() directly; ThreadFinished marks a run that
 * went through its whole range. Cancel only raises the flag: the form stays open, and cannot be
 * closed, until the owner calls Done when the worker has ended; then the button closes it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Reuse
{
	public delegate void DelegateAddString(string text);
	public delegate void DelegateThreadFinished();

	public class frmProgress : System.Windows.Forms.Form
	{
		public DelegateAddString m_DelegateAddString;
		public DelegateThreadFinished m_DelegateThreadFinished;
		/// <summary>
		/// The list keeps at most this many lines; the oldest go first.
		/// </summary>
		private int maxLines;
		private volatile bool cancelled = false;
		private bool done = false;
		private System.Windows.Forms.ListBox lstLog;
		private System.Windows.Forms.Button btnCancel;

		public frmProgress(string title, int maxLines)
		{
			InitializeComponent();
			this.Text = title;
			this.maxLines = maxLines;
			m_DelegateAddString = new DelegateAddString(AddString);
			m_DelegateThreadFinished = new DelegateThreadFinished(ThreadFinished);
		}

		private void InitializeComponent()
		{
			this.lstLog = new System.Windows.Forms.ListBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstLog
			// 
			this.lstLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lstLog.HorizontalScrollbar = true;
			this.lstLog.Location = new System.Drawing.Point(8, 8);
			this.lstLog.Name = "lstLog";
			this.lstLog.Size = new System.Drawing.Size(560, 264);
			this.lstLog.TabIndex = 0;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(488, 280);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// frmProgress
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(576, 312);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.lstLog);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MinimizeBox = false;
			this.Name = "frmProgress";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmProgress_Closing);
			this.ResumeLayout(false);
		}

		public bool Cancelled()
		{
			return cancelled;
		}

		private void AddString(string text)
		{
			if (text == "") return;
			lstLog.Items.Add(text);
			while (lstLog.Items.Count > maxLines)
				lstLog.Items.RemoveAt(0);
			lstLog.TopIndex = lstLog.Items.Count - 1;
			lstLog.Update();
		}

		private void ThreadFinished()
		{
			btnCancel.Text = "Close";
		}

		/// <summary>
		/// Called by the owner when the worker has ended: the dialog may be closed now.
		/// </summary>
		public void Done()
		{
			done = true;
			btnCancel.Text = "Close";
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			if (done) Close();
			else cancelled = true;
		}

		private void frmProgress_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (done) return;
			cancelled = true;
			e.Cancel = true;
		}
	}
}
