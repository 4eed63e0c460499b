/*
 * Reads parts of an HTML page through HtmlAgilityPack: the title, description and keywords of
 * its head, and regular-expression matches in its body.
 */
namespace Reuse
{
    using System.Text.RegularExpressions;
    using HtmlAgilityPack;

    /// <summary>
    /// Description of AgHtml.
    /// </summary>
    public sealed class AgHtml
    {
        public AgHtml()
        {
        }

        /// <summary>
        /// Gives the page's title, meta description and meta keywords, "" for any that is
        /// missing, and returns the description.
        /// </summary>
        public static string HtmlHead(string page, out string title, out string description, out string keywords)
        {
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(page);
            HtmlNode titleNode = doc.DocumentNode.SelectSingleNode("//title");
            title = titleNode == null ? "" : HtmlEntity.DeEntitize(titleNode.InnerText).Trim();
            description = Meta(doc, "description");
            keywords = Meta(doc, "keywords");
            return description;
        }

        // content of <meta name="..."> (name matched in any case)
        private static string Meta(HtmlDocument doc, string name)
        {
            HtmlNodeCollection metas = doc.DocumentNode.SelectNodes("//meta");
            if (metas != null)
                foreach (HtmlNode m in metas)
                    if (m.GetAttributeValue("name", "").ToLower() == name)
                        return HtmlEntity.DeEntitize(m.GetAttributeValue("content", "")).Trim();
            return "";
        }

        /// <summary>
        /// Group group of the first match of pattern (any case, dot matching line breaks) in the
        /// page's body, or in the whole page when it has no body; "" when there is no match.
        /// </summary>
        public static string HtmlBodyRex(string page, string pattern, int group)
        {
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(page);
            HtmlNode body = doc.DocumentNode.SelectSingleNode("//body");
            string text = body == null ? page : body.InnerHtml;
            Match m = Regex.Match(text, pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            return m.Success ? m.Groups[group].Value : "";
        }
    }
}
