/*
 * Reversible encryption of the passwords kept in the database. Each visible ASCII character is
 * shifted within the visible range by the matching character of a repeated key, so the result has
 * the same length as the password and fits the same column; other characters stay as they are.
 * The empty password stays empty.
 */
namespace Reuse
{
    using System.Text;

    /// <summary>
    /// Description of KCrypt.
    /// </summary>
    public sealed class KCrypt
    {
        /// <summary>
        /// Key whose character codes give the shifts
        /// </summary>
        static string KEY = "MiroVan.KBF";

        public KCrypt()
        {
        }

        public static string EncrPwd(string pwd)
        {
            return Shift(pwd, 1);
        }

        public static string DecrPwd(string pwd)
        {
            return Shift(pwd, -1);
        }

        // Visible ASCII is '!' (33) to '~' (126), 94 characters.
        private static string Shift(string s, int dir)
        {
            if (s == null) return "";
            StringBuilder sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                int c = s[i];
                if (c >= 33 && c <= 126)
                    c = 33 + ((c - 33 + dir * KEY[i % KEY.Length]) % 94 + 94) % 94;
                sb.Append((char)c);
            }
            return sb.ToString();
        }
    }
}
