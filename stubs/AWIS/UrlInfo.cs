// Stand-in for the AWIS traffic-rank client: asks the rank service at UrlInfo.ServiceUrl (a setting) for a site's rank and thumbnail.
using System;
using System.IO;
using System.Net;

namespace AWIS
{
    public class UrlInfo
    {
        /// <summary>
        /// Address of the rank service. It answers "?action=rank&amp;url=domain" with the rank as
        /// text and "?action=thumb&amp;url=domain" with the address of the site's thumbnail image.
        /// Empty when no service is set up.
        /// </summary>
        public static string ServiceUrl = "";

        /// <summary>
        /// The traffic rank of domain as text; throws when the service does not answer.
        /// </summary>
        public static string GetRank(string domain)
        {
            return Ask("rank", domain).Trim();
        }

        /// <summary>
        /// An img element showing the thumbnail of domain.
        /// </summary>
        public static string GetThumb(string domain)
        {
            return "<img src=\"" + Ask("thumb", domain).Trim() + "\" alt=\"" + domain + "\">";
        }

        private static string Ask(string action, string domain)
        {
            if (ServiceUrl == "")
                throw new InvalidOperationException("No rank service is set up");
            string url = ServiceUrl + (ServiceUrl.IndexOf('?') < 0 ? "?" : "&") +
                "action=" + action + "&url=" + Uri.EscapeDataString(domain);
            using (WebClient wc = new WebClient())
                return wc.DownloadString(url);
        }
    }
}
