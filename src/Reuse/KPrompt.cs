/*
 * Shows modal prompts and messages through static members, so callers never need an instance. The
 * prompts are yes/no, yes/no/cancel, custom buttons, list selection and free-text input. The
 * shared silent flag changes what Inform, InformEx and Oops do: instead of showing a dialog, they
 * append "caption: text" lines to a buffer. Silent and Talk each return that buffer and clear it,
 * so messages gathered in one mode are handed back when the mode changes. KPrompt never writes
 * InputString or SelectedIdx itself. AskInput and InfoSel return whatever those static fields hold
 * after their dialog closes, and the values persist between calls.
 */
#region usings

using System.Windows.Forms;

#endregion

namespace Reuse
{
    #region usings

    using System.Collections;
    using System.Windows.Forms;

    #endregion

    ///<summary>KPrompt - prompt to user end for confirm, choice.
    /// input, selection etc. </summary>
    public sealed class KPrompt
    {
        /// <summary>
        /// dialog result of the last <see cref="AskInput"/>
        /// </summary>
        public static System.Windows.Forms.DialogResult InputDialogResult=System.Windows.Forms.DialogResult.None;

        /// <summary>
        /// Returns input request as string
        /// </summary>
        public static string InputString;

        /// <summary>
        /// Selected index from a list view
        /// </summary>
        public static int SelectedIdx=0;

        /// <summary>
        /// Application name for captions
        /// </summary>
        private static string strApp = "PriterioForm";

        /// <summary>
        /// Silent output - none for producing messages for windows end
        /// </summary>
        static bool silent = false;

        /// <summary>
        /// Silent mode entire output
        /// </summary>
        static string allMsg;

        public KPrompt()
        {
        }

        /// <summary>
        /// Silent mode - output information
        /// </summary>
        public static string Silent()
        {
            // The buffer is read and cleared before the mode switches. Before any Silent or Talk
            // call, allMsg has never been assigned, so the first call returns null.
            string msg = allMsg;
            allMsg = "";
            silent = true;
            return msg;
        }

        /// <summary>
        /// talk to user
        /// Change mode from  <see cref="Silent"/>
        /// 
        /// </summary>
        public static string Talk()
        {
            // Does the same hand-off as Silent but turns silent mode off. Calling Silent and later
            // Talk returns exactly the messages buffered between the two calls.
            string msg = allMsg;
            allMsg = "";
            silent = false;
            return msg;
        }


        /// <summary>
        /// A yes/no questions
        /// </summary>
        /// <param name="ques">Question to ask</param>
        /// <param name="cap">Caption</param>
        /// <returns>true if user agreed</returns>
        /// 

        public static bool AskYN(string ques, string cap)
        {

            // Button1 (Yes) is the default, so pressing Enter agrees. Any result other than Yes
            // gives false.
            return MessageBox.Show(ques, cap,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button1) == DialogResult.Yes;


        }


        /// <summary>
        /// A yes/no/cancel questions
        /// </summary>
        /// <param name="ques">Question to ask</param>
        /// <param name="cap">Caption</param>
        /// <returns>1 if user agreed; 2 for disagree; 3 cancelled</returns>
        /// 

        public static int AskYNC(string ques, string cap)
        {

            // Starts at 3, so any result that falls outside the switch is still reported as a
            // cancel. Button3 makes Cancel the default button.
            int ryn = 3;    //cancelled
            switch (MessageBox.Show(ques, cap,
                      MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question,
                      MessageBoxDefaultButton.Button3))
            {
                case DialogResult.Yes: ryn = 1; break;
                case DialogResult.No: ryn = 2; break;
                case DialogResult.Cancel: ryn = 3; break;
            }
            return ryn;
        }


        /// <summary>
        /// Show a mssage with customince button text: if only 1 needed,
        /// set other text to ""
        /// </summary>
        /// <param name="info">message or question</param>
        /// <param name="title">caption to dialog</param>
        /// <param name="btext1">1 if user agreed</param>
        /// <param name="btext2">2 for disagree</param>
        /// <param name="btext3">3 for cancelled</param>
        /// <returns></returns>
        public static int InfoAct(string info, string title,
            string btext1, string btext2, string btext3)
        {
            // Any dialog result other than Yes, No or Cancel, for example OK or Abort, is reported
            // as 3, the same as a cancel.
            int ryn = 3; //cancelled
            // A new form is built on every call. Its window caption is always strApp, while title
            // and info go into the form body through Info.
            frmInfoAct frm = new frmInfoAct();
            frm.Text = strApp;
            frm.Info(title, info);
            frm.Buttons(btext1, btext2, btext3);
            switch (frm.ShowDialog())
            {
                case DialogResult.Yes: ryn = 1; break;
                case DialogResult.No: ryn = 2; break;
                case DialogResult.Cancel: ryn = 3; break;
            }
            frm.Dispose();
            return ryn;
        }

        /// <summary>
        /// Info list and select
        /// </summary>
        /// <param name="info">message</param>
        /// <param name="title">title</param>
        /// <param name="data">list data, first row header</param>
        /// <returns></returns>
        public static int InfoSel(string info, string title, ArrayList data)
        {
            frmInfoSel frm = new frmInfoSel();
            frm.Text = strApp;
            frm.Info(title, info);
            frm.ListData(data);
            frm.ShowDialog();
            frm.Dispose();
            // The dialog result is not consulted. The index comes only from the static
            // SelectedIdx, which this class never resets, so it can keep a value from an earlier
            // call.
            return SelectedIdx;
        }

        /// <summary>
        /// Inform the user using free text box frmInfo 
        /// if silent mode defined appends message to silent message. silent returned/displayed with Talk()
        /// </summary>
        /// <param name="info">message</param>
        /// <param name="title">title</param>
        public static void InformEx(string info, string title)
        {
            // When silent, the message is buffered as "title: info" plus a newline. It is returned
            // later by Silent or Talk.
            if (!silent)
            {
                frmInfo frm = new frmInfo();
                frm.Text = strApp;
                frm.Info(title, info);
                frm.ShowDialog();
                frm.Dispose();
            }
            else
                allMsg = allMsg + title + ": " + info + "\n";
        }


        /// <summary>
        /// Inform the user standard message box
        /// </summary>
        /// <param name="info">message</param>
        /// <param name="cap">caption</param>
        public static void Inform(string info, string cap)
        {

            // Shown with a warning icon and an OK button. In silent mode the same "caption: text"
            // line format as InformEx is buffered.
            if (!silent)
                MessageBox.Show(info, cap,
                   MessageBoxButtons.OK, MessageBoxIcon.Warning,
                   MessageBoxDefaultButton.Button1);
            else
                allMsg = allMsg + cap + ": " + info + "\n";

        }




        /// <summary>
        /// Show an error message, or append it to the silent message
        /// </summary>
        /// <param name="err">Error message</param>
        /// <param name="cap">Caption</param>

        public static void Oops(string err, string cap)
        {
            // Same as Inform but with an error icon. In silent mode the error goes into the same
            // shared buffer, so errors and information come back mixed, in call order.
            if (!silent)
                MessageBox.Show(err, cap,
                   MessageBoxButtons.OK, MessageBoxIcon.Error,
                   MessageBoxDefaultButton.Button1);
            else
                allMsg = allMsg + cap + ": " + err + "\n";
        }

        /// <summary>
        /// Show modal dialog prompting text or queestion and return text entered/selected
        /// </summary>
        /// <param name="request">request or message to user</param>
        /// <param name="cap">Caption</param>
        /// <param name="defa">default</param>
        /// <returns></returns>
        public static string AskInput(string request, string cap, string defa)
        {
            // The dialog result is kept in InputDialogResult so callers can check how the dialog
            // closed. The returned InputString is handed back whatever that result was.
            frmInput frm = new frmInput();
            frm.SetText(request, cap, defa);
            InputDialogResult = frm.ShowDialog();
            frm.Dispose();
            return InputString;


        }


    }
}
