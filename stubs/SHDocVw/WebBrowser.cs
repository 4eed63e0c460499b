// Stand-in for the Internet Explorer browser control (SHDocVw): loads pages into the mshtml stand-in, submits forms, and shows a plain list of fields and markers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using mshtml;

namespace SHDocVw
{
  public class WebBrowser : UserControl
  {
    private const int TimeoutMs = 30000;
    private readonly ListBox view = new ListBox();
    private readonly CookieContainer cookies = new CookieContainer();
    private bool showPending;

    public event EventHandler DocumentComplete;
    public HTMLDocument Document { get; private set; }
    public string LocationURL { get; private set; }

    public string LocationName
    {
      get { return Document == null || Document.title == "" ? LocationURL : Document.title; }
    }

    public WebBrowser()
    {
      LocationURL = "";
      view.Dock = DockStyle.Fill;
      view.IntegralHeight = false;
      view.HorizontalScrollbar = true;
      view.MouseClick += view_MouseClick;
      Controls.Add(view);
    }

    /// <summary>
    /// Loads the page synchronously; a failure becomes a page showing the error text.
    /// </summary>
    public void Navigate(string url)
    {
      LoadPage(url, null);
    }

    private void LoadPage(string url, string post)
    {
      string html;
      try { html = Fetch(ref url, post); }
      catch (Exception e)
      {
        html = "<html><head><title>Error</title></head><body>" + WebUtility.HtmlEncode(e.Message) + "</body></html>";
      }
      LocationURL = url;
      Document = Open(html, url, 0);
      ShowPage();
      if (DocumentComplete != null) DocumentComplete(this, EventArgs.Empty);
    }

    // Reads an http(s) page (POSTing the body when there is one), a file URL or a local path;
    // url becomes the address finally reached.
    private string Fetch(ref string url, string post)
    {
      if (url.StartsWith("about:", StringComparison.OrdinalIgnoreCase))
        return "";
      if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) ||
        url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
      {
        HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
        req.Timeout = req.ReadWriteTimeout = TimeoutMs;
        req.CookieContainer = cookies;
        if (post != null)
        {
          byte[] data = Encoding.UTF8.GetBytes(post);
          req.Method = "POST";
          req.ContentType = "application/x-www-form-urlencoded";
          req.ContentLength = data.Length;
          using (Stream s = req.GetRequestStream()) s.Write(data, 0, data.Length);
        }
        using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
        {
          url = resp.ResponseUri.AbsoluteUri;
          Encoding enc = Encoding.UTF8;
          int cs = (resp.ContentType ?? "").IndexOf("charset=", StringComparison.OrdinalIgnoreCase);
          if (cs >= 0)
            try { enc = Encoding.GetEncoding(resp.ContentType.Substring(cs + 8).Trim('"', ' ')); } catch { }
          using (StreamReader r = new StreamReader(resp.GetResponseStream(), enc)) return r.ReadToEnd();
        }
      }
      string path = url.StartsWith("file:", StringComparison.OrdinalIgnoreCase) ? new Uri(url).LocalPath : url;
      if (!File.Exists(path)) path = path.Replace('\\', '/');
      path = Path.GetFullPath(path);
      url = new Uri(path).AbsoluteUri;
      return File.ReadAllText(path);
    }

    // Parses a page and loads its frames (three deep at most) into its frames collection.
    private HTMLDocument Open(string html, string url, int depth)
    {
      HTMLDocument doc = new HTMLDocument(html, url);
      doc.Submit = SubmitForm;
      doc.Changed += delegate { PageChanged(); };
      foreach (string tag in new string[] { "frame", "iframe" })
      {
        IHTMLElementCollection fc = doc.getElementsByTagName(tag);
        for (int i = 0; i < fc.length && depth < 3; i++)
        {
          string src = (string)((IHTMLElement)fc.item(i, i)).getAttribute("src", 0);
          if (string.IsNullOrEmpty(src)) continue;
          try
          {
            string furl = new Uri(new Uri(url), src).AbsoluteUri;
            string fhtml = Fetch(ref furl, null);
            doc.Frames.Add(Open(fhtml, furl, depth + 1));
          }
          catch { } // a frame that cannot be read stays empty
        }
      }
      return doc;
    }

    /// <summary>
    /// Sends the form's fields by name with their current values (GET or POST, urlencoded) to the
    /// action resolved against the page, and loads the answer as the next page.
    /// </summary>
    private void SubmitForm(IHTMLFormElement form)
    {
      IHTMLElement fe = (IHTMLElement)form;
      List<string> pairs = new List<string>();
      IHTMLElementCollection elems = (IHTMLElementCollection)form.elements;
      for (int i = 0; i < elems.length; i++)
      {
        IHTMLElement e = (IHTMLElement)elems.item(i, i);
        string name = Convert.ToString(e.getAttribute("name", 0));
        string type = Convert.ToString(e.getAttribute("type", 0));
        if (name == "" || e.getAttribute("disabled", 0) != null) continue;
        if (type == "submit" || type == "image" || type == "reset" || type == "button" || type == "file") continue;
        if ((type == "checkbox" || type == "radio") && !(bool)e.getAttribute("checked", 0)) continue;
        pairs.Add(Uri.EscapeDataString(name) + "=" + Uri.EscapeDataString(Convert.ToString(e.getAttribute("value", 0))));
      }
      string data = string.Join("&", pairs.ToArray());
      Uri target = new Uri(new Uri(((HTMLDocument)fe.document).url), form.action);
      if (Convert.ToString(fe.getAttribute("method", 0)).ToLower() == "post")
        LoadPage(target.AbsoluteUri, data);
      else
        LoadPage(target.GetLeftPart(UriPartial.Path) + "?" + data, null);
    }

    private void PageChanged()
    {
      if (!IsHandleCreated) { ShowPage(); return; }
      if (showPending) return;
      showPending = true;
      BeginInvoke(new MethodInvoker(ShowPage));
    }

    // The view: URL, title, then one line per form field and per marker image, frames included.
    private void ShowPage()
    {
      showPending = false;
      view.BeginUpdate();
      view.Items.Clear();
      view.Items.Add(LocationURL);
      view.Items.Add(LocationName);
      if (Document != null) ListFields(Document);
      view.EndUpdate();
    }

    private void ListFields(HTMLDocument doc)
    {
      IHTMLElementCollection all = doc.getElementsByTagName("*");
      for (int i = 0; i < all.length; i++)
      {
        IHTMLElement e = (IHTMLElement)all.item(i, i);
        string tag = e.tagName;
        if (tag == "IMG" && (string)e.getAttribute("class", 0) == "kbf_marker")
          view.Items.Add(new Line(e, "    [marker] " + e.getAttribute("id", 0)));
        else if (tag == "INPUT" || tag == "SELECT" || tag == "TEXTAREA" || tag == "BUTTON")
        {
          string type = Convert.ToString(e.getAttribute("type", 0));
          string value = Convert.ToString(e.getAttribute("value", 0));
          if (type == "password") value = new string('*', value.Length);
          if (type == "checkbox" || type == "radio") value += (bool)e.getAttribute("checked", 0) ? " [x]" : " [ ]";
          view.Items.Add(new Line(null, e.getAttribute("name", 0) + " (" + type + ") = " + value));
        }
      }
      foreach (HTMLDocument f in doc.Frames) ListFields(f);
    }

    // A click on a marker line raises the image's onclick with the mouse position on screen.
    private void view_MouseClick(object sender, MouseEventArgs e)
    {
      int i = view.IndexFromPoint(e.Location);
      Line l = i < 0 ? null : view.Items[i] as Line;
      if (l != null && l.Marker != null)
        ((HTMLDOMElement)l.Marker).Fire(Control.MousePosition.X, Control.MousePosition.Y);
    }

    private class Line
    {
      public readonly IHTMLElement Marker;
      private readonly string text;
      public Line(IHTMLElement marker, string text) { Marker = marker; this.text = text; }
      public override string ToString() { return text; }
    }
  }
}
