/*
 * Shared static state for the whole application: options for site update and submit runs, find and
 * search settings, the config and option objects, and the main window. The delegates wrap calls
 * into AppWindow so other code can reach the browser window through them. Every one of them needs
 * AppWindow to be set, which Main does before starting the message loop.
 */
namespace MiroVan{
	public sealed class KBFMisc{
		public static uint ProfColor;
		public static bool ProfShowLen;
		public static int SiteUpdateFld;
		public static string SiteFilterID;
		public static string SiteSearchText;
		public static string SiteSearchPhrase;
		public static string FindSiteText;
		public static int FindSiteMode;
		public static int FindSiteScope;
		/// <summary>
		/// The upd* flags default to true for the ranking and backlink/index fields and to false
		/// for the rest.
		/// </summary>
		public static bool updGPR = true;
		public static bool updAR = true;
		public static bool updGBL = true;
		public static bool updYBL = true;
		public static bool updMBL = true;
		public static bool updABL = true;
		public static bool updGIP = true;
		public static bool updYIP = true;
		public static bool updMIP = true;
		public static bool updAIP = true;
		public static bool updCDate = false;
		public static bool updEmail = false;
		public static bool updSD = false;
		public static bool updPow = false;
		public static bool updAStatus = false;
		public static bool updVSubmit = false;
		public static bool updVSearch = false;
		public static int SiteUpdateMax = 100;
		public static bool SiteUpdateStart = false;
		public static bool SiteUpdateIfNull = true;
		public static string SubmitRepFlds;
		public static string SiteSubmitPid;
		public static int SiteSubmitMax;
		public static bool SiteSubmitStart;
		
		public static KBFConfig Config = new KBFConfig();
		public static KBFOpts Opts = new KBFOpts();

		/// <summary>
		/// Values used as limits by the code that reads them.
		/// </summary>
		public static int MAX_LOGLIST_SIZE = 1000;

		public static string PrfFID = "";
		
		public static string XmlDb = "KbfXmlDb";

		public static frmBrowser AppWindow;

		/// <summary>
		/// Each delegate is created once at type initialisation and points at one of the private
		/// wrappers below.
		/// </summary>
		public static DelegateSiteUrl			m_DelegateSiteUrl	 = new DelegateSiteUrl(SiteUrl);
		public static DelegateSaveSite			m_DelegateSaveSite	 = new DelegateSaveSite(SaveSite);
		public static DelegateSiteRow			m_DelegateSiteRow	 = new DelegateSiteRow(SiteRow);
		public static DelegateSiteUrl2			m_DelegateSiteUrl2	 = new DelegateSiteUrl2(SiteUrl2);
		public static DelegateAutoSubmit		m_DelegateAutoSubmit = new DelegateAutoSubmit(AutoSubmit);
        
        /// <summary>
        /// Selecting index i and calling SelectSite updates the window before the list's text for
        /// that item is returned.
        /// </summary>
        private static string SiteUrl(int i){
			KBFMisc.AppWindow.lstSite.SelectedIndex = i;
			KBFMisc.AppWindow.SelectSite();
			return KBFMisc.AppWindow.lstSite.Text;
		}
		
		private static System.Data.DataRow SiteRow(){
			return KBFMisc.AppWindow.SiteRow();
		}
		/// <summary>
		/// Joins the row's Www value with the currently selected list text.
		/// </summary>
		private static string SiteUrl2(System.Data.DataRow dr){
			return dr["Www"].ToString() + KBFMisc.AppWindow.lstSite.Text;
		}
		private static void SaveSite(){
			// Calls the save button handler directly with null sender and event arguments.
			KBFMisc.AppWindow.btnSave_Click(null, null);
		}
		private static string AutoSubmit(){
			return KBFMisc.AppWindow.AutoSubmit();
		}
	}
}
