/*
 * The matching half of Profile.Elem2Prof: MatchElem scores one field name against every profile
 * row's name patterns, then lets CalcChoices pick the best rows.
 */
using System;
using System.Text.RegularExpressions;

namespace MiroVan{
public sealed partial class Profile{
	internal partial class Elem2Prof{
		/// <summary>
		/// A pattern is a case-insensitive regular expression found anywhere in the name, as for the
		/// sign-in fields, so "mail" matches "email". Each matching pattern counts in matchCnt; a
		/// pattern written "!pattern" names what the row must not match, and counts in nomatchCnt
		/// when it does. Empty patterns count for nothing. A row marked "Manual Fill-in" gets -999,
		/// so it is never filled automatically.
		/// </summary>
		public void MatchElem(string name) {
			for (int i = 0; i < cnt; i++) {
				foreach (string p in profile[i]) {
					if (p == "") continue;
					if (p.StartsWith("!")) {
						if (Matches(name, p.Substring(1).Trim())) nomatchCnt[i]++;
					} else if (Matches(name, p)) matchCnt[i]++;
				}
				object manual = curProf[i].Table.Columns.Contains("IsManual") ? curProf[i]["IsManual"] : DBNull.Value;
				if (manual != DBNull.Value && Convert.ToBoolean(manual)) point[i] = -999;
			}
			CalcChoices();
		}

		// A pattern that is no valid regular expression matches nothing.
		private static bool Matches(string name, string pattern) {
			try {
				return pattern != "" && Regex.Match(name, pattern, RegexOptions.IgnoreCase).Success;
			} catch (ArgumentException) { return false; }
		}
	}
}
}
