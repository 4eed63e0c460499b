/*
 * Holds one user's current browse filter and turns it into SQL for the KSite and KSubmit tables.
 * CurFilterMode decides where each clause comes from. Mode 0 builds it from the Cur* choice
 * fields, mode 1 uses the edited text in CurSiteOrder, CurSiteFilter and CurSubmitFilter, and mode
 * 2 reads a saved KFilter row named by CurFilterID. SiteSQL and SubmitSQL assemble the query,
 * where a $SHOW or $HIDE marker in the submit clause keeps or drops sites that have matching
 * submissions. InsertScopeStateSet then adds the regular/blocked and profile-scope conditions, and
 * GetUserData/SetUserData move every field through KBFConn as one 30-slot array.
 */
using System;
using Reuse;
using System.Text.RegularExpressions;

namespace MiroVan{
	public class KBFilter{
		public string	CurUser = "";
		public string	CurSort = "STDOMAIN";
		public string	CurOrder = "";
		/// <summary>
		/// "(Any)" and the other bracketed values are pseudo-values that DummyFilter turns into no
		/// condition or into a null test, never into a literal comparison.
		/// </summary>
		public string	CurCID = "(Any)";
		public string	CurFree = "(Any)";
		public string	CurReci = "(Any)";
		public string	CurPaid = "(Any)";
		public string	CurStatus = "(Any)";
		
		public bool		CurIsSDFrom = false;
		public DateTime	CurSDFrom = System.DateTime.Today;
		public bool		CurIsSDTo = false;
		public DateTime	CurSDTo = System.DateTime.Today;
	
		public string	CurFilterUser = "";
		public string	CurIsFld = "";
		public string	CurIsVal = "(Known)";
		public string	CurPID = "(Any)";
		
		public string	CurSiteOrder = "";
		public string	CurSiteFilter = "";
		public string	CurSubmitFilter = "";
		
		public string	CurFilterID = "";
		/// <summary>
		/// 0 builds clauses from the Cur* fields, 1 uses the free-text filter fields, and 2 uses
		/// the preset named by CurFilterID; SiteSQL and SubmitSQL branch on it.
		/// </summary>
		public int		CurFilterMode = 0;
		public string	CurPwd = "";

		public string	CurSCID = "(Any)";

		public bool	CurIsAdmin = false;

		public string	ActivePID = "";

		public string CurRegPID = "";
        public bool CurIsFiltered = false;
        public bool CurIsProfScope = true;
        public bool CurIsRegular = true;
        public string ActivePRJID = "";

        /// <summary>
        /// regularSites counts a null flag as 'N', so a site with no flags set is regular;
        /// blockedSites matches a site with any one flag set to 'Y'.
        /// </summary>
        private string regularSites = "(IsInactive='N' Or IsInactive Is Null) AND (IsProblem='N' Or IsProblem Is Null) AND (IsExcluded='N' Or IsExcluded Is Null)";
        private string blockedSites = "(IsInactive='Y' OR IsProblem='Y' OR IsExcluded='Y')";

        /// <summary>
        /// Set by ApplySQL to tell whether the last applied site query used the filter or listed
        /// every site.
        /// </summary>
        public bool IsApplied = false;

		
		public KBFilter(){}
		/// <summary>
		/// Every field is a string, bool, int or DateTime, so the shallow copy shares no mutable
		/// state with the original.
		/// </summary>
		public KBFilter Clone(){
			return (KBFilter)MemberwiseClone();
		}

		/// <summary>
		/// "Y" gives "Yes", "N" gives "No", and any other value, including empty, is returned
		/// unchanged.
		/// </summary>
		public string MapYN(string resp){
			return resp == "Y" ? "Yes" : resp == "N" ? "No" : resp; 
		}
		/// <summary>
		/// Unknown sort columns fall back to 0, the same index as STDOMAIN.
		/// </summary>
		public int MapSort(){
			switch(CurSort){
				case "STDOMAIN": return 0;
				case "GooglePR":	return 1;
				case "AlexaRank":	return 2;
				case "FreeWaitDay": return 3;
			}
			return 0;
		}
		/// <summary>
		/// Any non-empty CurOrder suffix counts as 1.
		/// </summary>
		public int MapOrder(){
			return CurOrder == "" ? 0 : 1;
		}

		/// <summary>
		/// Slot positions must match SetUserData exactly. Slots 9 and 11 may be empty, and then the
		/// dates keep their current values. Config and options are re-read afterwards.
		/// </summary>
		public void GetUserData(){
			object[] data = KBFConn.GetUserData(CurUser);
			CurUser	=	data[ 0].ToString();
			CurSort	=	data[ 1].ToString();
			CurOrder =	data[ 2].ToString();
			CurCID	=	data[ 3].ToString();
			CurFree	=	data[ 4].ToString();
			CurReci	=	data[ 5].ToString();
			CurPaid	=	data[ 6].ToString();
			CurStatus=	data[ 7].ToString();
			CurIsSDFrom =	System.Convert.ToBoolean(data[ 8]);
            if (data[9].ToString() != "") CurSDFrom = System.Convert.ToDateTime(data[9].ToString());
			CurIsSDTo =	System.Convert.ToBoolean(data[10]);
            if (data[11].ToString() != "") CurSDTo = System.Convert.ToDateTime(data[11].ToString());
			CurFilterUser	=	data[12].ToString();
			CurIsFld	=	data[13].ToString();
			CurIsVal	=	data[14].ToString();
			CurPID		=	data[15].ToString();
			
			CurSiteOrder	=		data[16].ToString();
			CurSiteFilter	=		data[17].ToString();
			CurSubmitFilter	=		data[18].ToString();
			
			CurFilterID		=		data[19].ToString();
			CurFilterMode	=	System.Convert.ToInt32(data[20]);
			CurPwd			=		data[21].ToString();

			CurSCID			=		data[22].ToString();
			
			CurIsAdmin		=	System.Convert.ToBoolean(data[23]);

			ActivePID		=		data[24].ToString();

			CurRegPID		=		data[25].ToString();
            CurIsFiltered	=	    System.Convert.ToBoolean(data[26]);
            CurIsProfScope	=	    System.Convert.ToBoolean(data[27]);
            CurIsRegular	=	    System.Convert.ToBoolean(data[28]);
            ActivePRJID		=		data[29].ToString();

			KBFMisc.Config.ReadKeysFromConfig();
			KBFMisc.Opts.ReadKeysFromOpts();
		}
		/// <summary>
		/// Fills the same 30 slots in the same order GetUserData reads them. It then records
		/// CurUser as the last user and writes both config and options.
		/// </summary>
		public void SetUserData(){
			object[] data = new object[30];
			data[ 0]=CurUser;
			data[ 1]=CurSort;
			data[ 2]=CurOrder;
			data[ 3]=CurCID;
			data[ 4]=CurFree;
			data[ 5]=CurReci;
			data[ 6]=CurPaid;
			data[ 7]=CurStatus;
			data[ 8]=CurIsSDFrom;
			data[ 9]=CurSDFrom;
			data[10]=CurIsSDTo;
			data[11]=CurSDTo;
			data[12]=CurFilterUser;
			data[13]=CurIsFld;
			data[14]=CurIsVal;
			data[15]=CurPID;
			
			data[16]=CurSiteOrder;
			data[17]=CurSiteFilter;
			data[18]=CurSubmitFilter;
			
			// An empty filter id is stored as null rather than as an empty string.
			data[19]=CurFilterID == "" ? null : CurFilterID;
			data[20]=CurFilterMode;
			data[21]=CurPwd;

			data[22]=CurSCID;

			data[23]=CurIsAdmin;

			data[24]=ActivePID;

			data[25]=CurRegPID;
            data[26]=CurIsFiltered;
            data[27]=CurIsProfScope;
            data[28]=CurIsRegular;
            data[29]=ActivePRJID;

			KBFConn.SetUserData(data, CurUser);
			KBFMisc.Config.LastUser = CurUser;
			KBFMisc.Config.WriteKeysToConfig();
			KBFMisc.Opts.WriteKeysToOpts();
		}

		/// <summary>
		/// Resets only the choice fields. User, password, mode, admin flag and preset id are left
		/// alone. CurIsVal becomes "(Any)", while the field's initial value is "(Known)". The text
		/// filters are then regenerated so they match the reset state.
		/// </summary>
		public void ClearFilter(){
			CurSort = "STDOMAIN";
			CurOrder = "";
			CurCID = "(Any)";
			CurFree = "(Any)";
			CurReci = "(Any)";
			CurPaid = "(Any)";
			CurStatus = "(Any)";
			CurIsSDFrom = CurIsSDTo = false;
			CurSDFrom = CurSDTo = System.DateTime.Today;
			CurFilterUser = "";
			CurIsFld = "";
			CurIsVal = "(Any)";
			CurPID = "(Any)";
			CurSCID = "(Any)";

			GenerateAutoSQL();
		}
		/// <summary>
		/// Copies the mode-0 clauses into the text fields, so mode 1 starts from what the choices
		/// currently produce.
		/// </summary>
		public void GenerateAutoSQL(){
			CurSiteOrder	= SiteOrder();
			CurSiteFilter	= SiteFilter(false);
			CurSubmitFilter = SubmitFilter();
		}

		/// <summary>
		/// A $SHOW marker is simply removed. A $HIDE marker is removed and the condition is negated
		/// by turning WHERE into "WHERE NOT(" and closing the bracket. For example, "$HIDE WHERE
		/// USERNAME='a'" becomes " NOT( USERNAME='a')" after Where strips the WHERE, and that is
		/// joined to the SELECT with WHERE.
		/// </summary>
		public string SubmitSQL(string strFlds){
			string sql = "";
			
			string s3 = "SELECT " + strFlds + " FROM KSubmit ";
			string s31 = "";
			switch(CurFilterMode){
				case 0: s31 = SubmitFilter(); break;
				case 1: s31 = FormatSubmitFilter(CurSubmitFilter); break;
				case 2: s31 = SubmitFilterPreset(); break;
			}

			s31 = s31.Trim();
			if (s31 == ""){
				sql = s3; // no where clause, can't check for $SHOW and $HIDE
			}
			else{
				Match m3 = Regex.Match(s31, @"\$SHOW", RegexOptions.IgnoreCase);
				Match m4 = Regex.Match(s31, @"\$HIDE", RegexOptions.IgnoreCase);
				bool show = m3.Success;
				bool hide = m4.Success;
				if (show){
					s31 = Regex.Replace(s31, @"\$SHOW", "", RegexOptions.IgnoreCase);
				}
				else if (hide){
					s31 = Regex.Replace(s31, @"\$HIDE", "", RegexOptions.IgnoreCase);
					if (s31 != "")
					s31 = Regex.Replace(s31, "WHERE", "WHERE NOT(", RegexOptions.IgnoreCase) + ")";
				}
				sql = Where(false, s3, s31);
			}

			sql = sql.Replace("  ", " ");
			return sql;
		}
		public string FormSQL(string strFlds, bool order){
			string sql = "SELECT " + strFlds + " FROM KSField WHERE SDOMAIN IN (" + SiteSQL("STDOMAIN", false) + ")";

			return order ? sql + " ORDER BY SDOMAIN, FID" : sql;
		}
		public string SiteSQL(string strFlds, bool order){
			int submit;
			return SiteSQL(strFlds, order, out submit);
		}
		/// <summary>
		/// submit reports how the submit clause was used: 0 for none or a plain condition, 1 for
		/// $SHOW and -1 for $HIDE. CountSQL passes it on to CountSiteFilter.
		/// </summary>
		public string SiteSQL(string strFlds, bool order, out int submit){
			string sql = "";
			string s1 = "";
			string s2 = "";
			string s21 = "";
			string s22 = "";

			switch(CurFilterMode){
				case 0: 
					s21 = order ? SiteOrder() : "";
					s22 = SiteFilter(false); 
					s2 = SubmitFilter(); 
					break;
				case 1:
					// Mode 1 writes the formatted text back into the fields, so the added prefixes
					// and the replaced date tokens persist.
					CurSiteOrder = FormatSiteOrder(CurSiteOrder);
					CurSiteFilter = FormatSiteFilter(CurSiteFilter);
					CurSubmitFilter = FormatSubmitFilter(CurSubmitFilter);
					s21 = order ? CurSiteOrder : ""; 
					s22 = CurSiteFilter;
					s2 = CurSubmitFilter;
					break;
				case 2:
					s21 = order ? SiteOrderPreset() : "";
					s22 = SiteFilterPreset();
					s2 = SubmitFilterPreset();
					break;
			}

			s21 = s21.Trim();
			s22 = s22.Trim();
			s2 = s2.Trim();

			submit = 0;
			if (s2 == ""){
				s1 = "SELECT " + strFlds + " FROM KSite";
				sql = s1 + " " + s22 + " " + s21;
			}
			else{
				Match m3 = Regex.Match(s2, @"\$SHOW", RegexOptions.IgnoreCase);
				Match m4 = Regex.Match(s2, @"\$HIDE", RegexOptions.IgnoreCase);
				bool show = m3.Success;
				bool hide = m4.Success;
				// Without a marker, the site filter is joined first with WHERE and the submit
				// condition is then added with AND, or with WHERE when there is no site filter.
				if (!(show || hide)){
					s1 = "SELECT " + strFlds + " FROM KSite";
					sql = Where(s22 != "", Where(false, s1, s22), s2) + " " + s21 ;
				}
				else if (show){
					// The subquery lists domains with matching submissions, and the inner join
					// keeps only those sites. DISTINCT KSite.* is used when ordering so that a
					// site with several submissions appears once. The fixed WHERE lets the site
					// filter be added with AND.
					s2 = Regex.Replace(s2, @"\$SHOW", "", RegexOptions.IgnoreCase);
					strFlds = order ? "DISTINCT KSite.*" : strFlds;
					string s30 = Where(false, "SELECT SMDOMAIN FROM KSubmit", s2);
					s1 = "SELECT " + strFlds + " FROM (" + s30 + ") KSubmit INNER JOIN KSite ON KSubmit.SMDOMAIN = KSite.STDOMAIN WHERE SMDOMAIN Is Not Null";  // for order by !
					sql = Where(true, s1, s22) + " " + s21;
					submit = 1;
				}
				else if (hide){
					// The right join keeps every site, and "SMDOMAIN Is Null" then keeps only
					// sites with no matching submission.
					s2 = Regex.Replace(s2, @"\$HIDE", "", RegexOptions.IgnoreCase);
					strFlds = order ? "DISTINCT KSite.*" : strFlds;
					string s30 = Where(false, "SELECT SMDOMAIN FROM KSubmit", s2);
					s1 = "SELECT " + strFlds + " FROM (" + s30 + ") KSubmit RIGHT JOIN KSite ON KSubmit.SMDOMAIN = KSite.STDOMAIN WHERE SMDOMAIN Is Null";
					sql = Where(true, s1, s22) + " " + s21;
					submit = -1;
				}

			}

			sql = sql.Replace("  ", " ");
			return sql;
		}
		
		/// <summary>
		/// Every WHERE in cond is removed before joining. The join word is " AND " when swh says
		/// sel already has a WHERE, else " WHERE ". An empty cond returns sel unchanged.
		/// </summary>
		private string Where(bool swh, string sel, string cond){
            return cond == "" ? sel : KString.Conj(sel, swh ? " AND " : " WHERE ", Regex.Replace(cond, "WHERE", "", RegexOptions.IgnoreCase));
		}
		/// <summary>
		/// Doubles single quotes so the value can sit inside a SQL string literal; null becomes
		/// empty.
		/// </summary>
		private static string SqlText(string value){
			return value == null ? "" : value.Replace("'", "''");
		}
		/// <summary>
		/// The "Possibly" values also accept null, so ("IsFreeSub","Possibly Yes") gives "(
		/// IsFreeSub = 'Y' OR IsFreeSub IS NULL )". "(Any)" yields an empty string, which callers
		/// skip when chaining. Any other value becomes a quoted equality.
		/// </summary>
		private string DummyFilter(string strFld, string strVal){
			string res1 = "";
			switch(strVal){
				case "(Any)":
					res1 = "";
					break;
				case "(Known)":
					res1 = strFld + " IS NOT NULL";
					break;
				case "(Unknown)":
					res1 = strFld + " IS NULL";
					break;
				case "Confirmed No":
					res1 = strFld + " = 'N'";
					break;
				case "Confirmed Yes":
					res1 = strFld + " = 'Y'";
					break;
				case "Possibly No":
					res1 = "( " + strFld + " = 'N' OR " + strFld + " IS NULL )";
					break;
				case "Possibly Yes":
					res1 = "( " + strFld + " = 'Y' OR " + strFld + " IS NULL )";
					break;
				default:
					res1 = strFld + "='" + SqlText(strVal) + "'";
					break;
			}
			return res1;
		}
		private string SiteOrder(){
			return "ORDER BY " + CurSort + CurOrder;
		}
		/// <summary>
		/// With bAppend false, it chains the CID, IsFreeSub, IsReciSub, IsPaidSub and SCID
		/// conditions: the first non-empty one gets "WHERE " and later ones " AND ", and all
		/// "(Any)" gives "". With bAppend true, it starts from CurSiteFilter and adds the CurIsFld
		/// condition only if that exact text is not already there, so repeated calls don't stack
		/// it.
		/// </summary>
		public string SiteFilter(bool bAppend){
			string strWhere = "";
			
			string sF;
			if (!bAppend){
				strWhere = DummyFilter("CID", CurCID);
				strWhere = strWhere == "" ? "" : "WHERE " + strWhere;
				sF = DummyFilter("IsFreeSub", CurFree);
				strWhere = strWhere == "" ? sF == "" ? "" : "WHERE " + sF : sF == "" ? strWhere : strWhere + " AND " + sF;
				sF = DummyFilter("IsReciSub", CurReci);
				strWhere = strWhere == "" ? sF == "" ? "" : "WHERE " + sF : sF == "" ? strWhere : strWhere + " AND " + sF;
				sF = DummyFilter("IsPaidSub", CurPaid);
				strWhere = strWhere == "" ? sF == "" ? "" : "WHERE " + sF : sF == "" ? strWhere : strWhere + " AND " + sF;
				sF = DummyFilter("SCID", CurSCID);
				strWhere = strWhere == "" ? sF == "" ? "" : "WHERE " + sF : sF == "" ? strWhere : strWhere + " AND " + sF;

				return strWhere;
			}
			else{
				strWhere = CurSiteFilter;
				if (CurIsFld != ""){
					sF = DummyFilter(CurIsFld, CurIsVal);
					if (strWhere.IndexOf(sF) == -1)
					strWhere = strWhere == "" ? sF == "" ? "" : "WHERE " + sF : sF == "" ? strWhere : strWhere + " AND " + sF;
				}
				
				return strWhere;
			}
		}

		/// <summary>
		/// Chains the USERNAME, date and PID conditions, then applies the status. "(Submitted)"
		/// prefixes $SHOW, and "(Not Submitted)" prefixes $HIDE so sites with matching submissions
		/// are excluded. Any other status adds a Status condition and appends $SHOW. If that result
		/// is empty, "" is returned, so SiteSQL joins no submissions.
		/// </summary>
		private string SubmitFilter(){
			string strWhere = "";
			string sF = "";
			
			sF = DummyFilter("USERNAME", CurFilterUser == "" ? "(Any)" : CurFilterUser);
			strWhere = strWhere == "" ? sF == "" ? "" : "WHERE " + sF : sF == "" ? strWhere : strWhere + " AND " + sF;
			sF = SDateFilter();
			strWhere = strWhere == "" ? sF == "" ? "" : "WHERE " + sF : sF == "" ? strWhere : strWhere + " AND " + sF;
			sF = DummyFilter("PID", CurPID == "" ? "(Any)" : CurPID);
			strWhere = strWhere == "" ? sF == "" ? "" : "WHERE " + sF : sF == "" ? strWhere : strWhere + " AND " + sF;

			
			switch(CurStatus){
				case "(Submitted)":
					sF = "$SHOW " + strWhere;
					break;
				case "(Not Submitted)":
					sF = "$HIDE " + strWhere;
					break;
				default:
					sF = DummyFilter("Status", CurStatus);
					strWhere = strWhere == "" ? sF == "" ? "" : "WHERE " + sF : sF == "" ? strWhere : strWhere + " AND " + sF;
					sF = strWhere == "" ? "" : strWhere + " $SHOW";
					break;
			}

			return sF;
		}
		
		/// <summary>
		/// The upper bound is midnight after CurSDTo, compared with &lt;, so the whole To day is
		/// included. For example, To = the 5th gives SubDate &lt; #the 6th 00:00#. Dates are
		/// written as yyyy-MM-dd between # delimiters, which Jet reads the same in every culture.
		/// </summary>
		private string SDateFilter(){
			string s = "";
			if (CurIsSDFrom)
				s = "SubDate>=#" + JetDate(CurSDFrom.Date) + "#";
			if (CurIsSDTo){
				s += s == "" ? "" : " AND ";
				s += "SubDate<#" + JetDate(CurSDTo.Date.AddDays(1)) + "#";
			}
			return s;
		}
		/// <summary>
		/// The date part as yyyy-MM-dd, for a #-delimited Jet literal.
		/// </summary>
		private static string JetDate(DateTime d){
			return d.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
		}
		/// <summary>
		/// Collapses runs of blanks, tabs and newlines to one space and adds "ORDER BY " if it is
		/// missing; empty input stays empty.
		/// </summary>
		private string FormatSiteOrder(string siteorder){
			string s = siteorder;
			s = s.Trim();
			s = Regex.Replace(s, @"[ \t\n]+", " ");
			if ((s != "") && !Regex.Match(s, "^ORDER BY", RegexOptions.IgnoreCase).Success)
				s = "ORDER BY " + s;
			return s;
		}
		/// <summary>
		/// Normalises like FormatSiteOrder but with a WHERE prefix, then replaces the date tokens.
		/// </summary>
		private string FormatSiteFilter(string sitefilter){
			string s = sitefilter;
			s = s.Trim();
			s = Regex.Replace(s, @"[ \t\n]+", " ");
			if ((s != "") && !Regex.Match(s, "^WHERE", RegexOptions.IgnoreCase).Success)
				s = "WHERE " + s;
			s = FormatDateFilter(s);
			return s;
		}
		/// <summary>
		/// The tokens match case-insensitively and become #-delimited midnight dates relative to
		/// the current day.
		/// </summary>
		private string FormatDateFilter(string sql){
			sql = Regex.Replace(sql, "\\$TODAY", "#" + JetDate(System.DateTime.Today) + "#", RegexOptions.IgnoreCase);
			sql = Regex.Replace(sql, "\\$TOMORROW", "#" + JetDate(System.DateTime.Today.AddDays(1)) + "#", RegexOptions.IgnoreCase);
			sql = Regex.Replace(sql, "\\$YESTERDAY", "#" + JetDate(System.DateTime.Today.AddDays(-1)) + "#", RegexOptions.IgnoreCase);

			return sql;
		}
		/// <summary>
		/// WHERE is prefixed only when there is no $SHOW/$HIDE marker, since a marker may stand
		/// before the WHERE. $PID is taken from KBFConn.fCur's ActivePID rather than from this
		/// instance.
		/// </summary>
		private string FormatSubmitFilter(string submitfilter){
			string s = submitfilter;
			s = s.Trim();
			s = Regex.Replace(s, @"[ \t\n]+", " ");
			if ( s != "" 
			  && !Regex.Match(s, @"\$SHOW", RegexOptions.IgnoreCase).Success
			  && !Regex.Match(s, @"\$HIDE", RegexOptions.IgnoreCase).Success
 			  && !Regex.Match(s, "^WHERE", RegexOptions.IgnoreCase).Success)
				s = "WHERE " + s;
			s = FormatDateFilter(s);
			s = Regex.Replace(s, "\\$USER", "'" + SqlText(CurUser) + "'", RegexOptions.IgnoreCase);
			s = Regex.Replace(s, "\\$PID", "'" + SqlText(KBFConn.fCur.ActivePID) + "'", RegexOptions.IgnoreCase);
			return s;
		}

		
		/// <summary>
		/// The current preset id and mode are saved first. The query is checked with aplyFilter
		/// false, and only if that succeeds is the filtered query applied and the site reselected;
		/// otherwise both values are restored.
		/// </summary>
		public void ApplyPreset(string filterID){
			string sCurFilterID = CurFilterID;
			int iCurFilterMode = CurFilterMode;

			CurFilterID = filterID;
			CurFilterMode = 2;
			if (ApplySQL(true, false)){
				ApplySQL(true, true);
				KBFMisc.AppWindow.SelectSite();
			}
			else{
				CurFilterMode = iCurFilterMode;
				CurFilterID = sCurFilterID;
			}
		}
		/// <summary>
		/// The previous id and mode are restored whatever the count returns.
		/// </summary>
		public void CountPreset(string filterID){
			string sCurFilterID = CurFilterID;
			int iCurFilterMode = CurFilterMode;

			CurFilterID = filterID;
			CurFilterMode = 2;
			CountSQL(true);

			CurFilterMode = iCurFilterMode;
			CurFilterID = sCurFilterID;
		}
		/// <summary>
		/// An empty result means no preset; otherwise the id is compared case-insensitively.
		/// </summary>
		public bool ExistPreset(string filterID){
			string tmp = "";
			tmp = KData.XScaler("SELECT FilterID FROM KFilter WHERE FilterID='" + SqlText(filterID) + "'", "", true);
			return ( tmp == "" ) ? false : tmp.ToUpper() == filterID.ToUpper() ;
				
		}
		/// <summary>
		/// Each preset getter reads one KFilter column for CurFilterID and formats it the same way
		/// as mode-1 text.
		/// </summary>
		public string SiteOrderPreset(){
			string tmp = "";
            tmp = KData.XScaler("SELECT SiteOrder FROM KFilter WHERE FilterID='" + SqlText(CurFilterID) + "'", "");
			return FormatSiteOrder(tmp);
		}
		public string SiteFilterPreset(){
			string tmp = "";
            tmp = KData.XScaler("SELECT SiteFilter FROM KFilter WHERE FilterID='" + SqlText(CurFilterID) + "'", "");
			return FormatSiteFilter(tmp);
		}
		public string SubmitFilterPreset(){
			string tmp = "";
            tmp = KData.XScaler("SELECT SubmitFilter FROM KFilter WHERE FilterID='" + SqlText(CurFilterID) + "'", "");
			return FormatSubmitFilter(tmp);
		}

		/// <summary>
		/// With aplyFilter false, every site is listed in domain order. Scope and state conditions
		/// are added in both cases, and KBFConn.CheckSiteFilter supplies the result.
		/// </summary>
		public bool ApplySQL(bool silent, bool aplyFilter){
			IsApplied = aplyFilter;
			string str2 = aplyFilter ? SiteSQL("STDOMAIN", true) : "SELECT STDOMAIN FROM KSite ORDER BY STDOMAIN";
            str2 = InsertScopeStateSet(str2);
            return KBFConn.CheckSiteFilter(str2, silent);
        }

		/// <summary>
		/// The filtered count uses SiteSQL without ORDER BY and passes the submit kind on.
		/// </summary>
		public void CountSQL(bool aplyFilter){
            string str2;
            int i = 0;
            if (aplyFilter) str2 = SiteSQL("@", false, out i);
            else str2 = "SELECT Count(STDOMAIN) FROM KSite";
            str2 = InsertScopeStateSet(str2);
            KBFConn.CountSiteFilter(str2, i);
        }
        /// <summary>
        /// Conditions go before ORDER BY when it is present, otherwise at the end, with AND or
        /// WHERE chosen by whether "WHERE" already appears. For example, with CurIsRegular, "SELECT
        /// STDOMAIN FROM KSite ORDER BY STDOMAIN" gets " WHERE " + regularSites inserted before
        /// ORDER BY.
        /// </summary>
        private string InsertScopeStateSet(string sql)
        {
            string s = sql;
            bool isWhere = true, isOrder = true;
            isWhere = sql.ToUpper().IndexOf("WHERE") >= 0;
            isOrder = sql.ToUpper().IndexOf("ORDER BY") >= 0;

            // Indicating Regular or Blocked State...
            if ( CurIsRegular )
                if ( !isOrder ) s = s + ( isWhere ? " AND " : " WHERE " ) + regularSites;
                else            s = Regex.Replace(s, "ORDER BY", ( isWhere ? " AND " : " WHERE " ) + regularSites + " ORDER BY", RegexOptions.IgnoreCase);
            else
                if ( !isOrder ) s = s + ( isWhere ? " AND " : " WHERE " ) + blockedSites;
                else            s = Regex.Replace(s, "ORDER BY", ( isWhere ? " AND " : " WHERE " ) + blockedSites + " ORDER BY", RegexOptions.IgnoreCase);
           
            // Indicating Profile Scope...
            isWhere = s.ToUpper().IndexOf("WHERE") >= 0;
            // If a clause like SCID='x' exists (one to three characters between the quotes,
            // followed by a space), its value is replaced with the profile scope; otherwise a new
            // SCID condition is added. An empty scope adds nothing.
            if (CurIsProfScope){
                string scope = KBFConn.GetCurProfScope();
                if ( scope != "" )
                    if ( Regex.Match(s, "SCID *= *'..?.?' ", RegexOptions.IgnoreCase).Success )
                        s = Regex.Replace(s, "SCID *= *'..?.?' ", "SCID='" + scope + "'", RegexOptions.IgnoreCase);
                    else if ( !isOrder )
                            s = s + ( isWhere ? " AND " : " WHERE " ) + "SCID='" + scope + "'";
                         else
                            s = Regex.Replace(s, "ORDER BY", ( isWhere ? " AND " : " WHERE " ) + "SCID='" + scope + "' ORDER BY", RegexOptions.IgnoreCase);
            }

            return s;
        }
    }

}
