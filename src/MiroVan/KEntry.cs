/*
 * Runs the program: shows the login dialog and, only if frmUser.Success is set, creates the
 * browser window, stores it in KBFMisc.AppWindow and runs the message loop on it. A startup
 * exception shows a critical-error message and then the about dialog. Exceptions raised on the UI
 * thread later go to a handler that only shows the message.
 */
using System;
using System.Data.OleDb;

namespace MiroVan{
	public sealed class KEntry{
		public KEntry(){}
		/// <summary>
		/// bManage is passed to frmUser.Manage; Main passes false for the ordinary login.
		/// </summary>
		public static void ShowLogin(bool bManage){
			frmUser fUsr = new frmUser();
			fUsr.Manage(bManage);
			fUsr.ShowDialog();
		}

		[STAThread]
		public static void Main(string[] args) {
            try{
				ShowLogin(false);
                if (frmUser.Success){
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
					frmBrowser fBrw = new frmBrowser();
                    // Must be set before Run, because KBFMisc's delegates reach the window through
                    // it.
                    KBFMisc.AppWindow = fBrw;
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    System.Windows.Forms.Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
                    System.Windows.Forms.Application.Run(fBrw);
				}
			}catch(Exception e){
                Reuse.KPrompt.Oops(e.Message, "Critical Error");
				frmAbout fAbt = new frmAbout();
				fAbt.ShowDialog();
			}
            System.Windows.Forms.Application.Exit();
		}

        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs ex)
        {
            Reuse.KPrompt.Oops(ex.Exception.Message, "Thread Exception");
        }

    }
}
