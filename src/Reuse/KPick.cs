/*
 * Keeps one static list of patterns, split on '~' by SetPatterns or on '|' by SetPatterns2, and
 * hands out entries at random or by wrapped index. The picked entry can also be split on '|' into
 * fields. All state is static, so a Set call must come before any pick, every caller shares the
 * same list, and curval and curvals keep the last pick.
 */
namespace Reuse
{
    using System;

    public class KPick
    {
        /// <summary>
        /// pick values during filling
        /// </summary>
        static  string[] star;

        /// <summary>
        /// count of items
        /// </summary>
        static int count;

        /// <summary>
        /// current value picked
        /// </summary>
        static string curval;
        /// <summary>
        /// curent values picked from multiple values
        /// </summary>
        static string[] curvals;

        public KPick()
        {
        }

        public static void SetPatterns2(string values)
        {
            char[] splitter = { KString.PrfMPSep };
            // count is kept equal to star.Length and is the number that index picks wrap by.
            star = values.Split(splitter);
            count = star.Length;
        }

        public static void SetPatterns(string values)
        {
            char[] splitter = { KString.PrfMVSep };
            star = values.Split(splitter);
            count = star.Length;
        }


        /// <summary >
        /// pick values with '~' sep
        /// </summary >
        public static string PickValue()
        {
            // One Random serves every call, so quick successive picks stay random. Picking before
            // any Set call throws, because star is still null.
            int i = KString.rnd.Next(0, star.Length);
            curval= star[i].Trim();
            return curval;
        }

        /// <summary >
        /// pick values with '~' sep in index order
        /// </summary >
        public static string PickValue(int idx)
        {
            // Example: after setting "a~b~c", PickValue(5) returns "c".
            curval = star[idx % count].Trim();
            return curval;
        }


        /// <summary>
        /// Picks value and split into lists
        /// </summary>
        /// <returns></returns>
        public static string[] PickValues()
        {
            curval = PickValue();
            char[] splitter = { KString.PrfMPSep };
            // Lets one '~' entry carry several '|' fields: with "x|y~z" the result is either
            // ["x","y"] or ["z"]. Only the whole entry was trimmed, not each field.
            curvals = curval.Split(splitter);
            return curvals;
        }


        /// <summary >
        /// pick values with '~' sep
        /// </summary >
        public static string[] PickValues(int idx)
        {
            curval = PickValue(idx);
            char[] splitter = { KString.PrfMPSep };
            curvals = curval.Split(splitter);
            return curvals;
        }



        /// <summary>
        /// Get pick count
        /// </summary>
        /// <returns></returns>
        public static int PickCount ()
        {
            return count;
        }

        /// <summary>
        /// Get maximum length of values
        /// </summary>
        /// <param name="values"></param>
        /// <returns>maximum length</returns>
        public static int PickMaxLen(string values)
        {

            // Measures the first count entries of the list last set by SetPatterns or
            // SetPatterns2.
            int lx = 0;
            for (int i = 0; i < count; i++)
            {
                int li = star[i].Trim().Length;
                lx = lx > li ? lx : li;
            }
            return lx;

        }


    }
}
