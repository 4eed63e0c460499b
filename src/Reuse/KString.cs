/*
 * Holds the separator characters that KPick also splits on, along with small string helpers. The
 * helpers reduce a URL to its bare host, join two strings with a connector, and pick from
 * '~'-separated values at random, by wrapped index, or by longest trimmed entry. The separators
 * are public static fields, so changing one changes how both classes split.
 */
namespace Reuse
{
    #region usings

    using System;
    using System.Windows.Forms;

    #endregion

    /// <summary >
    ///  Description of KString.
    /// </summary >
    /// 

    public class KString
    {
        /// <summary>
        /// one generator for all random picks, KPick's too: a new clock-seeded one per call
        /// repeats its pick
        /// </summary>
        internal static Random rnd = new Random();

        /// <summary>
        /// Multiple profile separator (| vertical)
        /// </summary>
        public static char PrfMPSep = '|';
        /// <summary>
        /// Multiple profile values separator (~ tilda)
        /// </summary>
        public static char PrfMVSep = '~';


        /// <summary>
        /// Multiple fields separator ( ; )
        /// </summary>
        public static char FldMPSep = ';';


        public KString()
        {
        }

        /// <summary>
        /// Get domain provided url - introducing http: and www. removed
        /// (internal common use)
        /// </summary>
        /// <param name="url">name/url</param>
        /// <returns></returns>
        public static string GetDomain(string url)
        {
            string result;

            result = url.ToLower();
            //remove protocol
            result = result.Replace("http://", "");
            result = result.Replace("https://", "");

            result = result.Replace("www.", "");
            int idx = result.IndexOf("/",0);

            //if / return split
            
            if (idx > -1)
                result = result.Substring(0, idx);

            return result;
        }

        /// <summary >
        /// Returns a conjunction of 2 strings with a connector, eg with a comma
        /// if either is empty - return the one that is not empty
        /// </summary >

        public static string Conj(string s1, string conj, string s2)
        {

            // Only the empty string counts as empty. Example: Conj("a", ", ", "") gives "a", and
            // Conj("a", ", ", "b") gives "a, b".
            if (s1 == "") return s2;

            if (s2 == "") return s1;

            return s1 + conj + s2;
        }

        /// <summary>
        /// Pick a random value from '~' separated values
        /// </summary>
        /// <param name="values">'~' separated values</param>
        public static string PickValue(string values)
        {

            char[] splitter = { PrfMVSep };
            string[] st = values.Split(splitter);
            // One Random serves every call, so quick successive calls stay random. An empty input
            // splits into one empty entry and gives "".
            int i = rnd.Next(0, st.Length);
            return st[i].Trim();

        }


        public static string PickValue(string values,int idx)
        {
            
            char[] splitter = { PrfMVSep };
            string[] st = values.Split(splitter);
            // idx wraps by the number of entries: with "a~b~c", idx 4 gives "b". A negative idx
            // leaves a negative remainder and throws.
            return st[idx % st.Length].Trim();

        }


        public static int PickLen(string values)
        {

            char[] splitter = { PrfMVSep };
            string[] st = values.Split(splitter);
            // Returns the longest trimmed entry length: "ab~ c ~def" gives 3.
            int lx = 0;
            for (int i = 0; i < st.Length; i++)
            {
                int li = st[i].Trim().Length;
                lx = lx > li ? lx : li;
            }
            return lx;

        }


    }


}
