/*
 * Runs long batch jobs over the application's site list from a worker thread and produces HTML
 * reports and XML exports for display. Each batch loop asks the UI thread, through Invoke on
 * KInterface.Prog, for the URL and data row of site number k. It then does network lookups through
 * KScrap and KPage and posts a progress line back with ThreadStatus, which also reports whether
 * the user cancelled. The choice argument is a bit mask that selects which checks run. Batch
 * methods hand back the index they stopped at through stop, so a later call can resume from there,
 * and they raise the UI's finished delegate only when the whole range was processed.
 */
using System;
using System.Collections;
using Reuse;
using System.Data;
using System.Net;
using System.Windows.Forms;
using HtmlAgilityPack;
using Microsoft.CSharp;
using System.CodeDom.Compiler;
using System.Text.RegularExpressions;
using System.IO;

namespace MiroVan
{
	/// <summary>
	/// Summary description for KBFTurtles.
	/// </summary>
	public sealed class KBFTurtles
	{
		//*******************************
		// constructor
		//*******************************
		public KBFTurtles()
		{
		}

      /// <summary>
      /// Mask with the low 17 bits set (1 through 65536), exactly the flags Tool_ThisSiteUpdate
      /// tests, so passing it selects every update check.
      /// </summary>
      public static int ALL_CHOICES = 131071;

      /// <summary>
      /// Searches the selected engines for phrase on sites start to start+max-1 and returns the
      /// report path. It returns "" when offline, when phrase is empty, when choice is zero, or
      /// when the report cannot be generated. Bits 1, 2 and 4 choose Google, Yahoo and Msn.
      /// </summary>
      public static string Tool_BatchSiteSearch(int choice, int start, int max, string phrase, string singleUrl, out int stop)
      {
         // Set before the early returns so the caller always gets a defined resume index, even
         // when nothing ran.
         stop = start;

         if (!Connected()) return "";
         if (phrase == "" || choice == 0) return "";

         // search engines
         if (singleUrl != "") max = 1;
         string file = "";
         string url;
         string brief = "";
         long cnt;
         // Bit 8 selects no engine; it makes SearchPrint also write a line for zero counts.
         // Example: choice 9 queries Google only and reports both hits and misses.
         bool sphrase = ((choice & 8) == 8);   // last choice
         int k;
         // With a non-empty singleUrl the range has been cut to one pass, which searches singleUrl.
         for (k = start; k < start + max; k++)
         {
            // Otherwise the URL for index k is produced on the UI thread by the site-URL delegate,
            // since the site list belongs to the form.
            if (singleUrl != "")
               url = singleUrl;
            else
               url = KInterface.Prog.Invoke(KBFMisc.m_DelegateSiteUrl, k).ToString();
            Cursor.Current = Cursors.WaitCursor;
            if ((choice & 1) == 1)
            {
               cnt = KScrap.GoogleSrchSite(url, phrase);
               file = SearchPrint(phrase, "Google", cnt, sphrase, url);
               brief += file;
               // A true result means the user cancelled, and break leaves the whole site loop with
               // k still on this site, so a resume from stop repeats it.
               if (ThreadStatus(file)) break;
            }
            if ((choice & 2) == 2)
            {
               cnt = KScrap.YahooSrchSite(url, phrase);
               file = SearchPrint(phrase, "Yahoo", cnt, sphrase, url);
               brief += file;
               if (ThreadStatus(file)) break;
            }
            if ((choice & 4) == 4)
            {
               cnt = KScrap.MsnSrchSite(url, phrase);
               file = SearchPrint(phrase, "Msn", cnt, sphrase, url);
               brief += file;
               if (ThreadStatus(file)) break;
            }
            Cursor.Current = Cursors.Default;
         }

         // Only a run that was not cancelled reaches start+max. Example: start 10, max 5 ends with
         // k = 15 unless a break left k between 10 and 14; only the first case signals the
         // finished delegate.
         if (k == start + max)
            KInterface.Prog.Invoke(KInterface.Prog.m_DelegateThreadFinished);

         stop = k;
         // The timestamp tag names the report file and uses the invariant culture, so the name
         // does not depend on the user's locale settings.
         string tag = System.DateTime.Now.ToString("yyMMdd_HHmm", System.Globalization.DateTimeFormatInfo.InvariantInfo);
         string spath = Application.StartupPath + "\\Temp\\SiteSearch_" + tag + ".html";
         // The report is written even after a cancel and holds the lines gathered so far; a failed
         // write turns the returned path into "".
         if (!KPage.GenerateCode(spath, "PriterioForm Site Search Report", brief, true)) spath = "";

         return spath;
      }

      /// <summary>
      /// Builds one HTML line for a single engine query. Hits are always reported; misses only when
      /// prfailed is set; otherwise the result is "", which callers still pass to ThreadStatus.
      /// Example: cnt 3, phrase "x", engine Google gives "*** 3 x found by Google on
      /// [url]&lt;br&gt;".
      /// </summary>
      private static string SearchPrint(string phrase, string sengine, long cnt, bool prfailed, string url)
      {
         string brief = "";
         if (cnt > 0)
         {
            brief = "*** " + cnt + " " + phrase + " found by " + sengine + " on [" + url + "]<br>";
         }
         else if (prfailed)
         {
            brief = phrase + " not found by " + sengine + " on [" + url + "]<br>";
         }
         return brief;
      }

      /// <summary>
      /// Builds a plain-text progress line "url: what = val"; in Tool_ThisSiteUpdate, val "*" marks
      /// a field that was skipped or whose lookup failed.
      /// </summary>
      private static string UpdatePrint(string what, string val, string url)
      {
         return url + ": " + what + " = " + val;
      }

      // fucntion used in  cancelling a running thread from a background thread
      private static bool ThreadStatus(string stat)
      {
         bool stopped = false;
         try
         {
            // Invoke runs the add-string delegate synchronously on the UI thread, and the cancel
            // flag is read only after the line has been posted. An exception from either call
            // propagates, which ends the caller's batch loop.
            KInterface.Prog.Invoke(KInterface.Prog.m_DelegateAddString, stat);
            stopped = KInterface.Prog.Cancelled();
         }
         catch (Exception e) { throw e; }
         return stopped;
      }

      private static string SiteUrl(int i)
      {
         // Setting SelectedIndex and calling SelectSite change the form's current site. This
         // touches controls directly, so it must run on the UI thread.
         KBFMisc.AppWindow.lstSite.SelectedIndex = i;
         KBFMisc.AppWindow.SelectSite();
         return KBFMisc.AppWindow.lstSite.Text;
      }

      private static DataRow SiteRow()
      {
         // Returns the data row of whichever site the main window currently has selected.
         return KBFMisc.AppWindow.SiteRow();
      }

      /// <summary>
      /// Refreshes the chosen figures for each site in the range through Tool_ThisSiteUpdate. It
      /// posts progress and an end marker to the UI list instead of writing a report. stop receives
      /// the index where the loop ended.
      /// </summary>
      public static void Tool_BatchSiteUpdate(int choice, int start, int max, out int stop)
      {
         stop = start;
         if (!Connected()) return;

         // One failure counter per choice bit: err[n] counts failures for bit 2^n. The array is
         // shared by every site of this run, so the counts accumulate across sites.
         int[] err= new int[17];
         string brief = "";
         string url = "";
         DataRow dr;
         int m_SiteStop;
         for (m_SiteStop = start; m_SiteStop < start + max; m_SiteStop++)
         {
            // Pumps pending messages for the calling thread between sites.
            Application.DoEvents();
            // The row delegate that follows takes no index, so it reads the site this call just
            // made current; the two calls rely on this order.
            url = KInterface.Prog.Invoke(KBFMisc.m_DelegateSiteUrl, m_SiteStop).ToString();

            dr = (DataRow)KInterface.Prog.Invoke(KBFMisc.m_DelegateSiteRow);
            if (dr != null)
            {
               // The URL used for the lookups is derived again from the row itself by the second
               // URL delegate.
               url = KInterface.Prog.Invoke(KBFMisc.m_DelegateSiteUrl2, dr).ToString();
               brief = Tool_ThisSiteUpdate(choice, err, dr, url, true);

               // Progress reads like "11 of 20, ..." for start 10, max 10 and m_SiteStop 10. A
               // null row skips the site without any progress line.
               if (ThreadStatus((m_SiteStop + 1) + " of " + (start + max) + ", " + brief)) break;
            }
         }

         if (m_SiteStop == start + max) KInterface.Prog.Invoke(KInterface.Prog.m_DelegateThreadFinished);
         stop = m_SiteStop;
         // The marker is posted after stop is set, and the result of ThreadStatus is ignored here.
         if (m_SiteStop == start + max) ThreadStatus("=== END OF PROCESS ==="); else ThreadStatus("!!! PROCESS STOPPED !!!");
      }

      /// <summary>
      /// For each set bit in choice, fetches one figure for url, writes it into its column of dr,
      /// counts failures in err and posts a progress line. With KBFMisc.SiteUpdateIfNull on, only
      /// null fields are fetched; otherwise every selected field is refetched. When something
      /// changed, the row is saved and "Err[...]: url" is returned; otherwise "*** No change ***"
      /// is returned.
      /// </summary>
      public static string Tool_ThisSiteUpdate(int choice, int[] err, DataRow dr, string url, bool separate)
      {
         // Placeholder returned when dr is null or when a cancel cuts the method short.
         string stt = "Err[*,*,*,*,*,*,*,*,*,*,*,*,*,*,*,*,*]";
         string val = "";
         long lng = 0;
         bool check4 = true;
         bool changed = false;

         Cursor.Current = Cursors.WaitCursor;

         if (dr != null)
         {
            if ((choice & 1) == 1)
            {
               val = "*"; check4 = true;
               if (KBFMisc.SiteUpdateIfNull) check4 = (dr["GooglePR"] == System.DBNull.Value);
               if (check4)
               {
                  try
                  {
                     // If the lookup throws, the column is left untouched, val stays "*" and
                     // err[0] is incremented.
                     val = KScrap.Feature("Rank", url); dr["GooglePR"] = val;
                     changed = true;
                  }
                  catch { err[0]++; }
               }
               // Cancelling returns at once. Values already written to dr stay in the row but are
               // not saved by this call.
               if (ThreadStatus(UpdatePrint("GooglePR", val, url))) return stt;
            }

            if ((choice & 2) == 2)
            {
               val = "*"; check4 = true;
               if (KBFMisc.SiteUpdateIfNull) check4 = (dr["AlexaRank"] == System.DBNull.Value);
               if (check4)
               {
                  try
                  {
                     // Counts are stored as long; a failed lookup leaves the column and val
                     // unchanged.
                     lng = KScrap.AlexaRank(url); val = lng.ToString(); dr["AlexaRank"] = lng;
                     changed = true;
                  }
                  catch { err[1]++; }
               }
               if (ThreadStatus(UpdatePrint("AlexaRank", val, url))) return stt;
            }

            if ((choice & 4) == 4)
            {
               val = "*"; check4 = true;
               if (KBFMisc.SiteUpdateIfNull) check4 = (dr["GoogleBL"] == System.DBNull.Value);
               if (check4)
               {
                  try
                  {
                     lng = KScrap.GoogleBL(url); val = lng.ToString(); dr["GoogleBL"] = lng;
                     changed = true;
                  }
                  catch { err[2]++; }
               }
               if (ThreadStatus(UpdatePrint("GoogleBL", val, url))) return stt;
            }

            if ((choice & 8) == 8)
            {
               val = "*"; check4 = true;
               if (KBFMisc.SiteUpdateIfNull) check4 = (dr["YahooBL"] == System.DBNull.Value);
               if (check4)
               {
                  try
                  {
                     lng = KScrap.YahooBL(url); val = lng.ToString(); dr["YahooBL"] = lng;
                     changed = true;
                  }
                  catch { err[3]++; }
               }
               if (ThreadStatus(UpdatePrint("YahooBL", val, url))) return stt;
            }

            if ((choice & 16) == 16)
            {
               val = "*"; check4 = true;
               if (KBFMisc.SiteUpdateIfNull) check4 = (dr["MsnBL"] == System.DBNull.Value);
               if (check4)
               {
                  try
                  {
                     lng = KScrap.MsnBL(url); val = lng.ToString(); dr["MsnBL"] = lng;
                     changed = true;
                  }
                  catch { err[4]++; }
               }
               if (ThreadStatus(UpdatePrint("MsnBL", val, url))) return stt;
            }

            if ((choice & 32) == 32)
            {
               val = "*"; check4 = true;
               if (KBFMisc.SiteUpdateIfNull) check4 = (dr["AlexaBL"] == System.DBNull.Value);
               if (check4)
               {
                  try
                  {
                     // The Alexa value is assigned to the column directly and then read back, so
                     // the progress line shows what the row now holds.
                     dr["AlexaBL"] = KScrap.AlexaBL(url);
                     val = dr["AlexaBL"].ToString();
                     changed = true;
                  }
                  catch { err[5]++; }
               }
               if (ThreadStatus(UpdatePrint("AlexaBL", val, url))) return stt;
            }

            if ((choice & 64) == 64)
            {
               val = "*"; check4 = true;
               if (KBFMisc.SiteUpdateIfNull) check4 = (dr["GoogleIP"] == System.DBNull.Value);
               if (check4)
               {
                  try
                  {
                     lng = KScrap.GoogleIP(url); val = lng.ToString(); dr["GoogleIP"] = lng;
                     changed = true;
                  }
                  catch { err[6]++; }
               }
               if (ThreadStatus(UpdatePrint("GoogleIP", val, url))) return stt;
            }

            if ((choice & 128) == 128)
            {
               val = "*"; check4 = true;
               if (KBFMisc.SiteUpdateIfNull) check4 = (dr["YahooIP"] == System.DBNull.Value);
               if (check4)
               {
                  try
                  {
                     lng = KScrap.YahooIP(url); val = lng.ToString(); dr["YahooIP"] = lng;
                     changed = true;
                  }
                  catch { err[7]++; }
               }
               if (ThreadStatus(UpdatePrint("YahooIP", val, url))) return stt;
            }

            if ((choice & 256) == 256)
            {
               val = "*"; check4 = true;
               if (KBFMisc.SiteUpdateIfNull) check4 = (dr["MsnIP"] == System.DBNull.Value);
               if (check4)
               {
                  try
                  {
                     lng = KScrap.MsnIP(url); val = lng.ToString(); dr["MsnIP"] = lng;
                     changed = true;
                  }
                  catch { err[8]++; }
               }
               if (ThreadStatus(UpdatePrint("MsnIP", val, url))) return stt;
            }

            if ((choice & 512) == 512)
            {
               val = "*"; check4 = true;
               if (KBFMisc.SiteUpdateIfNull) check4 = (dr["AlexaIP"] == System.DBNull.Value);
               if (check4)
               {
                  try
                  {
                     dr["AlexaIP"] = KScrap.AlexaIP(url);
                     val = dr["AlexaIP"].ToString();
                     changed = true;
                  }
                  catch { err[9]++; }
               }
               if (ThreadStatus(UpdatePrint("AlexaIP", val, url))) return stt;
            }

            if ((choice & 1024) == 1024)
            {
               val = "*"; check4 = true;
               if (KBFMisc.SiteUpdateIfNull) check4 = (dr["DomCreated"] == System.DBNull.Value);
               if (check4)
               {
                  try
                  {
                     dr["DomCreated"] = KScrap.AlexaCDate(url);
                     val = dr["DomCreated"].ToString();
                     changed = true;
                  }
                  catch { err[10]++; }
               }
               if (ThreadStatus(UpdatePrint("DomCreated", val, url))) return stt;
            }

            if ((choice & 2048) == 2048)
            {
               val = "*"; check4 = true;
               // For Contact, an empty string counts as missing as well as null.
               if (KBFMisc.SiteUpdateIfNull) check4 = (dr["Contact"] == System.DBNull.Value || dr["Contact"].ToString() == "");
               if (check4)
               {
                  try
                  {
                     val = KScrap.AlexaEmail(url);
                     // An empty result is neither written nor counted as a change, and the
                     // progress line then shows an empty value.
                     if (val != "")
                     {
                        dr["Contact"] = val;
                        changed = true;
                     }
                  }
                  catch { err[11]++; }
               }
               if (ThreadStatus(UpdatePrint("Contact", val, url))) return stt;
            }

            if ((choice & 4096) == 4096)
            {
               val = "*"; check4 = true;
               if (KBFMisc.SiteUpdateIfNull) check4 = (dr["StDesc"] == System.DBNull.Value || dr["StDesc"].ToString() == "");
               if (check4)
               {
                  try
                  {
                     string page = KPage.GetPage("http://" + url, 0);
                     string head;
                     string note;
                     string resu;
                     val = AgHtml.HtmlHead(page, out head, out note, out resu);
                     if (val != "")
                     {
                        dr["StDesc"] = val;
                        changed = true;
                     }
                  }
                  catch { err[12]++; }
               }
               if (ThreadStatus(UpdatePrint("StDesc", val, url))) return stt;
            }

            if ((choice & 8192) == 8192)
            {
               val = "*"; check4 = true;
               if (KBFMisc.SiteUpdateIfNull) check4 = (dr["PbDomain"] == System.DBNull.Value);
               if (check4)
               {
                  try
                  {
                     // The script list stored for the site's SCID is passed to PoweredBy along
                     // with the URL.
                     ArrayList Script = KBFConn.GetKScript(dr["SCID"].ToString());
                     val = KScrap.PoweredBy(url, Script);
                     if (val != "")
                     {
                        dr["PbDomain"] = val;
                        changed = true;
                     }
                  }
                  catch { err[13]++; }
               }
               if (ThreadStatus(UpdatePrint("PbDomain", val, url))) return stt;
            }

            if ((choice & 16384) == 16384)
            {
               val = "*"; check4 = true;
               if (KBFMisc.SiteUpdateIfNull) check4 = (dr["IsInactive"] == System.DBNull.Value);
               if (check4)
               {
                  try
                  {
                     // The string returned by IsInactive is stored unchanged.
                     val = KScrap.IsInactive(url);
                     dr["IsInactive"] = val;
                     changed = true;
                  }
                  catch { err[14]++; }
               }
               if (ThreadStatus(UpdatePrint("IsInactive", val, url))) return stt;
            }

            if ((choice & 32768) == 32768)
            {
               // The SubmitURL check ignores SiteUpdateIfNull and runs only when a URL is stored;
               // otherwise it reports "Empty". An unreachable URL is appended to SiteNote after an
               // "@Invalid SubmitURL:" marker and then cleared, so the next run reports "Empty".
               val = "Empty"; check4 = (dr["SubmitURL"] != System.DBNull.Value);
               if (check4)
               {
                  try
                  {
                     val = "Valid";
                     if (!KPage.IsActive(dr["SubmitURL"].ToString()))
                     {
                        dr["SiteNote"] = dr["SiteNote"] + "\r\n@Invalid SubmitURL: " + dr["SubmitURL"];
                        dr["SubmitURL"] = System.DBNull.Value;
                        val = "Invalid";
                        changed = true;
                     }
                  }
                  catch { err[15]++; }
               }
               if (ThreadStatus(UpdatePrint("SubmitURL", val, url))) return stt;
            }

            if ((choice & 65536) == 65536)
            {
               // Same rule as the SubmitURL check, applied to SearchURL.
               val = "Empty"; check4 = (dr["SearchURL"] != System.DBNull.Value);
               if (check4)
               {
                  try
                  {
                     val = "Valid";
                     if (!KPage.IsActive(dr["SearchURL"].ToString()))
                     {
                        dr["SiteNote"] = dr["SiteNote"] + "\r\n@Invalid SearchURL: " + dr["SearchURL"];
                        dr["SearchURL"] = System.DBNull.Value;
                        val = "Invalid";
                        changed = true;
                     }
                  }
                  catch { err[16]++; }
               }
               if (ThreadStatus(UpdatePrint("SearchURL", val, url))) return stt;
            }

            if (changed)
            {
               dr["GooglePR"] = dr["GooglePR"];
               // The counts come from the shared err array, so in a batch they include earlier
               // sites. Example: two AlexaRank failures earlier in the run make the second slot 2.
               stt = "Err[" + err[0] + "," + err[1] + "," + err[2] + "," + err[3] + "," + err[4] + "," + err[5] + "," + err[6] + "," + err[7] + "," + err[8] + "," + err[9] + "," + err[10] + "," + err[11] + "," + err[12] + "," + err[13] + "," + err[14] + "," + err[15] + "," + err[16] + "]: " + url;
               // In the separate case the caller is a worker thread, so the save goes through the
               // UI delegate; otherwise the form's Save handler is called directly.
               if (separate) KInterface.Prog.Invoke(KBFMisc.m_DelegateSaveSite);
               else KBFMisc.AppWindow.btnSave_Click(null, null);
            }
            else stt = "*** No change ***";
         }

         Cursor.Current = Cursors.Default;

         return stt;
      }

      /// <summary>
      /// For each site in the range, makes it current and runs the auto-submit delegate on the UI
      /// thread, then collects the returned text into an HTML report. It returns the report path,
      /// or "" when offline or when the report cannot be written.
      /// </summary>
      public static string Tool_BatchSiteSubmit(int start, int max, out int stop)
      {
         stop = start;
         if (!Connected()) return "";

         string brief = "";
         string file = "";
         string url = "";
         DataRow dr;
         int m_SiteStop;
         for (m_SiteStop = start; m_SiteStop < start + max; m_SiteStop++)
         {
            Application.DoEvents();
            url = KInterface.Prog.Invoke(KBFMisc.m_DelegateSiteUrl, m_SiteStop).ToString();
            dr = (DataRow)KInterface.Prog.Invoke(KBFMisc.m_DelegateSiteRow);
            if (dr != null)
            {
               url = KInterface.Prog.Invoke(KBFMisc.m_DelegateSiteUrl2, dr).ToString();
               // The submit delegate takes no arguments, so it acts on the site the URL delegates
               // just made current.
               file = (string)KInterface.Prog.Invoke(KBFMisc.m_DelegateAutoSubmit);

               if (ThreadStatus((m_SiteStop + 1) + " of " + (start + max) + ", " + file)) break;
               // The line is added after the cancel check, so the site being processed when the
               // user cancels appears in the progress list but not in the report.
               brief += file + "<br>";
            }
         }

         if (m_SiteStop == start + max) KInterface.Prog.Invoke(KInterface.Prog.m_DelegateThreadFinished);
         stop = m_SiteStop;
         string tag = System.DateTime.Now.ToString("yyMMdd_HHmm", System.Globalization.DateTimeFormatInfo.InvariantInfo);
         string spath = Application.StartupPath + "\\Temp\\SiteSubmit_" + tag + ".html";
         if (!KPage.GenerateCode(spath, "PriterioForm Site Submission Report", brief, true)) spath = "";

         return spath;
      }

      //*********************************************
      // check network connectivity
      //*********************************************

      public static bool Connected()
      {
         // On failure a message box is shown here, so callers only need to return.
         bool isConnected = KNetwork.SafeNativeMethods.HasActiveConnection();

         if (!isConnected) KPrompt.Oops("Internet connection is not active.", "Check Internet Connection");

         return isConnected;
      }

      //*******************************************************
      // port save file
      //*******************************************************

      public static void ReplaceInFile(string filePath, string searchText, string replaceText)
      {
         // searchText is a regular expression pattern, not literal text. The whole file is read
         // into memory, replaced, and written back over the same path.
         StreamReader reader = new StreamReader(filePath);
         string content = reader.ReadToEnd();
         reader.Close();

         content = Regex.Replace(content, searchText, replaceText);

         StreamWriter writer = new StreamWriter(filePath);
         writer.Write(content);
         writer.Close();
      }
      
      //*********************************************
      // save thumbimage
      //*********************************************

      public static void SaveThumb(string file_html, string img_name)
      {
         // Takes the src of the first img element in the local HTML file and downloads that image
         // to img_name; nothing is saved when the page has no img.
         HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
         doc.Load(file_html);
         HtmlNode n = doc.DocumentNode;
         HtmlNode node = n.SelectSingleNode("//img");
         if (node != null)
         {
            string att = node.GetAttributeValue("src", "");
            SaveImage(att, img_name);
         }
      }

      public static void SaveImage(string img_url, string img_file)
      {
         // GetResponse throws for an error status before the file is created. File.Create
         // overwrites any existing file of that name.
         WebRequest wReq = WebRequest.Create(img_url);
         using (HttpWebResponse wResp = (HttpWebResponse)wReq.GetResponse())
         {
            using (Stream s = wResp.GetResponseStream())
            using (Stream sw = File.Create(img_file))
            {
               s.CopyTo(sw);
            }
         }
      }

      /// <summary>
      /// Puts the thumbnail markup for url into the body of SiteInfo.html and exports the site's
      /// KSite record to SiteInfo.xml, then returns the HTML path.
      /// </summary>
      public static string SiteInfoFile(string url)
      {
         Cursor.Current = Cursors.WaitCursor;

         string siteFile = Application.StartupPath + "\\Layout\\SiteInfo.xml";

         string fileLin = KScrap.AlexaThumb(url); ;
         string fileHtm = Application.StartupPath + "\\Layout\\SiteInfo.html";
         // Without RegexOptions.Singleline the dot does not match line breaks, so a replacement
         // happens only when "<body>" and "<script type" are on the same line. The greedy ".*"
         // then reaches the last "<script type" on that line.
         ReplaceInFile(fileHtm, "<body>.*<script type", "<body>" + fileLin + "<script type");
         try
         {
            // Rows are matched on the domain of url. Query errors are swallowed, so the HTML path
            // is returned even if the XML was not refreshed.
            string sel = "SELECT * FROM KSite WHERE STDOMAIN = '" + SqlQuote(KString.GetDomain(url)) + "'";
            KXml.SingleTable2XML(KBFConn.Conn, sel, "KSite", siteFile);
         }
         catch { }

         Cursor.Current = Cursors.Default;

         return fileHtm;
      }

      /// <summary>
      /// Exports the profile record and its field records for pid to two XML files. It returns the
      /// fixed path of ProfileInfo.html, which this method does not modify. Errors are swallowed as
      /// in SiteInfoFile.
      /// </summary>
      public static string ProfInfoFile(string pid)
      {
         string siteFile = Application.StartupPath + "\\Layout\\KProfile.xml";
         string fieldFile = Application.StartupPath + "\\Layout\\KPField.xml";
         string fileHtm = Application.StartupPath + "\\Layout\\ProfileInfo.html";

         try
         {
            string sel = "SELECT * FROM KProfile WHERE PID = '" + SqlQuote(pid) + "'";
            KXml.SingleTable2XML(KBFConn.Conn, sel, "KProfile", siteFile);
            sel = "SELECT * FROM KPField WHERE PID = '" + SqlQuote(pid) + "'";
            KXml.SingleTable2XML(KBFConn.Conn, sel, "KPField", fieldFile);
         }
         catch { }

         return fileHtm;
      }

      private static string SqlQuote(string text)
      {
         // Doubles single quotes so the value cannot end the SQL literal, and maps null to "".
         // Example: it's becomes it''s.
         return text == null ? "" : text.Replace("'", "''");
      }

	}
}
