using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using mshtml;
using Reuse;
using Xunit;

namespace MiroVan.Tests
{
    public class BrowserTests
    {
        /// <summary>
        /// Unquoted attributes and unclosed option tags are left to the HTML parser. The input with
        /// a value but no name is there so the first test can show that it is dropped.
        /// </summary>
        private const string Form = "<html><head><title>Form</title></head><body><form action='done'>" +
            "<input name=email class=wide><input type=password name=pwd><input value=nameless>" +
            "<textarea name=notes></textarea><select name=country><option>Germany<option>France</select>" +
            "<input type=radio name=gender value=Male><input type=radio name=gender value=Female>" +
            "<input type=checkbox name=newsletter><input type=submit name=go value=Go></form></body></html>";

        private static HTMLDocument Open(string html)
        {
            // A new Guid per page keeps pages from overwriting each other. The plain path has no
            // scheme, so Navigate reads it as a local file.
            string path = Path.Combine(Path.GetTempPath(), "mirovan-page-" + Guid.NewGuid().ToString("N") + ".html");
            File.WriteAllText(path, html);
            SHDocVw.WebBrowser wb = new SHDocVw.WebBrowser();
            wb.Navigate(path);
            return wb.Document;
        }

        private static object Attr(HTMLDocument doc, string name, string attr, int i = 0)
        {
            // item(i, i) takes the i-th element of that name, which lets a test tell apart the two
            // gender radios.
            return ((IHTMLElement)doc.getElementsByName(name).item(i, i)).getAttribute(attr, 0);
        }

        [Fact]
        public void FormInputElementsFindsTheNamedFieldsOnly()
        {
            ArrayList fie = new KSubmit().FormInputElements(Open(Form));
            string[] names = fie.Cast<IHTMLElement>().Select(e => e.getAttribute("name", 0).ToString()).ToArray();
            // Every input comes before the textarea and the select here, which is not their order
            // in the markup. The nameless input is left out, while the submit button go stays in.
            Assert.Equal(new[] { "email", "pwd", "gender", "gender", "newsletter", "go", "notes", "country" }, names);
        }

        [Fact]
        public void FillNowFillsFromTheProfileRowsAndSaysWhenNothingMatches()
        {
            Fixture.Database();
            Fixture.Exec("INSERT INTO KProfile (PID, PDesc, ShowLen) VALUES (?,?,?)", "TBPROF", "test", false);
            // Each row holds a field id, its names separated by ';', and the value to fill.
            string[,] rows = { { "TB_MAIL", "mail", "me@example.org" }, { "TB_LAND", "country;land", "fran" },
                { "TB_SEX", "gender", "female" }, { "TB_NEWS", "newsletter", "Yes" } };
            for (int i = 0; i < rows.GetLength(0); i++)
            {
                Fixture.Exec("INSERT INTO KField (FID, CFNames) VALUES (?,?)", rows[i, 0], rows[i, 1]);
                Fixture.Exec("INSERT INTO KPField (PID, FID, FValue, IsManual) VALUES (?,?,?,?)", "TBPROF", rows[i, 0], rows[i, 2], false);
            }
            KBFConn.FillProFields("TBPROF");

            HTMLDocument doc = Open(Form);
            Profile.FillNow(new KSubmit().FormInputElements(doc));
            Assert.Equal("me@example.org", Attr(doc, "email", "value"));
            // The outcomes are: "fran" selects France at index 1, "female" checks only the second
            // radio, and "Yes" checks the newsletter box. pwd has no row, so its value stays "".
            Assert.Equal(1, ((IHTMLSelectElement)doc.getElementsByName("country").item(0, 0)).selectedIndex);
            Assert.Equal(false, Attr(doc, "gender", "checked", 0));
            Assert.Equal(true, Attr(doc, "gender", "checked", 1));
            Assert.Equal(true, Attr(doc, "newsletter", "checked"));
            Assert.Equal("", Attr(doc, "pwd", "value"));

            // The second page's only field, zzz, matches no profile name. The assertion expects
            // the captured prompt text to say so.
            KPrompt.Silent();
            Profile.FillNow(new KSubmit().FormInputElements(Open("<form><input name=zzz></form>")));
            Assert.Contains("No field was found", KPrompt.Talk());
        }

        [Fact]
        public void RemoveMarkersUndoesAddMarkers()
        {
            HTMLDocument doc = Open(Form);
            Func<string> page = () =>
            {
                string s = "";
                IHTMLElementCollection all = doc.getElementsByTagName("*");
                for (int i = 0; i < all.length; i++)
                {
                    IHTMLElement e = (IHTMLElement)all.item(i, i);
                    s += e.tagName + " " + e.getAttribute("id", 0) + " " + e.getAttribute("class", 0) + "|";
                }
                return s;
            };
            string before = page();
            KSubmit ks = new KSubmit();
            ks.AddMarkers(doc);
            // The second AddMarkers call adds no images, since six remain after both calls.
            ks.AddMarkers(doc);
            Assert.Equal(6, doc.getElementsByTagName("img").length);
            // A field without a class gets kbf_fld, while email keeps its own class wide.
            Assert.Equal("kbf_fld", Attr(doc, "pwd", "class"));
            Assert.Equal("wide", Attr(doc, "email", "class"));
            // The marker of pwd is found by its id. click() fires its onclick handlers, and the
            // clicked field then becomes SelectedElement.
            doc.getElementById("pwd_kbf_marker").click();
            Assert.Equal("pwd", KSubmit.SelectedElement.getAttribute("name", 0));
            ks.RemoveMarkers(doc);
            // page() lists the tag, id and class of every element. The test therefore passes only
            // if the marker images are gone and the classes are restored.
            Assert.Equal(before, page());
        }

        [Fact]
        public void FillUInfoAndFormSubmitSignIn()
        {
            Fixture.Database();
            string spwd = KCrypt.EncrPwd("s3cret&more");
            // /plain serves a form with no action. Other GETs serve a POST sign-in form followed
            // by a second form. A POST gets Welcome only when the body is exactly the expected
            // string, so field order, the empty q and '&' escaped as %26 all have to match.
            using (LocalServer server = new LocalServer(rq => rq.Url.AbsolutePath == "/plain"
                ? "<form><input name=x value=1></form>" : rq.HttpMethod == "GET"
                ? "<form method=post action='signin'><input name=q><input name=username>" +
                  "<input type=password name=password></form><form action='other'><input name=x></form>"
                : new StreamReader(rq.InputStream).ReadToEnd() == "q=&username=joe&password=s3cret%26more"
                  ? "<title>Welcome</title>" : "<title>Denied</title>"))
            {
                SHDocVw.WebBrowser wb = new SHDocVw.WebBrowser();
                wb.Navigate(server.Url + "login");
                KSubmit ks = new KSubmit();
                ks.FillUInfo(ks.FormInputElements(wb.Document), "joe", spwd);
                ks.FormSubmit(wb.Document, 1);
                Assert.Equal(server.Url + "signin", wb.LocationURL);
                Assert.Equal("Welcome", wb.LocationName);

                // A form with no action and no "submit" element is submitted to its own page.
                wb.Navigate(server.Url + "plain");
                ks.FormSubmit(wb.Document, 0);
                // With no action, the target resolves to the page itself, and a GET puts the
                // fields after '?', giving plain?x=1.
                Assert.Equal(server.Url + "plain?x=1", wb.LocationURL);
            }
        }
    }
}
