/*
 * Shows and edits the one site row that the main window returns from SiteRow(), spread over three
 * tabs of Yes/No/Unknown radio groups plus a category list, ranking and backlink text boxes and a
 * short description. The constructor builds the controls and then runs ShowData, which copies the
 * row into them. OK runs ReadData to write the controls back, with flag columns sent through the
 * main window's SiteInput and numeric and text columns assigned straight into the row. Cancel,
 * Undo and any close that skips the buttons all call the main window's btnUndo_Click, so leaving
 * without OK undoes the changes. The btnClosing flag makes sure OK and Cancel close the form
 * without running that undo a second time.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using HtmlAgilityPack;
using Reuse;
using SHDocVw;
using mshtml;

namespace MiroVan {
// #########################################
/// <summary> Manual Form for Site Details </summary>
public class frmSite : System.Windows.Forms.Form {

#region Windows Local Data
    /// <summary>
    /// Help provider whose file comes from KBFConn in the constructor and whose topic keyword and
    /// navigator are set on the form in InitializeComponent.
    /// </summary>
    private System.Windows.Forms.HelpProvider Helper;
    /// <summary>
    /// Each gbIs* group box holds exactly three radio buttons (Y, N, U). Because they share one
    /// container, checking one clears the other two, and ShowData relies on that.
    /// </summary>
    private System.Windows.Forms.GroupBox gbIsReciSub;
    private System.Windows.Forms.RadioButton rbIsReciSubU;
    private System.Windows.Forms.RadioButton rbIsReciSubN;
    private System.Windows.Forms.RadioButton rbIsReciSubY;
    private System.Windows.Forms.GroupBox gbIsFreeSub;
    private System.Windows.Forms.RadioButton rbIsFreeSubU;
    private System.Windows.Forms.RadioButton rbIsFreeSubN;
    private System.Windows.Forms.RadioButton rbIsFreeSubY;
    private System.Windows.Forms.TabControl tabSite;
    private System.Windows.Forms.TabPage tpSub;
    private System.Windows.Forms.TabPage tpApp;
    private System.Windows.Forms.TabPage tpRev;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.GroupBox gbIsRegReqd;
    private System.Windows.Forms.RadioButton rbIsRegReqdU;
    private System.Windows.Forms.RadioButton rbIsRegReqdN;
    private System.Windows.Forms.RadioButton rbIsRegReqdY;
    private System.Windows.Forms.GroupBox gbIsEmailSub;
    private System.Windows.Forms.RadioButton rbIsEmailSubU;
    private System.Windows.Forms.RadioButton rbIsEmailSubN;
    private System.Windows.Forms.RadioButton rbIsEmailSubY;
    private System.Windows.Forms.GroupBox gbIsPaidSub;
    private System.Windows.Forms.RadioButton rbIsPaidSubU;
    private System.Windows.Forms.RadioButton rbIsPaidSubN;
    private System.Windows.Forms.RadioButton rbIsPaidSubY;
    private System.Windows.Forms.GroupBox gbIsPwdReqd;
    private System.Windows.Forms.RadioButton rbIsPwdReqdU;
    private System.Windows.Forms.RadioButton rbIsPwdReqdN;
    private System.Windows.Forms.RadioButton rbIsPwdReqdY;
    private System.Windows.Forms.GroupBox gbIsUidReqd;
    private System.Windows.Forms.RadioButton rbIsUidReqdU;
    private System.Windows.Forms.RadioButton rbIsUidReqdN;
    private System.Windows.Forms.RadioButton rbIsUidReqdY;
    private System.Windows.Forms.GroupBox gbIsCodeReqd;
    private System.Windows.Forms.RadioButton rbIsCodeReqdU;
    private System.Windows.Forms.RadioButton rbIsCodeReqdN;
    private System.Windows.Forms.RadioButton rbIsCodeReqdY;
    private System.Windows.Forms.GroupBox gbIsFreeMulti;
    private System.Windows.Forms.RadioButton rbIsFreeMultiU;
    private System.Windows.Forms.RadioButton rbIsFreeMultiN;
    private System.Windows.Forms.RadioButton rbIsFreeMultiY;
    private System.Windows.Forms.GroupBox gbIsFreeDeep;
    private System.Windows.Forms.GroupBox gbIsEnglish;
    private System.Windows.Forms.RadioButton rbIsEnglishU;
    private System.Windows.Forms.RadioButton rbIsEnglishN;
    private System.Windows.Forms.RadioButton rbIsEnglishY;
    private System.Windows.Forms.RadioButton rbIsFreeDeepU;
    private System.Windows.Forms.RadioButton rbIsFreeDeepN;
    private System.Windows.Forms.RadioButton rbIsFreeDeepY;
    private System.Windows.Forms.GroupBox gbIsProb;
    private System.Windows.Forms.RadioButton rbIsProbU;
    private System.Windows.Forms.RadioButton rbIsProbN;
    private System.Windows.Forms.RadioButton rbIsProbY;
    private System.Windows.Forms.GroupBox gbIsNotifyAccept;
    private System.Windows.Forms.RadioButton rbIsNotifyAcceptU;
    private System.Windows.Forms.RadioButton rbIsNotifyAcceptN;
    private System.Windows.Forms.RadioButton rbIsNotifyAcceptY;
    private System.Windows.Forms.GroupBox gbIsConfReqd;
    private System.Windows.Forms.RadioButton rbIsConfReqdU;
    private System.Windows.Forms.RadioButton rbIsConfReqdN;
    private System.Windows.Forms.RadioButton rbIsConfReqdY;
    private System.Windows.Forms.GroupBox gbIsPRPassing;
    private System.Windows.Forms.RadioButton rbIsPRPassingU;
    private System.Windows.Forms.RadioButton rbIsPRPassingN;
    private System.Windows.Forms.RadioButton rbIsPRPassingY;
    private System.Windows.Forms.GroupBox gbIsFreeDirect;
    private System.Windows.Forms.RadioButton rbIsFreeDirectU;
    private System.Windows.Forms.RadioButton rbIsFreeDirectN;
    private System.Windows.Forms.RadioButton rbIsFreeDirectY;
    private System.Windows.Forms.GroupBox gbIsDownCounter;
    private System.Windows.Forms.RadioButton rbIsDownCounterU;
    private System.Windows.Forms.RadioButton rbIsDownCounterN;
    private System.Windows.Forms.RadioButton rbIsDownCounterY;
    private System.Windows.Forms.GroupBox gbIsVisitCounter;
    private System.Windows.Forms.RadioButton rbIsVisitCounterU;
    private System.Windows.Forms.RadioButton rbIsVisitCounterN;
    private System.Windows.Forms.RadioButton rbIsVisitCounterY;
    private System.Windows.Forms.GroupBox gbIsLocalDL;
    private System.Windows.Forms.RadioButton rbIsLocalDLU;
    private System.Windows.Forms.RadioButton rbIsLocalDLN;
    private System.Windows.Forms.RadioButton rbIsLocalDLY;
    private System.Windows.Forms.GroupBox gbIsVisitorVote;
    private System.Windows.Forms.RadioButton rbIsVisitorVoteU;
    private System.Windows.Forms.RadioButton rbIsVisitorVoteN;
    private System.Windows.Forms.RadioButton rbIsVisitorVoteY;
    private System.Windows.Forms.GroupBox gbIsEditorVote;
    private System.Windows.Forms.RadioButton rbIsEditorVoteU;
    private System.Windows.Forms.RadioButton rbIsEditorVoteN;
    private System.Windows.Forms.RadioButton rbIsEditorVoteY;
    private System.Windows.Forms.GroupBox gbIsPadSup;
    private System.Windows.Forms.RadioButton rbIsPadSupU;
    private System.Windows.Forms.RadioButton rbIsPadSupN;
    private System.Windows.Forms.RadioButton rbIsPadSupY;
    private System.Windows.Forms.GroupBox gbIsInstant;
    private System.Windows.Forms.RadioButton rbIsInstantU;
    private System.Windows.Forms.RadioButton rbIsInstantN;
    private System.Windows.Forms.RadioButton rbIsInstantY;
    private System.Windows.Forms.GroupBox gbIsInactive;
    private System.Windows.Forms.RadioButton rbIsInactiveU;
    private System.Windows.Forms.RadioButton rbIsInactiveN;
    private System.Windows.Forms.RadioButton rbIsInactiveY;
    private System.Windows.Forms.GroupBox gbIsExcluded;
    private System.Windows.Forms.RadioButton rbIsExcludedU;
    private System.Windows.Forms.RadioButton rbIsExcludedN;
    private System.Windows.Forms.RadioButton rbIsExcludedY;
    /// <summary>
    /// Category picker that ShowData fills from KSClass. ReadData reads its SelectedValue as the
    /// CID and also uses it to look up SCID.
    /// </summary>
    private System.Windows.Forms.ComboBox cmbCateg;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button btnAutoUpdate;
    private System.Windows.Forms.Button btnUndo;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label6;
    /// <summary>
    /// Holds the page-rank figure, which ReadData parses as a float. The four boxes below it are
    /// parsed as Int32.
    /// </summary>
    private System.Windows.Forms.TextBox txtGooglePR;
    private System.Windows.Forms.TextBox txtAlexaRank;
    private System.Windows.Forms.TextBox txtGoogleBL;
    private System.Windows.Forms.TextBox txtYahooBL;
    private System.Windows.Forms.TextBox txtMsnBL;
    private System.Windows.Forms.TextBox txtStDesc;
    /// <summary>
    /// Stays null unless components are added to it. Dispose checks for null before disposing it.
    /// </summary>
    private System.ComponentModel.Container components = null;
#endregion

#region Constructor
/// <summary>Constructor</summary>
  public frmSite() {
//  Required for the Windows Form Designer
    InitializeComponent();
    // Must run after InitializeComponent, because it writes into the controls that method creates.
    ShowData();
    // Attached after the first ShowData, so every later close that does not come from OK or Cancel
    // reaches frmSite_Closing.
    this.Closing += new CancelEventHandler(frmSite_Closing);
    this.Helper.HelpNamespace=KBFConn.FilePath(KBFConn.strHelp);
  }
/// <summary> Read controls and set data</summary>
  private void ReadData(){
    // The row is fetched once for the direct column assignments at the end of the method. Flag
    // columns go through SiteInput instead.
    DataRow drData = KBFMisc.AppWindow.SiteRow();
    // At most one button per group is checked, so each flag gets one SiteInput call. If ShowData
    // found a value other than Y, N or empty, no button is checked and that column gets no call at
    // all.
    if (this.rbIsFreeSubY.Checked) KBFMisc.AppWindow.SiteInput("IsFreeSub","Y");
    if (this.rbIsFreeSubN.Checked) KBFMisc.AppWindow.SiteInput("IsFreeSub","N");
    // Unknown is passed as null, not as an empty string, for every Y/N flag.
    if (this.rbIsFreeSubU.Checked) KBFMisc.AppWindow.SiteInput("IsFreeSub",null);
    if (this.rbIsReciSubY.Checked) KBFMisc.AppWindow.SiteInput("IsReciSub","Y");
    if (this.rbIsReciSubN.Checked) KBFMisc.AppWindow.SiteInput("IsReciSub","N");
    if (this.rbIsReciSubU.Checked) KBFMisc.AppWindow.SiteInput("IsReciSub",null);
    if (this.rbIsPaidSubY.Checked) KBFMisc.AppWindow.SiteInput("IsPaidSub","Y") ;
    if (this.rbIsPaidSubN.Checked) KBFMisc.AppWindow.SiteInput("IsPaidSub","N") ;
    if (this.rbIsPaidSubU.Checked) KBFMisc.AppWindow.SiteInput("IsPaidSub",null);
    if (this.rbIsEmailSubY.Checked) KBFMisc.AppWindow.SiteInput("IsEmailSub","Y");
    if (this.rbIsEmailSubN.Checked) KBFMisc.AppWindow.SiteInput("IsEmailSub","N");
    if (this.rbIsEmailSubU.Checked) KBFMisc.AppWindow.SiteInput("IsEmailSub",null);
    if (this.rbIsRegReqdY.Checked) KBFMisc.AppWindow.SiteInput("IsRegReqd","Y");
    if (this.rbIsRegReqdN.Checked) KBFMisc.AppWindow.SiteInput("IsRegReqd","N");
    if (this.rbIsRegReqdU.Checked) KBFMisc.AppWindow.SiteInput("IsRegReqd",null);
    if (this.rbIsUidReqdY.Checked) KBFMisc.AppWindow.SiteInput("IsUidReqd","Y");
    if (this.rbIsUidReqdN.Checked) KBFMisc.AppWindow.SiteInput("IsUidReqd","N");
    if (this.rbIsUidReqdU.Checked) KBFMisc.AppWindow.SiteInput("IsUidReqd",null);
    if (this.rbIsPwdReqdY.Checked) KBFMisc.AppWindow.SiteInput("IsPwdReqd","Y");
    if (this.rbIsPwdReqdN.Checked) KBFMisc.AppWindow.SiteInput("IsPwdReqd","N");
    if (this.rbIsPwdReqdU.Checked) KBFMisc.AppWindow.SiteInput("IsPwdReqd",null);
    if (this.rbIsCodeReqdY.Checked) KBFMisc.AppWindow.SiteInput("IsCodeReqd","Y");
    if (this.rbIsCodeReqdN.Checked) KBFMisc.AppWindow.SiteInput("IsCodeReqd","N");
    if (this.rbIsCodeReqdU.Checked) KBFMisc.AppWindow.SiteInput("IsCodeReqd",null);
    if (this.rbIsFreeMultiY.Checked) KBFMisc.AppWindow.SiteInput("IsFreeMulti","Y");
    if (this.rbIsFreeMultiN.Checked) KBFMisc.AppWindow.SiteInput("IsFreeMulti","N");
    if (this.rbIsFreeMultiU.Checked) KBFMisc.AppWindow.SiteInput("IsFreeMulti",null);
    if (this.rbIsFreeDeepY.Checked) KBFMisc.AppWindow.SiteInput("IsFreeDeep","Y");
    if (this.rbIsFreeDeepN.Checked) KBFMisc.AppWindow.SiteInput("IsFreeDeep","N");
    if (this.rbIsFreeDeepU.Checked) KBFMisc.AppWindow.SiteInput("IsFreeDeep",null);
    if (this.rbIsEnglishY.Checked) KBFMisc.AppWindow.SiteInput("IsEnglish","Y");
    if (this.rbIsEnglishN.Checked) KBFMisc.AppWindow.SiteInput("IsEnglish","N");
    if (this.rbIsEnglishU.Checked) KBFMisc.AppWindow.SiteInput("IsEnglish",null);
    if (this.rbIsInactiveY.Checked) KBFMisc.AppWindow.SiteInput("IsInactive","Y");
    if (this.rbIsInactiveN.Checked) KBFMisc.AppWindow.SiteInput("IsInactive","N");
    if (this.rbIsInactiveU.Checked) KBFMisc.AppWindow.SiteInput("IsInactive",null);
    if (this.rbIsProbY.Checked) KBFMisc.AppWindow.SiteInput("IsProblem","Y");
    if (this.rbIsProbN.Checked) KBFMisc.AppWindow.SiteInput("IsProblem","N");
    if (this.rbIsProbU.Checked) KBFMisc.AppWindow.SiteInput("IsProblem",null);
    if (this.rbIsExcludedY.Checked) KBFMisc.AppWindow.SiteInput("IsExcluded","Y");
    if (this.rbIsExcludedN.Checked) KBFMisc.AppWindow.SiteInput("IsExcluded","N");
    if (this.rbIsExcludedU.Checked) KBFMisc.AppWindow.SiteInput("IsExcluded",null);
    // Instant approval is stored as a number of waiting days, not as Y/N. Yes writes 0 and Unknown
    // DBNull; No keeps a stored count of days, or else writes 1, so that it reopens as No.
    if (this.rbIsInstantY.Checked)  KBFMisc.AppWindow.SiteInput("FreeWaitDay",0);
    if (this.rbIsInstantN.Checked && (drData.IsNull("FreeWaitDay") || drData["FreeWaitDay"].ToString() == "0"))
      KBFMisc.AppWindow.SiteInput("FreeWaitDay",1);
    if (this.rbIsInstantU.Checked) KBFMisc.AppWindow.SiteInput("FreeWaitDay",DBNull.Value);
    if (this.rbIsConfReqdY.Checked) KBFMisc.AppWindow.SiteInput("IsConfReqd","Y");
    if (this.rbIsConfReqdN.Checked) KBFMisc.AppWindow.SiteInput("IsConfReqd","N");
    if (this.rbIsConfReqdU.Checked) KBFMisc.AppWindow.SiteInput("IsConfReqd",null);
    if (this.rbIsNotifyAcceptY.Checked)KBFMisc.AppWindow.SiteInput("IsNotifyAccept","Y");
    if (this.rbIsNotifyAcceptN.Checked)KBFMisc.AppWindow.SiteInput("IsNotifyAccept","N");
    if (this.rbIsNotifyAcceptU.Checked)KBFMisc.AppWindow.SiteInput("IsNotifyAccept",null);
    if (this.rbIsFreeDirectY.Checked) KBFMisc.AppWindow.SiteInput("IsFreeDirect","Y");
    if (this.rbIsFreeDirectN.Checked) KBFMisc.AppWindow.SiteInput("IsFreeDirect","N");
    if (this.rbIsFreeDirectU.Checked) KBFMisc.AppWindow.SiteInput("IsFreeDirect",null);
    if (this.rbIsPRPassingY.Checked) KBFMisc.AppWindow.SiteInput("IsPRPassing","Y");
    if (this.rbIsPRPassingN.Checked) KBFMisc.AppWindow.SiteInput("IsPRPassing","N");
    if (this.rbIsPRPassingU.Checked) KBFMisc.AppWindow.SiteInput("IsPRPassing",null);
    if (this.rbIsVisitCounterY.Checked) KBFMisc.AppWindow.SiteInput("IsVisitCounter","Y");
    if (this.rbIsVisitCounterN.Checked) KBFMisc.AppWindow.SiteInput("IsVisitCounter","N");
    if (this.rbIsVisitCounterU.Checked) KBFMisc.AppWindow.SiteInput("IsVisitCounter",null);
    if (this.rbIsDownCounterY.Checked) KBFMisc.AppWindow.SiteInput("IsDownCounter","Y");
    if (this.rbIsDownCounterN.Checked) KBFMisc.AppWindow.SiteInput("IsDownCounter","N");
    if (this.rbIsDownCounterU.Checked) KBFMisc.AppWindow.SiteInput("IsDownCounter",null);
    if (this.rbIsEditorVoteY.Checked) KBFMisc.AppWindow.SiteInput("IsEditorVote","Y");
    if (this.rbIsEditorVoteN.Checked) KBFMisc.AppWindow.SiteInput("IsEditorVote","N");
    if (this.rbIsEditorVoteU.Checked) KBFMisc.AppWindow.SiteInput("IsEditorVote",null);
    if (this.rbIsVisitorVoteY.Checked) KBFMisc.AppWindow.SiteInput("IsVisitorVote","Y");
    if (this.rbIsVisitorVoteN.Checked) KBFMisc.AppWindow.SiteInput("IsVisitorVote","N");
    if (this.rbIsVisitorVoteU.Checked) KBFMisc.AppWindow.SiteInput("IsVisitorVote",null);
    if (this.rbIsLocalDLY.Checked) KBFMisc.AppWindow.SiteInput("IsLocalDL","Y");
    if (this.rbIsLocalDLN.Checked) KBFMisc.AppWindow.SiteInput("IsLocalDL","N");
    if (this.rbIsLocalDLU.Checked) KBFMisc.AppWindow.SiteInput("IsLocalDL",null);
    if (this.rbIsPadSupY.Checked) KBFMisc.AppWindow.SiteInput("IsPadSup","Y");
    if (this.rbIsPadSupN.Checked) KBFMisc.AppWindow.SiteInput("IsPadSup","N");
    if (this.rbIsPadSupU.Checked) KBFMisc.AppWindow.SiteInput("IsPadSup", null);
    // Passes the combo's selected CID straight through, so it is null when no category is
    // selected.
    KBFMisc.AppWindow.SiteInput("CID", this.cmbCateg.SelectedValue ) ;
    // SCID is looked up in KSClass for the chosen CID. If nothing is selected, the key is "" and
    // SCID gets what GetFld gives for a missing class.
    KBFMisc.AppWindow.SiteInput("SCID", KData.GetFld("KSClass", "SCID", "CID", Convert.ToString(this.cmbCateg.SelectedValue) ));
    // An empty box stores DBNull. Otherwise Convert.ToSingle parses the text, so "4" becomes 4.0f,
    // while text such as "n/a" or a single space throws FormatException and leaves the columns
    // after this one unwritten.
    drData["GooglePR"]  = this.txtGooglePR.Text== ""  ? DBNull.Value : (object) Convert.ToSingle(this.txtGooglePR.Text);
    // Same rule as above but with Int32, so a decimal such as "12.5" or a value above 2147483647
    // throws instead of being stored.
    drData["AlexaRank"] = this.txtAlexaRank.Text== "" ? DBNull.Value : (object)Convert.ToInt32(this.txtAlexaRank.Text);
    drData["GoogleBL"] =  this.txtGoogleBL.Text== ""  ? DBNull.Value : (object) Convert.ToInt32(this.txtGoogleBL.Text);
    drData["YahooBL"] =   this.txtYahooBL.Text== ""   ? DBNull.Value : (object) Convert.ToInt32(this.txtYahooBL.Text);
    drData["MsnBL"] =     this.txtMsnBL.Text== ""     ? DBNull.Value : (object) Convert.ToInt32(this.txtMsnBL.Text);
    // The description is stored as typed. Only a completely empty box becomes DBNull.
    drData["StDesc"]  =   this.txtStDesc.Text== ""    ? DBNull.Value : (object) this.txtStDesc.Text;
  } //ReadData
/// <summary> Show controls</summary>
  private void ShowData(){
    // Stays true for the whole fill and is lowered only at the end, so an exception partway
    // through leaves it true.
    KBFConn.NoEvent = true;
    DataRow drData = KBFMisc.AppWindow.SiteRow();
    // A DBNull column turns into "" through ToString, so a null flag checks the Unknown button.
    string strData = drData["IsFreeSub"].ToString();
    rbIsFreeSubY.Checked = strData == "Y";
    rbIsFreeSubN.Checked = strData == "N";
    rbIsFreeSubU.Checked = strData == "";
    strData = drData["IsReciSub"].ToString();
    rbIsReciSubY.Checked = strData == "Y";
    rbIsReciSubN.Checked = strData == "N";
    rbIsReciSubU.Checked = strData == "";
    strData = drData["IsPaidSub"].ToString();
    rbIsPaidSubY.Checked = strData == "Y";
    rbIsPaidSubN.Checked = strData == "N";
    rbIsPaidSubU.Checked = strData == "";
    strData = drData["IsEmailSub"].ToString();
    rbIsEmailSubY.Checked = strData == "Y";
    rbIsEmailSubN.Checked = strData == "N";
    rbIsEmailSubU.Checked = strData == "";
    strData = drData["IsRegReqd"].ToString();
    rbIsRegReqdY.Checked = strData == "Y";
    rbIsRegReqdN.Checked = strData == "N";
    rbIsRegReqdU.Checked = strData == "";
    strData = drData["IsUidReqd"].ToString();
    rbIsUidReqdY.Checked = strData == "Y";
    rbIsUidReqdN.Checked = strData == "N";
    rbIsUidReqdU.Checked = strData == "";
    strData = drData["IsPwdReqd"].ToString();
    rbIsPwdReqdY.Checked = strData == "Y";
    rbIsPwdReqdN.Checked = strData == "N";
    rbIsPwdReqdU.Checked = strData == "";
    strData = drData["IsCodeReqd"].ToString();
    rbIsCodeReqdY.Checked = strData == "Y";
    rbIsCodeReqdN.Checked = strData == "N";
    rbIsCodeReqdU.Checked = strData == "";
    strData = drData["IsFreeMulti"].ToString();
    rbIsFreeMultiY.Checked = strData == "Y";
    rbIsFreeMultiN.Checked = strData == "N";
    rbIsFreeMultiU.Checked = strData == "";
    strData = drData["IsFreeDeep"].ToString();
    rbIsFreeDeepY.Checked = strData == "Y";
    rbIsFreeDeepN.Checked = strData == "N";
    rbIsFreeDeepU.Checked = strData == "";
    strData = drData["IsEnglish"].ToString();
    rbIsEnglishY.Checked = strData == "Y";
    rbIsEnglishN.Checked = strData == "N";
    rbIsEnglishU.Checked = strData == "";
    strData = drData["IsInactive"].ToString();
    rbIsInactiveY.Checked = strData == "Y";
    rbIsInactiveN.Checked = strData == "N";
    rbIsInactiveU.Checked = strData == "";
    strData = drData["IsProblem"].ToString();
    rbIsProbY.Checked = strData == "Y";
    rbIsProbN.Checked = strData == "N";
    rbIsProbU.Checked = strData == "";
    strData = drData["IsExcluded"].ToString();
    rbIsExcludedY.Checked = strData == "Y";
    rbIsExcludedN.Checked = strData == "N";
    rbIsExcludedU.Checked = strData == "";
    // FreeWaitDay is shown as a flag. For "0", Yes is checked. For "5", No is checked and Unknown
    // stays clear. For "" (null), No is checked first and then Unknown, which clears No, so a null
    // shows as Unknown.
    strData = drData["FreeWaitDay"].ToString();
    rbIsInstantY.Checked = strData== "0";
    rbIsInstantN.Checked = strData != "0";
    rbIsInstantU.Checked = strData == "";
    strData = drData["IsConfReqd"].ToString();
    rbIsConfReqdY.Checked = strData == "Y";
    rbIsConfReqdN.Checked = strData == "N";
    rbIsConfReqdU.Checked = strData == "";
    strData = drData["IsNotifyAccept"].ToString();
    rbIsNotifyAcceptY.Checked = strData == "Y";
    rbIsNotifyAcceptN.Checked = strData == "N";
    rbIsNotifyAcceptU.Checked = strData == "";
    strData = drData["IsFreeDirect"].ToString();
    rbIsFreeDirectY.Checked = strData == "Y";
    rbIsFreeDirectN.Checked = strData == "N";
    rbIsFreeDirectU.Checked = strData == "";
    strData = drData["IsPRPassing"].ToString();
    rbIsPRPassingY.Checked = strData == "Y";
    rbIsPRPassingN.Checked = strData == "N";
    rbIsPRPassingU.Checked = strData == "";
    strData = drData["IsVisitCounter"].ToString();
    rbIsVisitCounterY.Checked = strData == "Y";
    rbIsVisitCounterN.Checked = strData == "N";
    rbIsVisitCounterU.Checked = strData == "";
    strData = drData["IsDownCounter"].ToString();
    rbIsDownCounterY.Checked = strData == "Y";
    rbIsDownCounterN.Checked = strData == "N";
    rbIsDownCounterU.Checked = strData == "";
    strData = drData["IsEditorVote"].ToString();
    rbIsEditorVoteY.Checked = strData == "Y";
    rbIsEditorVoteN.Checked = strData == "N";
    rbIsEditorVoteU.Checked = strData == "";
    strData = drData["IsVisitorVote"].ToString();
    rbIsVisitorVoteY.Checked = strData == "Y";
    rbIsVisitorVoteN.Checked = strData == "N";
    rbIsVisitorVoteU.Checked = strData == "";
    strData = drData["IsLocalDL"].ToString();
    rbIsLocalDLY.Checked = strData == "Y";
    rbIsLocalDLN.Checked = strData == "N";
    rbIsLocalDLU.Checked = strData == "";
    strData = drData["IsPadSup"].ToString();
    rbIsPadSupY.Checked = strData == "Y";
    rbIsPadSupN.Checked = strData == "N";
    rbIsPadSupU.Checked = strData == "";
    // CID is captured before the combo is refilled, and the refill comes before the selection, so
    // the value can be matched against the fresh list.
    strData = drData["CID"].ToString();
    KBFConn.RefillCombo(cmbCateg, "KSClass", "", "Class", "CID", "WHERE ID=1" );
    cmbCateg.SelectedValue= strData;
    // Numbers are shown through their default ToString, and null columns become empty boxes, which
    // ReadData turns back into DBNull.
    strData = drData["GooglePR"].ToString();
    txtGooglePR.Text= strData;
    strData = drData["AlexaRank"].ToString();
    txtAlexaRank.Text= strData;
    strData = drData["GoogleBL"].ToString();
    txtGoogleBL.Text= strData;
    strData = drData["YahooBL"].ToString();
    txtYahooBL.Text= strData;
    strData = drData["MsnBL"].ToString();
    txtMsnBL.Text= strData;
    strData = drData["StDesc"].ToString();
    txtStDesc.Text= strData;
    // Lowered only after every control holds the row's values.
    KBFConn.NoEvent = false;
  } //ShowData
#endregion

#region Windows Component Designer
/// <summary>Dispose of the controls.</summary>
  protected override void Dispose( bool disposing ) {
    // Disposes the container only on an explicit Dispose call, then always lets the base form
    // release its own resources.
    if( disposing) if (components != null) components.Dispose();
    base.Dispose( disposing );
  } //Dispose

/// <summary>Required method. Do not modify.</summary>
  private void InitializeComponent() {
    this.Helper = new System.Windows.Forms.HelpProvider();
    this.tabSite = new System.Windows.Forms.TabControl();
    tpSub = new System.Windows.Forms.TabPage();
    gbIsExcluded = new System.Windows.Forms.GroupBox();
    rbIsExcludedU = new System.Windows.Forms.RadioButton();
    rbIsExcludedN = new System.Windows.Forms.RadioButton();
    rbIsExcludedY = new System.Windows.Forms.RadioButton();
    gbIsInactive = new System.Windows.Forms.GroupBox();
    rbIsInactiveU = new System.Windows.Forms.RadioButton();
    rbIsInactiveN = new System.Windows.Forms.RadioButton();
    rbIsInactiveY = new System.Windows.Forms.RadioButton();
    gbIsProb = new System.Windows.Forms.GroupBox();
    rbIsProbU = new System.Windows.Forms.RadioButton();
    rbIsProbN = new System.Windows.Forms.RadioButton();
    rbIsProbY = new System.Windows.Forms.RadioButton();
    gbIsEnglish = new System.Windows.Forms.GroupBox();
    rbIsEnglishU = new System.Windows.Forms.RadioButton();
    rbIsEnglishN = new System.Windows.Forms.RadioButton();
    rbIsEnglishY = new System.Windows.Forms.RadioButton();
    gbIsFreeDeep = new System.Windows.Forms.GroupBox();
    rbIsFreeDeepU = new System.Windows.Forms.RadioButton();
    rbIsFreeDeepN = new System.Windows.Forms.RadioButton();
    rbIsFreeDeepY = new System.Windows.Forms.RadioButton();
    gbIsFreeMulti = new System.Windows.Forms.GroupBox();
    rbIsFreeMultiU = new System.Windows.Forms.RadioButton();
    rbIsFreeMultiN = new System.Windows.Forms.RadioButton();
    rbIsFreeMultiY = new System.Windows.Forms.RadioButton();
    gbIsCodeReqd = new System.Windows.Forms.GroupBox();
    rbIsCodeReqdU = new System.Windows.Forms.RadioButton();
    rbIsCodeReqdN = new System.Windows.Forms.RadioButton();
    rbIsCodeReqdY = new System.Windows.Forms.RadioButton();
    gbIsPwdReqd = new System.Windows.Forms.GroupBox();
    rbIsPwdReqdU = new System.Windows.Forms.RadioButton();
    rbIsPwdReqdN = new System.Windows.Forms.RadioButton();
    rbIsPwdReqdY = new System.Windows.Forms.RadioButton();
    gbIsUidReqd = new System.Windows.Forms.GroupBox();
    rbIsUidReqdU = new System.Windows.Forms.RadioButton();
    rbIsUidReqdN = new System.Windows.Forms.RadioButton();
    rbIsUidReqdY = new System.Windows.Forms.RadioButton();
    gbIsRegReqd = new System.Windows.Forms.GroupBox();
    rbIsRegReqdU = new System.Windows.Forms.RadioButton();
    rbIsRegReqdN = new System.Windows.Forms.RadioButton();
    rbIsRegReqdY = new System.Windows.Forms.RadioButton();
    gbIsEmailSub = new System.Windows.Forms.GroupBox();
    rbIsEmailSubU = new System.Windows.Forms.RadioButton();
    rbIsEmailSubN = new System.Windows.Forms.RadioButton();
    rbIsEmailSubY = new System.Windows.Forms.RadioButton();
    gbIsPaidSub = new System.Windows.Forms.GroupBox();
    rbIsPaidSubU = new System.Windows.Forms.RadioButton();
    rbIsPaidSubN = new System.Windows.Forms.RadioButton();
    rbIsPaidSubY = new System.Windows.Forms.RadioButton();
    gbIsReciSub = new System.Windows.Forms.GroupBox();
    rbIsReciSubU = new System.Windows.Forms.RadioButton();
    rbIsReciSubN = new System.Windows.Forms.RadioButton();
    rbIsReciSubY = new System.Windows.Forms.RadioButton();
    gbIsFreeSub = new System.Windows.Forms.GroupBox();
    rbIsFreeSubU = new System.Windows.Forms.RadioButton();
    rbIsFreeSubN = new System.Windows.Forms.RadioButton();
    rbIsFreeSubY = new System.Windows.Forms.RadioButton();
    tpApp = new System.Windows.Forms.TabPage();
    gbIsInstant = new System.Windows.Forms.GroupBox();
    rbIsInstantU = new System.Windows.Forms.RadioButton();
    rbIsInstantN = new System.Windows.Forms.RadioButton();
    rbIsInstantY = new System.Windows.Forms.RadioButton();
    gbIsNotifyAccept = new System.Windows.Forms.GroupBox();
    rbIsNotifyAcceptU = new System.Windows.Forms.RadioButton();
    rbIsNotifyAcceptN = new System.Windows.Forms.RadioButton();
    rbIsNotifyAcceptY = new System.Windows.Forms.RadioButton();
    gbIsConfReqd = new System.Windows.Forms.GroupBox();
    rbIsConfReqdU = new System.Windows.Forms.RadioButton();
    rbIsConfReqdN = new System.Windows.Forms.RadioButton();
    rbIsConfReqdY = new System.Windows.Forms.RadioButton();
    tpRev = new System.Windows.Forms.TabPage();
    txtStDesc = new System.Windows.Forms.TextBox();
    label6 = new System.Windows.Forms.Label();
    txtMsnBL = new System.Windows.Forms.TextBox();
    label5 = new System.Windows.Forms.Label();
    txtYahooBL = new System.Windows.Forms.TextBox();
    label4 = new System.Windows.Forms.Label();
    txtGoogleBL = new System.Windows.Forms.TextBox();
    label3 = new System.Windows.Forms.Label();
    txtAlexaRank = new System.Windows.Forms.TextBox();
    label2 = new System.Windows.Forms.Label();
    txtGooglePR = new System.Windows.Forms.TextBox();
    btnAutoUpdate = new System.Windows.Forms.Button();
    cmbCateg = new System.Windows.Forms.ComboBox();
    gbIsPadSup = new System.Windows.Forms.GroupBox();
    rbIsPadSupU = new System.Windows.Forms.RadioButton();
    rbIsPadSupN = new System.Windows.Forms.RadioButton();
    rbIsPadSupY = new System.Windows.Forms.RadioButton();
    gbIsLocalDL = new System.Windows.Forms.GroupBox();
    rbIsLocalDLU = new System.Windows.Forms.RadioButton();
    rbIsLocalDLN = new System.Windows.Forms.RadioButton();
    rbIsLocalDLY = new System.Windows.Forms.RadioButton();
    gbIsVisitorVote = new System.Windows.Forms.GroupBox();
    rbIsVisitorVoteU = new System.Windows.Forms.RadioButton();
    rbIsVisitorVoteN = new System.Windows.Forms.RadioButton();
    rbIsVisitorVoteY = new System.Windows.Forms.RadioButton();
    gbIsEditorVote = new System.Windows.Forms.GroupBox();
    rbIsEditorVoteU = new System.Windows.Forms.RadioButton();
    rbIsEditorVoteN = new System.Windows.Forms.RadioButton();
    rbIsEditorVoteY = new System.Windows.Forms.RadioButton();
    gbIsDownCounter = new System.Windows.Forms.GroupBox();
    rbIsDownCounterU = new System.Windows.Forms.RadioButton();
    rbIsDownCounterN = new System.Windows.Forms.RadioButton();
    rbIsDownCounterY = new System.Windows.Forms.RadioButton();
    gbIsVisitCounter = new System.Windows.Forms.GroupBox();
    rbIsVisitCounterU = new System.Windows.Forms.RadioButton();
    rbIsVisitCounterN = new System.Windows.Forms.RadioButton();
    rbIsVisitCounterY = new System.Windows.Forms.RadioButton();
    gbIsPRPassing = new System.Windows.Forms.GroupBox();
    rbIsPRPassingU = new System.Windows.Forms.RadioButton();
    rbIsPRPassingN = new System.Windows.Forms.RadioButton();
    rbIsPRPassingY = new System.Windows.Forms.RadioButton();
    gbIsFreeDirect = new System.Windows.Forms.GroupBox();
    rbIsFreeDirectU = new System.Windows.Forms.RadioButton();
    rbIsFreeDirectN = new System.Windows.Forms.RadioButton();
    rbIsFreeDirectY = new System.Windows.Forms.RadioButton();
    label1 = new System.Windows.Forms.Label();
    btnOK = new System.Windows.Forms.Button();
    btnCancel = new System.Windows.Forms.Button();
    btnUndo = new System.Windows.Forms.Button();
    this.tabSite.SuspendLayout();
    tpSub.SuspendLayout();
    gbIsExcluded.SuspendLayout();
    gbIsInactive.SuspendLayout();
    gbIsProb.SuspendLayout();
    gbIsEnglish.SuspendLayout();
    gbIsFreeDeep.SuspendLayout();
    gbIsFreeMulti.SuspendLayout();
    gbIsCodeReqd.SuspendLayout();
    gbIsPwdReqd.SuspendLayout();
    gbIsUidReqd.SuspendLayout();
    gbIsRegReqd.SuspendLayout();
    gbIsEmailSub.SuspendLayout();
    gbIsPaidSub.SuspendLayout();
    gbIsReciSub.SuspendLayout();
    gbIsFreeSub.SuspendLayout();
    tpApp.SuspendLayout();
    gbIsInstant.SuspendLayout();
    gbIsNotifyAccept.SuspendLayout();
    gbIsConfReqd.SuspendLayout();
    tpRev.SuspendLayout();
    gbIsPadSup.SuspendLayout();
    gbIsLocalDL.SuspendLayout();
    gbIsVisitorVote.SuspendLayout();
    gbIsEditorVote.SuspendLayout();
    gbIsDownCounter.SuspendLayout();
    gbIsVisitCounter.SuspendLayout();
    gbIsPRPassing.SuspendLayout();
    gbIsFreeDirect.SuspendLayout();
    this.SuspendLayout();
//
// tabSite
//
    this.tabSite.Controls.Add(tpSub);
    this.tabSite.Controls.Add(tpApp);
    this.tabSite.Controls.Add(tpRev);
    this.tabSite.Location = new System.Drawing.Point(5, 5);
    this.tabSite.Name = "tabSite";
    this.tabSite.SelectedIndex = 0;
    this.tabSite.Size = new System.Drawing.Size(350, 350);
    this.tabSite.TabIndex = 24;
//
// tpSub
//
    tpSub.Controls.Add(gbIsExcluded);
    tpSub.Controls.Add(gbIsInactive);
    tpSub.Controls.Add(gbIsProb);
    tpSub.Controls.Add(gbIsEnglish);
    tpSub.Controls.Add(gbIsFreeDeep);
    tpSub.Controls.Add(gbIsFreeMulti);
    tpSub.Controls.Add(gbIsCodeReqd);
    tpSub.Controls.Add(gbIsPwdReqd);
    tpSub.Controls.Add(gbIsUidReqd);
    tpSub.Controls.Add(gbIsRegReqd);
    tpSub.Controls.Add(gbIsEmailSub);
    tpSub.Controls.Add(gbIsPaidSub);
    tpSub.Controls.Add(gbIsReciSub);
    tpSub.Controls.Add(gbIsFreeSub);
    tpSub.Location = new System.Drawing.Point(4, 22);
    tpSub.Name = "tpSub";
    tpSub.Size = new System.Drawing.Size(342, 324);
    tpSub.TabIndex = 0;
    tpSub.Text = "Submission";
//
// gbIsExcluded
//
    gbIsExcluded.Controls.Add(rbIsExcludedU);
    gbIsExcluded.Controls.Add(rbIsExcludedN);
    gbIsExcluded.Controls.Add(rbIsExcludedY);
    gbIsExcluded.Location = new System.Drawing.Point(175, 275);
    gbIsExcluded.Name = "gbIsExcluded";
    gbIsExcluded.Size = new System.Drawing.Size(165, 45);
    gbIsExcluded.TabIndex = 26;
    gbIsExcluded.TabStop = false;
    gbIsExcluded.Text = "Exclude from Database";
//
// rbIsExcludedU
//
    rbIsExcludedU.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsExcludedU.Location = new System.Drawing.Point(90, 15);
    rbIsExcludedU.Name = "rbIsExcludedU";
    rbIsExcludedU.Size = new System.Drawing.Size(70, 24);
    rbIsExcludedU.TabIndex = 2;
    rbIsExcludedU.Text = "Unknown";
//
// rbIsExcludedN
//
    rbIsExcludedN.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsExcludedN.Location = new System.Drawing.Point(50, 15);
    rbIsExcludedN.Name = "rbIsExcludedN";
    rbIsExcludedN.Size = new System.Drawing.Size(48, 24);
    rbIsExcludedN.TabIndex = 1;
    rbIsExcludedN.Text = "No";
//
// rbIsExcludedY
//
    rbIsExcludedY.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsExcludedY.Location = new System.Drawing.Point(5, 15);
    rbIsExcludedY.Name = "rbIsExcludedY";
    rbIsExcludedY.Size = new System.Drawing.Size(48, 24);
    rbIsExcludedY.TabIndex = 0;
    rbIsExcludedY.Text = "Yes";
//
// gbIsInactive
//
    gbIsInactive.Controls.Add(rbIsInactiveU);
    gbIsInactive.Controls.Add(rbIsInactiveN);
    gbIsInactive.Controls.Add(rbIsInactiveY);
    gbIsInactive.Location = new System.Drawing.Point(175, 185);
    gbIsInactive.Name = "gbIsInactive";
    gbIsInactive.Size = new System.Drawing.Size(165, 45);
    gbIsInactive.TabIndex = 25;
    gbIsInactive.TabStop = false;
    gbIsInactive.Text = "Inactive Site";
//
// rbIsInactiveU
//
    rbIsInactiveU.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsInactiveU.Location = new System.Drawing.Point(90, 15);
    rbIsInactiveU.Name = "rbIsInactiveU";
    rbIsInactiveU.Size = new System.Drawing.Size(70, 24);
    rbIsInactiveU.TabIndex = 2;
    rbIsInactiveU.Text = "Unknown";
//
// rbIsInactiveN
//
    rbIsInactiveN.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsInactiveN.Location = new System.Drawing.Point(50, 15);
    rbIsInactiveN.Name = "rbIsInactiveN";
    rbIsInactiveN.Size = new System.Drawing.Size(48, 24);
    rbIsInactiveN.TabIndex = 1;
    rbIsInactiveN.Text = "No";
//
// rbIsInactiveY
//
    rbIsInactiveY.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsInactiveY.Location = new System.Drawing.Point(5, 15);
    rbIsInactiveY.Name = "rbIsInactiveY";
    rbIsInactiveY.Size = new System.Drawing.Size(48, 24);
    rbIsInactiveY.TabIndex = 0;
    rbIsInactiveY.Text = "Yes";
//
// gbIsProb
//
    gbIsProb.Controls.Add(rbIsProbU);
    gbIsProb.Controls.Add(rbIsProbN);
    gbIsProb.Controls.Add(rbIsProbY);
    gbIsProb.Location = new System.Drawing.Point(175, 230);
    gbIsProb.Name = "gbIsProb";
    gbIsProb.Size = new System.Drawing.Size(165, 45);
    gbIsProb.TabIndex = 24;
    gbIsProb.TabStop = false;
    gbIsProb.Text = "Problematic Site";
//
// rbIsProbU
//
    rbIsProbU.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsProbU.Location = new System.Drawing.Point(90, 15);
    rbIsProbU.Name = "rbIsProbU";
    rbIsProbU.Size = new System.Drawing.Size(70, 24);
    rbIsProbU.TabIndex = 2;
    rbIsProbU.Text = "Unknown";
//
// rbIsProbN
//
    rbIsProbN.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsProbN.Location = new System.Drawing.Point(50, 15);
    rbIsProbN.Name = "rbIsProbN";
    rbIsProbN.Size = new System.Drawing.Size(48, 24);
    rbIsProbN.TabIndex = 1;
    rbIsProbN.Text = "No";
//
// rbIsProbY
//
    rbIsProbY.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsProbY.Location = new System.Drawing.Point(5, 15);
    rbIsProbY.Name = "rbIsProbY";
    rbIsProbY.Size = new System.Drawing.Size(48, 24);
    rbIsProbY.TabIndex = 0;
    rbIsProbY.Text = "Yes";
//
// gbIsEnglish
//
    gbIsEnglish.Controls.Add(rbIsEnglishU);
    gbIsEnglish.Controls.Add(rbIsEnglishN);
    gbIsEnglish.Controls.Add(rbIsEnglishY);
    gbIsEnglish.Location = new System.Drawing.Point(175, 140);
    gbIsEnglish.Name = "gbIsEnglish";
    gbIsEnglish.Size = new System.Drawing.Size(165, 45);
    gbIsEnglish.TabIndex = 23;
    gbIsEnglish.TabStop = false;
    gbIsEnglish.Text = "English Language";
//
// rbIsEnglishU
//
    rbIsEnglishU.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsEnglishU.Location = new System.Drawing.Point(90, 15);
    rbIsEnglishU.Name = "rbIsEnglishU";
    rbIsEnglishU.Size = new System.Drawing.Size(70, 24);
    rbIsEnglishU.TabIndex = 2;
    rbIsEnglishU.Text = "Unknown";
//
// rbIsEnglishN
//
    rbIsEnglishN.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsEnglishN.Location = new System.Drawing.Point(50, 15);
    rbIsEnglishN.Name = "rbIsEnglishN";
    rbIsEnglishN.Size = new System.Drawing.Size(48, 24);
    rbIsEnglishN.TabIndex = 1;
    rbIsEnglishN.Text = "No";
//
// rbIsEnglishY
//
    rbIsEnglishY.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsEnglishY.Location = new System.Drawing.Point(5, 15);
    rbIsEnglishY.Name = "rbIsEnglishY";
    rbIsEnglishY.Size = new System.Drawing.Size(48, 24);
    rbIsEnglishY.TabIndex = 0;
    rbIsEnglishY.Text = "Yes";
//
// gbIsFreeDeep
//
    gbIsFreeDeep.Controls.Add(rbIsFreeDeepU);
    gbIsFreeDeep.Controls.Add(rbIsFreeDeepN);
    gbIsFreeDeep.Controls.Add(rbIsFreeDeepY);
    gbIsFreeDeep.Location = new System.Drawing.Point(175, 95);
    gbIsFreeDeep.Name = "gbIsFreeDeep";
    gbIsFreeDeep.Size = new System.Drawing.Size(165, 42);
    gbIsFreeDeep.TabIndex = 22;
    gbIsFreeDeep.TabStop = false;
    gbIsFreeDeep.Text = "Free Deep Link";
//
// rbIsFreeDeepU
//
    rbIsFreeDeepU.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsFreeDeepU.Location = new System.Drawing.Point(90, 15);
    rbIsFreeDeepU.Name = "rbIsFreeDeepU";
    rbIsFreeDeepU.Size = new System.Drawing.Size(70, 24);
    rbIsFreeDeepU.TabIndex = 2;
    rbIsFreeDeepU.Text = "Unknown";
//
// rbIsFreeDeepN
//
    rbIsFreeDeepN.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsFreeDeepN.Location = new System.Drawing.Point(50, 15);
    rbIsFreeDeepN.Name = "rbIsFreeDeepN";
    rbIsFreeDeepN.Size = new System.Drawing.Size(48, 24);
    rbIsFreeDeepN.TabIndex = 1;
    rbIsFreeDeepN.Text = "No";
//
// rbIsFreeDeepY
//
    rbIsFreeDeepY.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsFreeDeepY.Location = new System.Drawing.Point(5, 15);
    rbIsFreeDeepY.Name = "rbIsFreeDeepY";
    rbIsFreeDeepY.Size = new System.Drawing.Size(48, 24);
    rbIsFreeDeepY.TabIndex = 0;
    rbIsFreeDeepY.Text = "Yes";
//
// gbIsFreeMulti
//
    gbIsFreeMulti.Controls.Add(rbIsFreeMultiU);
    gbIsFreeMulti.Controls.Add(rbIsFreeMultiN);
    gbIsFreeMulti.Controls.Add(rbIsFreeMultiY);
    gbIsFreeMulti.Location = new System.Drawing.Point(175, 50);
    gbIsFreeMulti.Name = "gbIsFreeMulti";
    gbIsFreeMulti.Size = new System.Drawing.Size(165, 45);
    gbIsFreeMulti.TabIndex = 21;
    gbIsFreeMulti.TabStop = false;
    gbIsFreeMulti.Text = "Free Multiple Link";
//
// rbIsFreeMultiU
//
    rbIsFreeMultiU.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsFreeMultiU.Location = new System.Drawing.Point(90, 15);
    rbIsFreeMultiU.Name = "rbIsFreeMultiU";
    rbIsFreeMultiU.Size = new System.Drawing.Size(70, 24);
    rbIsFreeMultiU.TabIndex = 2;
    rbIsFreeMultiU.Text = "Unknown";
//
// rbIsFreeMultiN
//
    rbIsFreeMultiN.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsFreeMultiN.Location = new System.Drawing.Point(50, 15);
    rbIsFreeMultiN.Name = "rbIsFreeMultiN";
    rbIsFreeMultiN.Size = new System.Drawing.Size(48, 24);
    rbIsFreeMultiN.TabIndex = 1;
    rbIsFreeMultiN.Text = "No";
//
// rbIsFreeMultiY
//
    rbIsFreeMultiY.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsFreeMultiY.Location = new System.Drawing.Point(5, 15);
    rbIsFreeMultiY.Name = "rbIsFreeMultiY";
    rbIsFreeMultiY.Size = new System.Drawing.Size(48, 24);
    rbIsFreeMultiY.TabIndex = 0;
    rbIsFreeMultiY.Text = "Yes";
//
// gbIsCodeReqd
//
    gbIsCodeReqd.Controls.Add(rbIsCodeReqdU);
    gbIsCodeReqd.Controls.Add(rbIsCodeReqdN);
    gbIsCodeReqd.Controls.Add(rbIsCodeReqdY);
    gbIsCodeReqd.Location = new System.Drawing.Point(175, 5);
    gbIsCodeReqd.Name = "gbIsCodeReqd";
    gbIsCodeReqd.Size = new System.Drawing.Size(165, 45);
    gbIsCodeReqd.TabIndex = 20;
    gbIsCodeReqd.TabStop = false;
    gbIsCodeReqd.Text = "Image or Code Verfication";
//
// rbIsCodeReqdU
//
    rbIsCodeReqdU.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsCodeReqdU.Location = new System.Drawing.Point(90, 15);
    rbIsCodeReqdU.Name = "rbIsCodeReqdU";
    rbIsCodeReqdU.Size = new System.Drawing.Size(70, 24);
    rbIsCodeReqdU.TabIndex = 2;
    rbIsCodeReqdU.Text = "Unknown";
//
// rbIsCodeReqdN
//
    rbIsCodeReqdN.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsCodeReqdN.Location = new System.Drawing.Point(50, 15);
    rbIsCodeReqdN.Name = "rbIsCodeReqdN";
    rbIsCodeReqdN.Size = new System.Drawing.Size(48, 24);
    rbIsCodeReqdN.TabIndex = 1;
    rbIsCodeReqdN.Text = "No";
//
// rbIsCodeReqdY
//
    rbIsCodeReqdY.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsCodeReqdY.Location = new System.Drawing.Point(5, 15);
    rbIsCodeReqdY.Name = "rbIsCodeReqdY";
    rbIsCodeReqdY.Size = new System.Drawing.Size(48, 24);
    rbIsCodeReqdY.TabIndex = 0;
    rbIsCodeReqdY.Text = "Yes";
//
// gbIsPwdReqd
//
    gbIsPwdReqd.Controls.Add(rbIsPwdReqdU);
    gbIsPwdReqd.Controls.Add(rbIsPwdReqdN);
    gbIsPwdReqd.Controls.Add(rbIsPwdReqdY);
    gbIsPwdReqd.Location = new System.Drawing.Point(5, 275);
    gbIsPwdReqd.Name = "gbIsPwdReqd";
    gbIsPwdReqd.Size = new System.Drawing.Size(165, 45);
    gbIsPwdReqd.TabIndex = 19;
    gbIsPwdReqd.TabStop = false;
    gbIsPwdReqd.Text = "Password Required";
//
// rbIsPwdReqdU
//
    rbIsPwdReqdU.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsPwdReqdU.Location = new System.Drawing.Point(90, 15);
    rbIsPwdReqdU.Name = "rbIsPwdReqdU";
    rbIsPwdReqdU.Size = new System.Drawing.Size(70, 24);
    rbIsPwdReqdU.TabIndex = 2;
    rbIsPwdReqdU.Text = "Unknown";
//
// rbIsPwdReqdN
//
    rbIsPwdReqdN.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsPwdReqdN.Location = new System.Drawing.Point(50, 15);
    rbIsPwdReqdN.Name = "rbIsPwdReqdN";
    rbIsPwdReqdN.Size = new System.Drawing.Size(48, 24);
    rbIsPwdReqdN.TabIndex = 1;
    rbIsPwdReqdN.Text = "No";
//
// rbIsPwdReqdY
//
    rbIsPwdReqdY.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsPwdReqdY.Location = new System.Drawing.Point(5, 15);
    rbIsPwdReqdY.Name = "rbIsPwdReqdY";
    rbIsPwdReqdY.Size = new System.Drawing.Size(48, 24);
    rbIsPwdReqdY.TabIndex = 0;
    rbIsPwdReqdY.Text = "Yes";
//
// gbIsUidReqd
//
    gbIsUidReqd.Controls.Add(rbIsUidReqdU);
    gbIsUidReqd.Controls.Add(rbIsUidReqdN);
    gbIsUidReqd.Controls.Add(rbIsUidReqdY);
    gbIsUidReqd.Location = new System.Drawing.Point(5, 230);
    gbIsUidReqd.Name = "gbIsUidReqd";
    gbIsUidReqd.Size = new System.Drawing.Size(165, 45);
    gbIsUidReqd.TabIndex = 18;
    gbIsUidReqd.TabStop = false;
    gbIsUidReqd.Text = "User ID Required";
//
// rbIsUidReqdU
//
    rbIsUidReqdU.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsUidReqdU.Location = new System.Drawing.Point(88, 15);
    rbIsUidReqdU.Name = "rbIsUidReqdU";
    rbIsUidReqdU.Size = new System.Drawing.Size(70, 24);
    rbIsUidReqdU.TabIndex = 2;
    rbIsUidReqdU.Text = "Unknown";
//
// rbIsUidReqdN
//
    rbIsUidReqdN.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsUidReqdN.Location = new System.Drawing.Point(50, 15);
    rbIsUidReqdN.Name = "rbIsUidReqdN";
    rbIsUidReqdN.Size = new System.Drawing.Size(48, 24);
    rbIsUidReqdN.TabIndex = 1;
    rbIsUidReqdN.Text = "No";
//
// rbIsUidReqdY
//
    rbIsUidReqdY.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsUidReqdY.Location = new System.Drawing.Point(5, 15);
    rbIsUidReqdY.Name = "rbIsUidReqdY";
    rbIsUidReqdY.Size = new System.Drawing.Size(48, 24);
    rbIsUidReqdY.TabIndex = 0;
    rbIsUidReqdY.Text = "Yes";
//
// gbIsRegReqd
//
    gbIsRegReqd.Controls.Add(rbIsRegReqdU);
    gbIsRegReqd.Controls.Add(rbIsRegReqdN);
    gbIsRegReqd.Controls.Add(rbIsRegReqdY);
    gbIsRegReqd.Location = new System.Drawing.Point(5, 185);
    gbIsRegReqd.Name = "gbIsRegReqd";
    gbIsRegReqd.Size = new System.Drawing.Size(165, 45);
    gbIsRegReqd.TabIndex = 17;
    gbIsRegReqd.TabStop = false;
    gbIsRegReqd.Text = "Registration Required";
//
// rbIsRegReqdU
//
    rbIsRegReqdU.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsRegReqdU.Location = new System.Drawing.Point(90, 15);
    rbIsRegReqdU.Name = "rbIsRegReqdU";
    rbIsRegReqdU.Size = new System.Drawing.Size(70, 24);
    rbIsRegReqdU.TabIndex = 2;
    rbIsRegReqdU.Text = "Unknown";
//
// rbIsRegReqdN
//
    rbIsRegReqdN.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsRegReqdN.Location = new System.Drawing.Point(50, 15);
    rbIsRegReqdN.Name = "rbIsRegReqdN";
    rbIsRegReqdN.Size = new System.Drawing.Size(48, 24);
    rbIsRegReqdN.TabIndex = 1;
    rbIsRegReqdN.Text = "No";
//
// rbIsRegReqdY
//
    rbIsRegReqdY.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsRegReqdY.Location = new System.Drawing.Point(5, 15);
    rbIsRegReqdY.Name = "rbIsRegReqdY";
    rbIsRegReqdY.Size = new System.Drawing.Size(48, 24);
    rbIsRegReqdY.TabIndex = 0;
    rbIsRegReqdY.Text = "Yes";
//
// gbIsEmailSub
//
    gbIsEmailSub.Controls.Add(rbIsEmailSubU);
    gbIsEmailSub.Controls.Add(rbIsEmailSubN);
    gbIsEmailSub.Controls.Add(rbIsEmailSubY);
    gbIsEmailSub.Location = new System.Drawing.Point(5, 140);
    gbIsEmailSub.Name = "gbIsEmailSub";
    gbIsEmailSub.Size = new System.Drawing.Size(165, 45);
    gbIsEmailSub.TabIndex = 16;
    gbIsEmailSub.TabStop = false;
    gbIsEmailSub.Text = "Email Submission";
//
// rbIsEmailSubU
//
    rbIsEmailSubU.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsEmailSubU.Location = new System.Drawing.Point(90, 15);
    rbIsEmailSubU.Name = "rbIsEmailSubU";
    rbIsEmailSubU.Size = new System.Drawing.Size(70, 24);
    rbIsEmailSubU.TabIndex = 2;
    rbIsEmailSubU.Text = "Unknown";
//
// rbIsEmailSubN
//
    rbIsEmailSubN.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsEmailSubN.Location = new System.Drawing.Point(50, 15);
    rbIsEmailSubN.Name = "rbIsEmailSubN";
    rbIsEmailSubN.Size = new System.Drawing.Size(48, 24);
    rbIsEmailSubN.TabIndex = 1;
    rbIsEmailSubN.Text = "No";
//
// rbIsEmailSubY
//
    rbIsEmailSubY.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsEmailSubY.Location = new System.Drawing.Point(5, 15);
    rbIsEmailSubY.Name = "rbIsEmailSubY";
    rbIsEmailSubY.Size = new System.Drawing.Size(48, 24);
    rbIsEmailSubY.TabIndex = 0;
    rbIsEmailSubY.Text = "Yes";
//
// gbIsPaidSub
//
    gbIsPaidSub.Controls.Add(rbIsPaidSubU);
    gbIsPaidSub.Controls.Add(rbIsPaidSubN);
    gbIsPaidSub.Controls.Add(rbIsPaidSubY);
    gbIsPaidSub.Location = new System.Drawing.Point(5, 95);
    gbIsPaidSub.Name = "gbIsPaidSub";
    gbIsPaidSub.Size = new System.Drawing.Size(165, 45);
    gbIsPaidSub.TabIndex = 15;
    gbIsPaidSub.TabStop = false;
    gbIsPaidSub.Text = "Paid Submission";
//
// rbIsPaidSubU
//
    rbIsPaidSubU.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsPaidSubU.Location = new System.Drawing.Point(90, 15);
    rbIsPaidSubU.Name = "rbIsPaidSubU";
    rbIsPaidSubU.Size = new System.Drawing.Size(70, 24);
    rbIsPaidSubU.TabIndex = 2;
    rbIsPaidSubU.Text = "Unknown";
//
// rbIsPaidSubN
//
    rbIsPaidSubN.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsPaidSubN.Location = new System.Drawing.Point(50, 15);
    rbIsPaidSubN.Name = "rbIsPaidSubN";
    rbIsPaidSubN.Size = new System.Drawing.Size(48, 24);
    rbIsPaidSubN.TabIndex = 1;
    rbIsPaidSubN.Text = "No";
//
// rbIsPaidSubY
//
    rbIsPaidSubY.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsPaidSubY.Location = new System.Drawing.Point(5, 15);
    rbIsPaidSubY.Name = "rbIsPaidSubY";
    rbIsPaidSubY.Size = new System.Drawing.Size(48, 24);
    rbIsPaidSubY.TabIndex = 0;
    rbIsPaidSubY.Text = "Yes";
//
// gbIsReciSub
//
    gbIsReciSub.Controls.Add(rbIsReciSubU);
    gbIsReciSub.Controls.Add(rbIsReciSubN);
    gbIsReciSub.Controls.Add(rbIsReciSubY);
    gbIsReciSub.Location = new System.Drawing.Point(5, 50);
    gbIsReciSub.Name = "gbIsReciSub";
    gbIsReciSub.Size = new System.Drawing.Size(165, 45);
    gbIsReciSub.TabIndex = 14;
    gbIsReciSub.TabStop = false;
    gbIsReciSub.Text = "Free Reciprocal";
//
// rbIsReciSubU
//
    rbIsReciSubU.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsReciSubU.Location = new System.Drawing.Point(88, 15);
    rbIsReciSubU.Name = "rbIsReciSubU";
    rbIsReciSubU.Size = new System.Drawing.Size(70, 24);
    rbIsReciSubU.TabIndex = 2;
    rbIsReciSubU.Text = "Unknown";
//
// rbIsReciSubN
//
    rbIsReciSubN.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsReciSubN.Location = new System.Drawing.Point(50, 15);
    rbIsReciSubN.Name = "rbIsReciSubN";
    rbIsReciSubN.Size = new System.Drawing.Size(48, 24);
    rbIsReciSubN.TabIndex = 1;
    rbIsReciSubN.Text = "No";
//
// rbIsReciSubY
//
    rbIsReciSubY.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsReciSubY.Location = new System.Drawing.Point(5, 15);
    rbIsReciSubY.Name = "rbIsReciSubY";
    rbIsReciSubY.Size = new System.Drawing.Size(48, 24);
    rbIsReciSubY.TabIndex = 0;
    rbIsReciSubY.Text = "Yes";
//
// gbIsFreeSub
//
    gbIsFreeSub.Controls.Add(rbIsFreeSubU);
    gbIsFreeSub.Controls.Add(rbIsFreeSubN);
    gbIsFreeSub.Controls.Add(rbIsFreeSubY);
    gbIsFreeSub.Location = new System.Drawing.Point(5, 5);
    gbIsFreeSub.Name = "gbIsFreeSub";
    gbIsFreeSub.Size = new System.Drawing.Size(165, 45);
    gbIsFreeSub.TabIndex = 13;
    gbIsFreeSub.TabStop = false;
    gbIsFreeSub.Text = "Free Non-Reciprocal";
//
// rbIsFreeSubU
//
    rbIsFreeSubU.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsFreeSubU.Location = new System.Drawing.Point(90, 15);
    rbIsFreeSubU.Name = "rbIsFreeSubU";
    rbIsFreeSubU.Size = new System.Drawing.Size(70, 24);
    rbIsFreeSubU.TabIndex = 2;
    rbIsFreeSubU.Text = "Unknown";
//
// rbIsFreeSubN
//
    rbIsFreeSubN.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsFreeSubN.Location = new System.Drawing.Point(50, 15);
    rbIsFreeSubN.Name = "rbIsFreeSubN";
    rbIsFreeSubN.Size = new System.Drawing.Size(48, 24);
    rbIsFreeSubN.TabIndex = 1;
    rbIsFreeSubN.Text = "No";
//
// rbIsFreeSubY
//
    rbIsFreeSubY.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsFreeSubY.Location = new System.Drawing.Point(5, 15);
    rbIsFreeSubY.Name = "rbIsFreeSubY";
    rbIsFreeSubY.Size = new System.Drawing.Size(48, 24);
    rbIsFreeSubY.TabIndex = 0;
    rbIsFreeSubY.Text = "Yes";
//
// tpApp
//
    tpApp.Controls.Add(gbIsInstant);
    tpApp.Controls.Add(gbIsNotifyAccept);
    tpApp.Controls.Add(gbIsConfReqd);
    tpApp.Location = new System.Drawing.Point(4, 22);
    tpApp.Name = "tpApp";
    tpApp.Size = new System.Drawing.Size(342, 324);
    tpApp.TabIndex = 1;
    tpApp.Text = "Approval";
//
// gbIsInstant
//
    gbIsInstant.Controls.Add(rbIsInstantU);
    gbIsInstant.Controls.Add(rbIsInstantN);
    gbIsInstant.Controls.Add(rbIsInstantY);
    gbIsInstant.Location = new System.Drawing.Point(5, 5);
    gbIsInstant.Name = "gbIsInstant";
    gbIsInstant.Size = new System.Drawing.Size(165, 45);
    gbIsInstant.TabIndex = 26;
    gbIsInstant.TabStop = false;
    gbIsInstant.Text = "Instant Approval";
//
// rbIsInstantU
//
    rbIsInstantU.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsInstantU.Location = new System.Drawing.Point(90, 15);
    rbIsInstantU.Name = "rbIsInstantU";
    rbIsInstantU.Size = new System.Drawing.Size(70, 24);
    rbIsInstantU.TabIndex = 2;
    rbIsInstantU.Text = "Unknown";
//
// rbIsInstantN
//
    rbIsInstantN.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsInstantN.Location = new System.Drawing.Point(50, 15);
    rbIsInstantN.Name = "rbIsInstantN";
    rbIsInstantN.Size = new System.Drawing.Size(48, 24);
    rbIsInstantN.TabIndex = 1;
    rbIsInstantN.Text = "No";
//
// rbIsInstantY
//
    rbIsInstantY.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsInstantY.Location = new System.Drawing.Point(5, 15);
    rbIsInstantY.Name = "rbIsInstantY";
    rbIsInstantY.Size = new System.Drawing.Size(48, 24);
    rbIsInstantY.TabIndex = 0;
    rbIsInstantY.Text = "Yes";
//
// gbIsNotifyAccept
//
    gbIsNotifyAccept.Controls.Add(rbIsNotifyAcceptU);
    gbIsNotifyAccept.Controls.Add(rbIsNotifyAcceptN);
    gbIsNotifyAccept.Controls.Add(rbIsNotifyAcceptY);
    gbIsNotifyAccept.Location = new System.Drawing.Point(5, 95);
    gbIsNotifyAccept.Name = "gbIsNotifyAccept";
    gbIsNotifyAccept.Size = new System.Drawing.Size(165, 45);
    gbIsNotifyAccept.TabIndex = 18;
    gbIsNotifyAccept.TabStop = false;
    gbIsNotifyAccept.Text = "Notify Approval";
//
// rbIsNotifyAcceptU
//
    rbIsNotifyAcceptU.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsNotifyAcceptU.Location = new System.Drawing.Point(90, 15);
    rbIsNotifyAcceptU.Name = "rbIsNotifyAcceptU";
    rbIsNotifyAcceptU.Size = new System.Drawing.Size(70, 24);
    rbIsNotifyAcceptU.TabIndex = 2;
    rbIsNotifyAcceptU.Text = "Unknown";
//
// rbIsNotifyAcceptN
//
    rbIsNotifyAcceptN.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsNotifyAcceptN.Location = new System.Drawing.Point(50, 15);
    rbIsNotifyAcceptN.Name = "rbIsNotifyAcceptN";
    rbIsNotifyAcceptN.Size = new System.Drawing.Size(48, 24);
    rbIsNotifyAcceptN.TabIndex = 1;
    rbIsNotifyAcceptN.Text = "No";
//
// rbIsNotifyAcceptY
//
    rbIsNotifyAcceptY.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsNotifyAcceptY.Location = new System.Drawing.Point(5, 15);
    rbIsNotifyAcceptY.Name = "rbIsNotifyAcceptY";
    rbIsNotifyAcceptY.Size = new System.Drawing.Size(48, 24);
    rbIsNotifyAcceptY.TabIndex = 0;
    rbIsNotifyAcceptY.Text = "Yes";
//
// gbIsConfReqd
//
    gbIsConfReqd.Controls.Add(rbIsConfReqdU);
    gbIsConfReqd.Controls.Add(rbIsConfReqdN);
    gbIsConfReqd.Controls.Add(rbIsConfReqdY);
    gbIsConfReqd.Location = new System.Drawing.Point(5, 50);
    gbIsConfReqd.Name = "gbIsConfReqd";
    gbIsConfReqd.Size = new System.Drawing.Size(165, 45);
    gbIsConfReqd.TabIndex = 16;
    gbIsConfReqd.TabStop = false;
    gbIsConfReqd.Text = "Email Confirmaton Required";
//
// rbIsConfReqdU
//
    rbIsConfReqdU.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsConfReqdU.Location = new System.Drawing.Point(90, 15);
    rbIsConfReqdU.Name = "rbIsConfReqdU";
    rbIsConfReqdU.Size = new System.Drawing.Size(70, 24);
    rbIsConfReqdU.TabIndex = 2;
    rbIsConfReqdU.Text = "Unknown";
//
// rbIsConfReqdN
//
    rbIsConfReqdN.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsConfReqdN.Location = new System.Drawing.Point(50, 15);
    rbIsConfReqdN.Name = "rbIsConfReqdN";
    rbIsConfReqdN.Size = new System.Drawing.Size(48, 24);
    rbIsConfReqdN.TabIndex = 1;
    rbIsConfReqdN.Text = "No";
//
// rbIsConfReqdY
//
    rbIsConfReqdY.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsConfReqdY.Location = new System.Drawing.Point(5, 15);
    rbIsConfReqdY.Name = "rbIsConfReqdY";
    rbIsConfReqdY.Size = new System.Drawing.Size(48, 24);
    rbIsConfReqdY.TabIndex = 0;
    rbIsConfReqdY.Text = "Yes";
//
// tpRev
//
    tpRev.Controls.Add(txtStDesc);
    tpRev.Controls.Add(label6);
    tpRev.Controls.Add(txtMsnBL);
    tpRev.Controls.Add(label5);
    tpRev.Controls.Add(txtYahooBL);
    tpRev.Controls.Add(label4);
    tpRev.Controls.Add(txtGoogleBL);
    tpRev.Controls.Add(label3);
    tpRev.Controls.Add(txtAlexaRank);
    tpRev.Controls.Add(label2);
    tpRev.Controls.Add(txtGooglePR);
    tpRev.Controls.Add(btnAutoUpdate);
    tpRev.Controls.Add(cmbCateg);
    tpRev.Controls.Add(gbIsPadSup);
    tpRev.Controls.Add(gbIsLocalDL);
    tpRev.Controls.Add(gbIsVisitorVote);
    tpRev.Controls.Add(gbIsEditorVote);
    tpRev.Controls.Add(gbIsDownCounter);
    tpRev.Controls.Add(gbIsVisitCounter);
    tpRev.Controls.Add(gbIsPRPassing);
    tpRev.Controls.Add(gbIsFreeDirect);
    tpRev.Controls.Add(label1);
    tpRev.Location = new System.Drawing.Point(4, 22);
    tpRev.Name = "tpRev";
    tpRev.Size = new System.Drawing.Size(342, 324);
    tpRev.TabIndex = 2;
    tpRev.Text = "Review";
//
// txtStDesc
//
    txtStDesc.BackColor = System.Drawing.Color.LightCyan;
    txtStDesc.Location = new System.Drawing.Point(175, 230);
    txtStDesc.Multiline = true;
    txtStDesc.Name = "txtStDesc";
    txtStDesc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
    txtStDesc.Size = new System.Drawing.Size(160, 50);
    txtStDesc.TabIndex = 45;
    txtStDesc.Text = "";
//
// label6
//
    label6.Location = new System.Drawing.Point(175, 205);
    label6.Name = "label6";
    label6.Size = new System.Drawing.Size(75, 20);
    label6.TabIndex = 44;
    label6.Text = "Msn BL:";
//
// txtMsnBL
//
    txtMsnBL.BackColor = System.Drawing.Color.LightCyan;
    txtMsnBL.Location = new System.Drawing.Point(255, 205);
    txtMsnBL.Name = "txtMsnBL";
    txtMsnBL.Size = new System.Drawing.Size(80, 20);
    txtMsnBL.TabIndex = 43;
    txtMsnBL.Text = "";
//
// label5
//
    label5.Location = new System.Drawing.Point(175, 180);
    label5.Name = "label5";
    label5.Size = new System.Drawing.Size(75, 20);
    label5.TabIndex = 42;
    label5.Text = "Yahoo BL:";
//
// txtYahooBL
//
    txtYahooBL.BackColor = System.Drawing.Color.LightCyan;
    txtYahooBL.Location = new System.Drawing.Point(255, 180);
    txtYahooBL.Name = "txtYahooBL";
    txtYahooBL.Size = new System.Drawing.Size(80, 20);
    txtYahooBL.TabIndex = 41;
    txtYahooBL.Text = "";
//
// label4
//
    label4.Location = new System.Drawing.Point(175, 155);
    label4.Name = "label4";
    label4.Size = new System.Drawing.Size(75, 20);
    label4.TabIndex = 40;
    label4.Text = "Google BL:";
//
// txtGoogleBL
//
    txtGoogleBL.BackColor = System.Drawing.Color.LightCyan;
    txtGoogleBL.Location = new System.Drawing.Point(255, 155);
    txtGoogleBL.Name = "txtGoogleBL";
    txtGoogleBL.Size = new System.Drawing.Size(80, 20);
    txtGoogleBL.TabIndex = 39;
    txtGoogleBL.Text = "";
//
// label3
//
    label3.Location = new System.Drawing.Point(175, 130);
    label3.Name = "label3";
    label3.Size = new System.Drawing.Size(75, 20);
    label3.TabIndex = 38;
    label3.Text = "Alexa Rank:";
//
// txtAlexaRank
//
    txtAlexaRank.BackColor = System.Drawing.Color.LightCyan;
    txtAlexaRank.Location = new System.Drawing.Point(255, 130);
    txtAlexaRank.Name = "txtAlexaRank";
    txtAlexaRank.Size = new System.Drawing.Size(80, 20);
    txtAlexaRank.TabIndex = 37;
    txtAlexaRank.Text = "";
//
// label2
//
    label2.Location = new System.Drawing.Point(175, 105);
    label2.Name = "label2";
    label2.Size = new System.Drawing.Size(115, 20);
    label2.TabIndex = 36;
    label2.Text = "Google PageRank:";
//
// txtGooglePR
//
    txtGooglePR.BackColor = System.Drawing.Color.LightCyan;
    txtGooglePR.Location = new System.Drawing.Point(290, 105);
    txtGooglePR.Name = "txtGooglePR";
    txtGooglePR.Size = new System.Drawing.Size(45, 20);
    txtGooglePR.TabIndex = 35;
    txtGooglePR.Text = "";
//
// btnAutoUpdate
//
    btnAutoUpdate.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
    btnAutoUpdate.Location = new System.Drawing.Point(175, 285);
    btnAutoUpdate.Name = "btnAutoUpdate";
    btnAutoUpdate.Size = new System.Drawing.Size(160, 30);
    btnAutoUpdate.TabIndex = 34;
    btnAutoUpdate.Text = "Google, Alexa, Yahoo, MSN";
    btnAutoUpdate.Click += new System.EventHandler(btnAutoUpdate_Click);
//
// cmbCateg
//
    cmbCateg.BackColor = System.Drawing.Color.LightCyan;
    cmbCateg.Location = new System.Drawing.Point(175, 70);
    cmbCateg.MaxDropDownItems = 16;
    cmbCateg.Name = "cmbCateg";
    cmbCateg.Size = new System.Drawing.Size(160, 21);
    cmbCateg.TabIndex = 32;
//
// gbIsPadSup
//
    gbIsPadSup.Controls.Add(rbIsPadSupU);
    gbIsPadSup.Controls.Add(rbIsPadSupN);
    gbIsPadSup.Controls.Add(rbIsPadSupY);
    gbIsPadSup.Location = new System.Drawing.Point(175, 5);
    gbIsPadSup.Name = "gbIsPadSup";
    gbIsPadSup.Size = new System.Drawing.Size(165, 45);
    gbIsPadSup.TabIndex = 31;
    gbIsPadSup.TabStop = false;
    gbIsPadSup.Text = "Pad Supported";
//
// rbIsPadSupU
//
    rbIsPadSupU.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsPadSupU.Location = new System.Drawing.Point(90, 15);
    rbIsPadSupU.Name = "rbIsPadSupU";
    rbIsPadSupU.Size = new System.Drawing.Size(70, 24);
    rbIsPadSupU.TabIndex = 2;
    rbIsPadSupU.Text = "Unknown";
//
// rbIsPadSupN
//
    rbIsPadSupN.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsPadSupN.Location = new System.Drawing.Point(50, 15);
    rbIsPadSupN.Name = "rbIsPadSupN";
    rbIsPadSupN.Size = new System.Drawing.Size(48, 24);
    rbIsPadSupN.TabIndex = 1;
    rbIsPadSupN.Text = "No";
//
// rbIsPadSupY
//
    rbIsPadSupY.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsPadSupY.Location = new System.Drawing.Point(5, 15);
    rbIsPadSupY.Name = "rbIsPadSupY";
    rbIsPadSupY.Size = new System.Drawing.Size(48, 24);
    rbIsPadSupY.TabIndex = 0;
    rbIsPadSupY.Text = "Yes";
//
// gbIsLocalDL
//
    gbIsLocalDL.Controls.Add(rbIsLocalDLU);
    gbIsLocalDL.Controls.Add(rbIsLocalDLN);
    gbIsLocalDL.Controls.Add(rbIsLocalDLY);
    gbIsLocalDL.Location = new System.Drawing.Point(5, 275);
    gbIsLocalDL.Name = "gbIsLocalDL";
    gbIsLocalDL.Size = new System.Drawing.Size(165, 45);
    gbIsLocalDL.TabIndex = 30;
    gbIsLocalDL.TabStop = false;
    gbIsLocalDL.Text = "Local Download";
//
// rbIsLocalDLU
//
    rbIsLocalDLU.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsLocalDLU.Location = new System.Drawing.Point(90, 15);
    rbIsLocalDLU.Name = "rbIsLocalDLU";
    rbIsLocalDLU.Size = new System.Drawing.Size(70, 24);
    rbIsLocalDLU.TabIndex = 2;
    rbIsLocalDLU.Text = "Unknown";
//
// rbIsLocalDLN
//
    rbIsLocalDLN.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsLocalDLN.Location = new System.Drawing.Point(50, 15);
    rbIsLocalDLN.Name = "rbIsLocalDLN";
    rbIsLocalDLN.Size = new System.Drawing.Size(48, 24);
    rbIsLocalDLN.TabIndex = 1;
    rbIsLocalDLN.Text = "No";
//
// rbIsLocalDLY
//
    rbIsLocalDLY.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsLocalDLY.Location = new System.Drawing.Point(5, 15);
    rbIsLocalDLY.Name = "rbIsLocalDLY";
    rbIsLocalDLY.Size = new System.Drawing.Size(48, 24);
    rbIsLocalDLY.TabIndex = 0;
    rbIsLocalDLY.Text = "Yes";
//
// gbIsVisitorVote
//
    gbIsVisitorVote.Controls.Add(rbIsVisitorVoteU);
    gbIsVisitorVote.Controls.Add(rbIsVisitorVoteN);
    gbIsVisitorVote.Controls.Add(rbIsVisitorVoteY);
    gbIsVisitorVote.Location = new System.Drawing.Point(5, 230);
    gbIsVisitorVote.Name = "gbIsVisitorVote";
    gbIsVisitorVote.Size = new System.Drawing.Size(165, 45);
    gbIsVisitorVote.TabIndex = 29;
    gbIsVisitorVote.TabStop = false;
    gbIsVisitorVote.Text = "Visitor Vote";
//
// rbIsVisitorVoteU
//
    rbIsVisitorVoteU.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsVisitorVoteU.Location = new System.Drawing.Point(90, 15);
    rbIsVisitorVoteU.Name = "rbIsVisitorVoteU";
    rbIsVisitorVoteU.Size = new System.Drawing.Size(70, 24);
    rbIsVisitorVoteU.TabIndex = 2;
    rbIsVisitorVoteU.Text = "Unknown";
//
// rbIsVisitorVoteN
//
    rbIsVisitorVoteN.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsVisitorVoteN.Location = new System.Drawing.Point(50, 15);
    rbIsVisitorVoteN.Name = "rbIsVisitorVoteN";
    rbIsVisitorVoteN.Size = new System.Drawing.Size(48, 24);
    rbIsVisitorVoteN.TabIndex = 1;
    rbIsVisitorVoteN.Text = "No";
//
// rbIsVisitorVoteY
//
    rbIsVisitorVoteY.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsVisitorVoteY.Location = new System.Drawing.Point(5, 15);
    rbIsVisitorVoteY.Name = "rbIsVisitorVoteY";
    rbIsVisitorVoteY.Size = new System.Drawing.Size(48, 24);
    rbIsVisitorVoteY.TabIndex = 0;
    rbIsVisitorVoteY.Text = "Yes";
//
// gbIsEditorVote
//
    gbIsEditorVote.Controls.Add(rbIsEditorVoteU);
    gbIsEditorVote.Controls.Add(rbIsEditorVoteN);
    gbIsEditorVote.Controls.Add(rbIsEditorVoteY);
    gbIsEditorVote.Location = new System.Drawing.Point(5, 185);
    gbIsEditorVote.Name = "gbIsEditorVote";
    gbIsEditorVote.Size = new System.Drawing.Size(165, 45);
    gbIsEditorVote.TabIndex = 28;
    gbIsEditorVote.TabStop = false;
    gbIsEditorVote.Text = "Editor Vote";
//
// rbIsEditorVoteU
//
    rbIsEditorVoteU.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsEditorVoteU.Location = new System.Drawing.Point(90, 15);
    rbIsEditorVoteU.Name = "rbIsEditorVoteU";
    rbIsEditorVoteU.Size = new System.Drawing.Size(70, 24);
    rbIsEditorVoteU.TabIndex = 2;
    rbIsEditorVoteU.Text = "Unknown";
//
// rbIsEditorVoteN
//
    rbIsEditorVoteN.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsEditorVoteN.Location = new System.Drawing.Point(50, 15);
    rbIsEditorVoteN.Name = "rbIsEditorVoteN";
    rbIsEditorVoteN.Size = new System.Drawing.Size(48, 24);
    rbIsEditorVoteN.TabIndex = 1;
    rbIsEditorVoteN.Text = "No";
//
// rbIsEditorVoteY
//
    rbIsEditorVoteY.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsEditorVoteY.Location = new System.Drawing.Point(5, 15);
    rbIsEditorVoteY.Name = "rbIsEditorVoteY";
    rbIsEditorVoteY.Size = new System.Drawing.Size(48, 24);
    rbIsEditorVoteY.TabIndex = 0;
    rbIsEditorVoteY.Text = "Yes";
//
// gbIsDownCounter
//
    gbIsDownCounter.Controls.Add(rbIsDownCounterU);
    gbIsDownCounter.Controls.Add(rbIsDownCounterN);
    gbIsDownCounter.Controls.Add(rbIsDownCounterY);
    gbIsDownCounter.Location = new System.Drawing.Point(5, 140);
    gbIsDownCounter.Name = "gbIsDownCounter";
    gbIsDownCounter.Size = new System.Drawing.Size(165, 45);
    gbIsDownCounter.TabIndex = 27;
    gbIsDownCounter.TabStop = false;
    gbIsDownCounter.Text = "Download Counter";
//
// rbIsDownCounterU
//
    rbIsDownCounterU.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsDownCounterU.Location = new System.Drawing.Point(90, 15);
    rbIsDownCounterU.Name = "rbIsDownCounterU";
    rbIsDownCounterU.Size = new System.Drawing.Size(70, 24);
    rbIsDownCounterU.TabIndex = 2;
    rbIsDownCounterU.Text = "Unknown";
//
// rbIsDownCounterN
//
    rbIsDownCounterN.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsDownCounterN.Location = new System.Drawing.Point(50, 15);
    rbIsDownCounterN.Name = "rbIsDownCounterN";
    rbIsDownCounterN.Size = new System.Drawing.Size(48, 24);
    rbIsDownCounterN.TabIndex = 1;
    rbIsDownCounterN.Text = "No";
//
// rbIsDownCounterY
//
    rbIsDownCounterY.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsDownCounterY.Location = new System.Drawing.Point(5, 15);
    rbIsDownCounterY.Name = "rbIsDownCounterY";
    rbIsDownCounterY.Size = new System.Drawing.Size(48, 24);
    rbIsDownCounterY.TabIndex = 0;
    rbIsDownCounterY.Text = "Yes";
//
// gbIsVisitCounter
//
    gbIsVisitCounter.Controls.Add(rbIsVisitCounterU);
    gbIsVisitCounter.Controls.Add(rbIsVisitCounterN);
    gbIsVisitCounter.Controls.Add(rbIsVisitCounterY);
    gbIsVisitCounter.Location = new System.Drawing.Point(5, 95);
    gbIsVisitCounter.Name = "gbIsVisitCounter";
    gbIsVisitCounter.Size = new System.Drawing.Size(165, 45);
    gbIsVisitCounter.TabIndex = 26;
    gbIsVisitCounter.TabStop = false;
    gbIsVisitCounter.Text = "Visit Counter";
//
// rbIsVisitCounterU
//
    rbIsVisitCounterU.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsVisitCounterU.Location = new System.Drawing.Point(90, 15);
    rbIsVisitCounterU.Name = "rbIsVisitCounterU";
    rbIsVisitCounterU.Size = new System.Drawing.Size(70, 24);
    rbIsVisitCounterU.TabIndex = 2;
    rbIsVisitCounterU.Text = "Unknown";
//
// rbIsVisitCounterN
//
    rbIsVisitCounterN.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsVisitCounterN.Location = new System.Drawing.Point(50, 15);
    rbIsVisitCounterN.Name = "rbIsVisitCounterN";
    rbIsVisitCounterN.Size = new System.Drawing.Size(48, 24);
    rbIsVisitCounterN.TabIndex = 1;
    rbIsVisitCounterN.Text = "No";
//
// rbIsVisitCounterY
//
    rbIsVisitCounterY.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsVisitCounterY.Location = new System.Drawing.Point(5, 15);
    rbIsVisitCounterY.Name = "rbIsVisitCounterY";
    rbIsVisitCounterY.Size = new System.Drawing.Size(48, 24);
    rbIsVisitCounterY.TabIndex = 0;
    rbIsVisitCounterY.Text = "Yes";
//
// gbIsPRPassing
//
    gbIsPRPassing.Controls.Add(rbIsPRPassingU);
    gbIsPRPassing.Controls.Add(rbIsPRPassingN);
    gbIsPRPassing.Controls.Add(rbIsPRPassingY);
    gbIsPRPassing.Location = new System.Drawing.Point(5, 50);
    gbIsPRPassing.Name = "gbIsPRPassing";
    gbIsPRPassing.Size = new System.Drawing.Size(165, 45);
    gbIsPRPassing.TabIndex = 25;
    gbIsPRPassing.TabStop = false;
    gbIsPRPassing.Text = "Page Rank Passing";
//
// rbIsPRPassingU
//
    rbIsPRPassingU.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsPRPassingU.Location = new System.Drawing.Point(90, 15);
    rbIsPRPassingU.Name = "rbIsPRPassingU";
    rbIsPRPassingU.Size = new System.Drawing.Size(70, 24);
    rbIsPRPassingU.TabIndex = 2;
    rbIsPRPassingU.Text = "Unknown";
//
// rbIsPRPassingN
//
    rbIsPRPassingN.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsPRPassingN.Location = new System.Drawing.Point(50, 15);
    rbIsPRPassingN.Name = "rbIsPRPassingN";
    rbIsPRPassingN.Size = new System.Drawing.Size(48, 24);
    rbIsPRPassingN.TabIndex = 1;
    rbIsPRPassingN.Text = "No";
//
// rbIsPRPassingY
//
    rbIsPRPassingY.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsPRPassingY.Location = new System.Drawing.Point(5, 15);
    rbIsPRPassingY.Name = "rbIsPRPassingY";
    rbIsPRPassingY.Size = new System.Drawing.Size(48, 24);
    rbIsPRPassingY.TabIndex = 0;
    rbIsPRPassingY.Text = "Yes";
//
// gbIsFreeDirect
//
    gbIsFreeDirect.Controls.Add(rbIsFreeDirectU);
    gbIsFreeDirect.Controls.Add(rbIsFreeDirectN);
    gbIsFreeDirect.Controls.Add(rbIsFreeDirectY);
    gbIsFreeDirect.Location = new System.Drawing.Point(5, 6);
    gbIsFreeDirect.Name = "gbIsFreeDirect";
    gbIsFreeDirect.Size = new System.Drawing.Size(165, 45);
    gbIsFreeDirect.TabIndex = 24;
    gbIsFreeDirect.TabStop = false;
    gbIsFreeDirect.Text = "Free Link Direct";
//
// rbIsFreeDirectU
//
    rbIsFreeDirectU.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsFreeDirectU.Location = new System.Drawing.Point(90, 15);
    rbIsFreeDirectU.Name = "rbIsFreeDirectU";
    rbIsFreeDirectU.Size = new System.Drawing.Size(70, 24);
    rbIsFreeDirectU.TabIndex = 2;
    rbIsFreeDirectU.Text = "Unknown";
//
// rbIsFreeDirectN
//
    rbIsFreeDirectN.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsFreeDirectN.Location = new System.Drawing.Point(50, 15);
    rbIsFreeDirectN.Name = "rbIsFreeDirectN";
    rbIsFreeDirectN.Size = new System.Drawing.Size(48, 24);
    rbIsFreeDirectN.TabIndex = 1;
    rbIsFreeDirectN.Text = "No";
//
// rbIsFreeDirectY
//
    rbIsFreeDirectY.FlatStyle = System.Windows.Forms.FlatStyle.System;
    rbIsFreeDirectY.Location = new System.Drawing.Point(5, 15);
    rbIsFreeDirectY.Name = "rbIsFreeDirectY";
    rbIsFreeDirectY.Size = new System.Drawing.Size(48, 24);
    rbIsFreeDirectY.TabIndex = 0;
    rbIsFreeDirectY.Text = "Yes";
//
// label1
//
    label1.Location = new System.Drawing.Point(175, 55);
    label1.Name = "label1";
    label1.Size = new System.Drawing.Size(160, 20);
    label1.TabIndex = 33;
    label1.Text = "Category:";
//
// btnOK
//
    btnOK.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
    btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
    btnOK.Location = new System.Drawing.Point(145, 360);
    btnOK.Name = "btnOK";
    btnOK.Size = new System.Drawing.Size(70, 25);
    btnOK.TabIndex = 25;
    btnOK.Text = "OK";
    btnOK.Click += new System.EventHandler(this.btnOK_Click);
//
// btnCancel
//
    btnCancel.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
    btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
    btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
    btnCancel.Location = new System.Drawing.Point(280, 360);
    btnCancel.Name = "btnCancel";
    btnCancel.Size = new System.Drawing.Size(70, 25);
    btnCancel.TabIndex = 26;
    btnCancel.Text = "Cancel";
    btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
//
// btnUndo
//
    btnUndo.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
    btnUndo.FlatStyle = System.Windows.Forms.FlatStyle.System;
    btnUndo.Location = new System.Drawing.Point(10, 360);
    btnUndo.Name = "btnUndo";
    btnUndo.Size = new System.Drawing.Size(70, 25);
    btnUndo.TabIndex = 27;
    btnUndo.Text = "Undo";
    btnUndo.Click += new System.EventHandler(this.btnUndo_Click);
//
// frmSite
//
    this.AcceptButton = btnOK;
    this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
    this.CancelButton = btnCancel;
    this.ClientSize = new System.Drawing.Size(357, 391);
    this.Controls.Add(btnUndo);
    this.Controls.Add(btnCancel);
    this.Controls.Add(btnOK);
    this.Controls.Add(tabSite);
    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
    this.HelpButton = true;
    Helper.SetHelpKeyword(this, "start/update-site-info.html");
    Helper.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TopicId);
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = "frmSite";
    Helper.SetShowHelp(this, true);
    this.ShowInTaskbar = false;
    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
    this.Text = "Site Info";
    this.tabSite.ResumeLayout(false);
    tpSub.ResumeLayout(false);
    gbIsExcluded.ResumeLayout(false);
    gbIsInactive.ResumeLayout(false);
    gbIsProb.ResumeLayout(false);
    gbIsEnglish.ResumeLayout(false);
    gbIsFreeDeep.ResumeLayout(false);
    gbIsFreeMulti.ResumeLayout(false);
    gbIsCodeReqd.ResumeLayout(false);
    gbIsPwdReqd.ResumeLayout(false);
    gbIsUidReqd.ResumeLayout(false);
    gbIsRegReqd.ResumeLayout(false);
    gbIsEmailSub.ResumeLayout(false);
    gbIsPaidSub.ResumeLayout(false);
    gbIsReciSub.ResumeLayout(false);
    gbIsFreeSub.ResumeLayout(false);
    tpApp.ResumeLayout(false);
    gbIsInstant.ResumeLayout(false);
    gbIsNotifyAccept.ResumeLayout(false);
    gbIsConfReqd.ResumeLayout(false);
    tpRev.ResumeLayout(false);
    gbIsPadSup.ResumeLayout(false);
    gbIsLocalDL.ResumeLayout(false);
    gbIsVisitorVote.ResumeLayout(false);
    gbIsEditorVote.ResumeLayout(false);
    gbIsDownCounter.ResumeLayout(false);
    gbIsVisitCounter.ResumeLayout(false);
    gbIsPRPassing.ResumeLayout(false);
    gbIsFreeDirect.ResumeLayout(false);
    this.ResumeLayout(false);
 } //InitializeComponent
#endregion

#region Control Events
  /// <summary>
  /// The OK path writes the controls into the row before closing. If ReadData throws on bad input,
  /// the Close below is not reached from this handler.
  /// The button sets no DialogResult: Mono raises Closing as soon as one is set, before this handler
  /// runs, so a failed OK was never undone. A failed OK closes without the flag, which undoes it.
  /// </summary>
  private void btnOK_Click(object sender, System.EventArgs e) {
    try { ReadData(); } catch { Close(); throw; }
    // Set before Close so frmSite_Closing sees it and does not undo the values just written.
    btnClosing = true;
    Close();
  }
  /// <summary>
  /// True once OK or Cancel has started the close. frmSite_Closing reads it to avoid running the
  /// cancel path a second time.
  /// </summary>
  private bool btnClosing = false;
  /// <summary>
  /// Also reached through the Escape key because the form sets this button as its CancelButton, and
  /// from frmSite_Closing with null arguments.
  /// </summary>
  private void btnCancel_Click(object sender, System.EventArgs e) {
    // Hands the revert to the main window's own Undo handler, passing nulls for sender and event
    // arguments.
    KBFMisc.AppWindow.btnUndo_Click(null,null);
    btnClosing = true;
    Close();
  } //btnCancel_Click
  /// <summary>
  /// Refreshes the ranking and backlink figures for this site online and copies the results into
  /// the text boxes without saving them.
  /// </summary>
  private void btnAutoUpdate_Click(object sender, System.EventArgs e) {
    // Does nothing when KBFTurtles reports no connection, so the boxes keep whatever the user has
    // typed.
    if( !KBFTurtles.Connected() ) return;
    string strData;
    string strUrl="";
    DataRow siteDr;
    siteDr = KBFMisc.AppWindow.SiteRow();
    if (siteDr != null ){
      // The address is the row's Www column joined directly to the text of the main window's
      // lstSite list, with no separator added.
      strUrl = siteDr["Www"].ToString() + KBFMisc.AppWindow.lstSite.Text;
      KBFMisc.AppWindow.SingleSiteUpdate(siteDr, strUrl);
      // The row is fetched again after the update so the refreshed column values are the ones read
      // below.
      siteDr = KBFMisc.AppWindow.SiteRow();
      // Overwrites all five figure boxes and the description, discarding anything typed there. The
      // flags and category are left alone, and ReadData writes these values to the row only if OK
      // is pressed.
      strData = siteDr["GooglePR"].ToString();
      this.txtGooglePR.Text = strData;
      strData = siteDr["AlexaRank"].ToString();
      this.txtAlexaRank.Text = strData ;
      strData = siteDr["GoogleBL"].ToString();
      this.txtGoogleBL.Text = strData ;
      strData = siteDr["YahooBL"].ToString();
      this.txtYahooBL.Text = strData ;
      strData = siteDr["MsnBL"].ToString();
      this.txtMsnBL.Text = strData ;
      strData = siteDr["StDesc"].ToString();
      this.txtStDesc.Text = strData ;
    } //if row
  } //btnAutoUpdate_Click
  /// <summary>
  /// Reverts through the main window and then reloads every control from the row, so the form shows
  /// the restored values and stays open.
  /// </summary>
  private void btnUndo_Click(object sender, System.EventArgs e) {
    KBFMisc.AppWindow.btnUndo_Click(null,null);
    ShowData();
  } //btnUndo_Click
  /// <summary>
  /// Runs for every close. Unless OK or Cancel already set btnClosing, the close goes through
  /// btnCancel_Click, which undoes the changes and sets the flag.
  /// </summary>
  private void frmSite_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
    if (! btnClosing) btnCancel_Click(null, null);
  } //frmSite_Closing
#endregion

} // frmSite class
// #########################################
} // MiroVan namespace
