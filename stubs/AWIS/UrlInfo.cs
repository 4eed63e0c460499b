// Stand-in for the AWIS traffic-rank client: asks the rank service at UrlInfo.ServiceUrl, or else at the RankServiceUrl appSetting of the exe's .config, for a site's rank and thumbnail.
using System;
using System.Configuration;
using System.IO;
using System.Net;

namespace AWIS
{
    public class UrlInfo
    {
        /// <summary>
        /// Address of the rank service. It answers "?action=rank&amp;url=domain" with the rank as
        /// text and "?action=thumb&amp;url=domain" with the address of the site's thumbnail image.
        /// When empty, the RankServiceUrl key of the exe's .config appSettings is asked for.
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
            string service = ServiceUrl;
            if (service == "")
            {
                KeyValueConfigurationElement key = ConfigurationManager.OpenExeConfiguration(
                    ConfigurationUserLevel.None).AppSettings.Settings["RankServiceUrl"];
                service = key == null ? "" : key.Value;
            }
            if (service == "")
                throw new InvalidOperationException("No rank service is set up");
            string url = service + (service.IndexOf('?') < 0 ? "?" : "&") +
                "action=" + action + "&url=" + Uri.EscapeDataString(domain);
            using (WebClient wc = new WebClient())
                return wc.DownloadString(url);
        }
    }
}
