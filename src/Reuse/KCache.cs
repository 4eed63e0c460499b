/*
 * Keeps fetched pages in memory by address and slot, so a page that several lookups read is
 * fetched once. Exists makes a cached page available through Page. One instance may be shared by
 * threads.
 */
namespace Reuse
{
    using System.Collections;

    /// <summary>
    /// Description of KCache.
    /// </summary>
    public class KCache
    {
        Hashtable pages = new Hashtable();
        string page = "";

        public KCache()
        {
        }

        /// <summary>
        /// The page found by the last successful Exists
        /// </summary>
        public string Page
        {
            get { return page; }
        }

        /// <summary>
        /// True when a page for url in slot n is cached; it is then in Page
        /// </summary>
        public bool Exists(string url, int n)
        {
            lock (pages)
            {
                object o = pages[n + " " + url];
                if (o == null)
                    return false;
                page = (string)o;
                return true;
            }
        }

        public void Update(string url, int n, string page)
        {
            lock (pages)
                pages[n + " " + url] = page;
        }
    }
}
