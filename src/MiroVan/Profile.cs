/*
 * Fills an embedded browser's form fields from the rows of the current profile table.
 * ProfileConstruct splits each row's CFNames into name patterns. ProcessForm scores every field's
 * name against those patterns through Elem2Prof and assigns each field at most one row. FillNow
 * then writes that row's FValue into the field according to its input type, after Pick and Shuffle
 * choose among alternatives either randomly or by a per-profile sequence counter. ProfileConstruct
 * must run before ProcessForm, because the scorers share its static proPat array.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Data;
using Reuse;

namespace MiroVan{
public sealed partial class Profile{
	public Profile(){}
	/// <summary>
	/// Captured when the type is first used; its row indexes are the numbers used by proPat,
	/// ProcessForm and FValue.
	/// </summary>
	private static DataRowCollection curProf = KBFConn.drKCPField;
	private static string sdomain = "";
	/// <summary>
	/// One list of trimmed name patterns per profile row, in row order.
	/// </summary>
	private static ArrayList[] proPat;
	public static string Site{ set{ sdomain = value; }}
	
	/// <summary>
	/// When false, alternatives are chosen by the active profile's sequence counter instead of
	/// randomly.
	/// </summary>
	public static bool random = true; 
	/// <summary>
	/// Parallel lists: PSeq[i] is the counter of the profile whose ID is PIDs[i].
	/// </summary>
	private static ArrayList PIDs = new ArrayList();
	private static ArrayList PSeq = new ArrayList();

	public static void ProfileConstruct (){
		int max = curProf.Count;
		proPat= new ArrayList[max];
		int i;
		char[] patSep = new char[1] { KString.FldMPSep };
		try{
			for (i=0; i<max; i++){
				// Patterns are separated by KString.FldMPSep; empty pieces are kept as empty
				// patterns.
				string AllPats = curProf[i]["CFNames"].ToString().Trim();
				string[] pats =  AllPats.Split(patSep); 
				proPat[i] = new ArrayList(); 
				for (int j = 0; j < pats.Length; j++) {
					string p = pats[j].ToString().Trim();
					proPat[i].Add(p);
				}
			}
		} catch (Exception e){ KPrompt.Oops(e.Message,"Profile Reading");}
	}

	public static void CopyElem(string kbf_FID, int kbf_Idx){
		if (kbf_FID != "") {
			string value = FValue(kbf_Idx);
			// The true argument keeps the text on the clipboard after the application exits.
			Clipboard.SetDataObject( Shuffle(Pick(value)) ,true);
		}
	}

	public static void FillElem(mshtml.IHTMLElement kbf_elem,string kbf_FID, int kbf_Idx){
		if (kbf_FID != "") {
			string value = FValue(kbf_Idx);
			// Any failure while styling or setting the value is silently ignored.
			try{
				kbf_elem.style.backgroundColor = KBFMisc.ProfColor;
				kbf_elem.setAttribute("value", Shuffle(Pick(value)), 0);
			} catch{}
		}
	}

	
	public static void FillNow(System.Collections.ArrayList fie){
		bool flagFill = false;
		ProfileConstruct();
		string pVal ;
		// Only non-negative entries name a profile row; -1 and -2 fields are left untouched.
		int[] map = ProcessForm(fie);
		for (int fidx = 0; fidx < fie.Count; fidx++) {
			mshtml.IHTMLElement htmlE = (mshtml.IHTMLElement)fie[fidx];
			if (map[fidx] > -1  ) {  
				pVal = FValue(map[fidx]);
				string etype = htmlE.getAttribute("type",0).ToString();
				htmlE.style.backgroundColor = KBFMisc.ProfColor;
				switch (etype){
				case "radio":{
					string value = htmlE.getAttribute("value",0).ToString();
					string pat = Pick(pVal).Trim();
					// Spaces around each | are removed so the value works as a regex alternation,
					// e.g. "Mr | Mrs" becomes "Mr|Mrs" and is tested case-insensitively against
					// the radio's value.
					pat = Regex.Replace(pat," *\\| *","|");
					Match m = Regex.Match(value,pat,RegexOptions.IgnoreCase);
					if (m.Success) htmlE.setAttribute("checked",1,0); 
					break;
				}
				case "select-one":{
					string pat = Pick(pVal).Trim();
					pat = Regex.Replace(pat," *\\| *","|");
					mshtml.IHTMLSelectElement oSelect = (mshtml.IHTMLSelectElement)htmlE;
					// Selects the first option whose text matches; if none matches, the selection
					// is unchanged.
					for (int i=0; i < oSelect.length; i++){
						string s = ((mshtml.IHTMLElement)oSelect.item(i,i)).innerText;
						if (s == null) continue;
						Match m = Regex.Match(s,pat,RegexOptions.IgnoreCase);
						if (m.Success){
							oSelect.selectedIndex = i;
							break;
						}
					}
					break;
				}
				case "checkbox":{
					string s = Pick(pVal);
					// The test is unanchored, so a value such as "Next" also checks the box
					// because it contains x.
					Match m = Regex.Match(s,"YES|TRUE|X",RegexOptions.IgnoreCase);
					if (m.Success) htmlE.setAttribute("checked",1,0); 
					else htmlE.setAttribute("checked",0,0);
					break;
				}
				default: {
					string val = Pick(pVal);
					val = Shuffle(val);
					htmlE.setAttribute("value",val,0);
					break;
				}
				} // end of Switch
				flagFill = true;
			}
		}
		// The counter advances only after something was filled, so the next fill uses the next
		// sequence number.
		if (!flagFill) KPrompt.Oops("No field was found to be filled up","Form Filling"); 
		else IncSeq();
	}

	public static string PickShuffle(string val){ 
			return Shuffle(Pick(val));
	}

	private static string Shuffle(string val){
		string final = val;
		// Matches are found once, and each pass replaces the first remaining braced group, so
		// "A{x}B{y}" has {x} resolved before {y}.
		MatchCollection m = Regex.Matches(final,@"\{(.*?)\}");
		for (int i = 0; i < m.Count; i++){
			Match bre = m[i];
			string pattern = bre.Groups[1].ToString();
			// The group's inner text becomes KPick's pattern set, from which Pick2 chooses one
			// value.
			KPick.SetPatterns2(pattern);
			string tv = Pick2();

			Regex breg = new Regex(@"\{(.*?)\}");
			final = breg.Replace(final, tv, 1);
		}
		return final;
	}

	private static string[] Picks(){
		string[] pv = null;
		if (random) pv = KPick.PickValues();
		else{
			int seq = GetSeq();
			pv = KPick.PickValues(seq);
		}
		return pv;
	}

	/// <summary>
	/// In sequence mode every call during one fill reads the same counter, so all fields use the
	/// same position.
	/// </summary>
	private static string Pick(string newvalue){
		string value;
		if (random) value = KString.PickValue(newvalue);
		else{
			int seq = GetSeq();
			value = KString.PickValue(newvalue,seq);
		}
		return value;
	}

	private static string Pick2(){
		string value;
		if (random) value = KPick.PickValue();
		else {
			int seq = GetSeq();
			value = KPick.PickValue(seq); 
		}
		return value;
	}

	public static string FValue(int fld){
		return curProf[fld]["FValue"].ToString();
	}

	public static int[] ProcessForm(ArrayList fElems){
		
		// Each field gets its own scorer over the shared proPat, matched against its lowercased,
		// trimmed name.
		Elem2Prof[] mElem =  new Elem2Prof[fElems.Count];
		int i;
		for (i = 0; i < mElem.Length; i++){
			try {
				mElem[i] = new Elem2Prof();
				mElem[i].Elem2ProfConstruct(proPat);
			} catch (Exception e) {
				KPrompt.InformEx(e.Message,"Process Form");
			}
			mshtml.IHTMLElement hE = (mshtml.IHTMLElement)fElems[i];
			mElem[i].MatchElem(hE.getAttribute("name",0).ToString().ToLower().Trim());
		}

		int pNo = curProf.Count;
		bool[] isChosen = new bool[pNo];
		int j;
		for (j=0; j<pNo; j++) isChosen[j] = false;
		
		// -1 means undecided and -2 means no row scored; a field with one candidate takes it here
		// even if another field already holds it.
		for (i = 0; i < mElem.Length; i++) mElem[i].Choice = -1;
		for (i = 0; i < mElem.Length; i++) {
			if (mElem[i].choice1 == -1 && mElem[i].choice2 == -1)
				mElem[i].Choice = -2;
			else{
				if (mElem[i].choice1 > -1 && mElem[i].choice2 == -1) {
					mElem[i].Choice = mElem[i].choice1;
					isChosen[mElem[i].choice1] = true;
				}
			}
		}
		// A field yields its best row to a later undecided field scoring higher on that row and
		// takes its free second choice; e.g. scores 4 and 6 on row 3 leave row 3 to the field
		// scoring 6.
		for (i = 0; i < mElem.Length; i++) {
			if (mElem[i].Choice != -1) continue;
			for (int k = i + 1; k < mElem.Length; k++){
				if (mElem[k].Choice != -1) continue;
				if (mElem[i].choice1 == mElem[k].choice1 && mElem[i].point1 < mElem[k].point1 
					&& !isChosen[mElem[i].choice2]) {
					mElem[i].Choice = mElem[i].choice2;
					isChosen[mElem[i].choice2] = true;
					break;
				}
			}
		}
		// Remaining fields take their best row only if it is free; otherwise they stay -1.
		for (i = 0; i < mElem.Length; i++) {
			if (mElem[i].Choice != -1) continue;
			if (!isChosen[mElem[i].choice1]) {
				mElem[i].Choice = mElem[i].choice1;
				isChosen[mElem[i].choice1] = true;
			}
		}    
		int[] choices = new int[fElems.Count];
		for (i = 0; i < fElems.Count; i++) choices[i] = mElem[i].Choice;
		return choices;
	}

	/// <summary>
	/// Restarts sequencing with only the active profile, at zero.
	/// </summary>
	public static void ResetSequence(){
		PIDs.Clear();
		PSeq.Clear();
		PIDs.Add(KBFConn.fCur.ActivePID);
		PSeq.Add(0);
	}

	/// <summary>
	/// Returns the active profile's counter, registering the profile at zero on first use.
	/// </summary>
	private static int GetSeq(){
		int i;
		string curpid = KBFConn.fCur.ActivePID;
		for (i = 0; i < PIDs.Count; i++){
			if (PIDs[i].ToString() == curpid) return Convert.ToInt32(PSeq[i]);
		}
		if (i == PIDs.Count){
			PIDs.Add(curpid);
			PSeq.Add(0);
		}
		return 0;
	}

	private static void IncSeq(){
		int i;
		string curpid = KBFConn.fCur.ActivePID;
		for (i = 0; i < PIDs.Count; i++){
			if (PIDs[i].ToString() == curpid) {
				PSeq[i] = Convert.ToInt32(PSeq[i])+1;
				return;
			}
		}
		// An unregistered profile is added at zero rather than one.
		if (i == PIDs.Count){
			PIDs.Add(curpid);
			PSeq.Add(0);
		}
	}

	internal partial class Elem2Prof{
		private ArrayList[] profile ;
		private int[] matchCnt;
		private int[] nomatchCnt;
		private int[] point;
		private int cnt; 
		public int Choice;
		public int choice1, choice2;
		public int point1, point2;

		public Elem2Prof() {}

		public void Elem2ProfConstruct(ArrayList[] proPat) {
			profile = proPat;

			cnt = proPat.Length;
			matchCnt = new int[cnt];
			nomatchCnt = new int[cnt];
			point = new int[cnt]; 
			Choice = -1;
			choice1 = -1; choice2 = -1;
			point1 = -999; point2 = -999;
		}

		/// <summary>
		/// Each row scores twice its matches minus three times its non-matches unless marked -999,
		/// e.g. 3 and 1 give 3; choice1 is the first highest positive row, choice2 the best
		/// positive other row.
		/// </summary>
		private void CalcChoices() {
			int i;
			for (i = 0; i < cnt; i++)
				if (point[i] != -999) point[i] = matchCnt[i] * 2 - nomatchCnt[i] * 3;
			for (i = 0; i < cnt; i++)
				if (point[i] > 0 && point[i] > point1) {
					choice1 = i;
					point1 = point[i];
				}

			if (choice1 >= 0) {
				for (i = 0; i < cnt; i++)
					if (i != choice1 && point[i] > 0 && point[i] > point2) {
						choice2 = i;
						point2 = point[i];
					}
			}else
				choice2 = -1;
		}

	}

}
}
