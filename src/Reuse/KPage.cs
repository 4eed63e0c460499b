/*
 * Web page helpers: fetch a page's text over HTTP, check whether an address answers, and write a
 * small HTML page (reports, previews) to a file.
 */
namespace Reuse
{
    using System;
    using System.IO;
    using System.Net;
    using System.Text;

    /// <summary>
    /// Description of KPage.
    /// </summary>
    public sealed class KPage
    {
        /// <summary>
        /// Milliseconds to wait for an answer
        /// </summary>
        public static int TIMEOUT = 30000;

        public KPage()
        {
        }

        /// <summary>
        /// The text of the page at url; throws when it cannot be fetched
        /// </summary>
        public static string GetPage(string url, int n)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Timeout = TIMEOUT;
            req.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.1)";
            using (WebResponse resp = req.GetResponse())
            using (StreamReader sr = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
                return sr.ReadToEnd();
        }

        /// <summary>
        /// True when the address (with or without http://) answers with a page
        /// </summary>
        public static bool IsActive(string url)
        {
            if (url.IndexOf("://") < 0)
                url = "http://" + url;
            try
            {
                GetPage(url, 0);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Writes an HTML page with title and body to path; a report also shows the title and
        /// the time as a heading. False when the file cannot be written.
        /// </summary>
        public static bool GenerateCode(string path, string title, string body, bool report)
        {
            try
            {
                string head = report ? "<h3>" + title + " - " + DateTime.Now.ToString() + "</h3>\r\n" : "";
                File.WriteAllText(path, "<html>\r\n<head>\r\n<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">\r\n<title>" +
                    title + "</title>\r\n</head>\r\n<body>\r\n" + head + body + "\r\n</body>\r\n</html>\r\n", new UTF8Encoding(false));
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
