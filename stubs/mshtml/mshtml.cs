// Stand-in for the Internet Explorer DOM (mshtml) over HtmlAgilityPack: the members the program calls, answering as IE did.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using HtmlAgilityPack;

namespace mshtml
{
  public delegate bool HTMLImgEvents2_onclickEventHandler(IHTMLEventObj pEvtObj);

  public interface HTMLImgEvents2_Event
  {
    event HTMLImgEvents2_onclickEventHandler onclick;
  }

  public interface IHTMLElement
  {
    object getAttribute(string strAttributeName, int lFlags);
    void setAttribute(string strAttributeName, object AttributeValue, int lFlags);
    object document { get; }
    IHTMLStyle style { get; }
    string innerText { get; }
    string tagName { get; }
    void click();
  }

  public interface IHTMLElement2
  {
    IHTMLElement insertAdjacentElement(string where, IHTMLElement insertedElement);
  }

  public interface IHTMLDOMNode
  {
    IHTMLDOMNode removeChild(IHTMLDOMNode oldChild);
  }

  public interface IHTMLElementCollection
  {
    int length { get; }
    object item(object name, object index);
  }

  public interface IHTMLFormElement
  {
    object elements { get; }
    string action { get; }
    void submit();
  }

  public interface IHTMLSelectElement
  {
    int length { get; }
    object item(object name, object index);
    int selectedIndex { get; set; }
  }

  public interface IHTMLStyle
  {
    object backgroundColor { get; set; }
  }

  public interface IHTMLEventObj
  {
    IHTMLElement srcElement { get; }
    int screenX { get; }
    int screenY { get; }
  }

  public interface IHTMLWindow2
  {
    HTMLDocument document { get; }
  }

  public interface IHTMLFramesCollection2
  {
    int length { get; }
    object item(ref object pvarIndex);
  }

  /// <summary>
  /// A parsed page. Element wrappers are kept per node, so handlers and styles stay with their
  /// element; values, checks and selections live in the nodes' attributes.
  /// </summary>
  public class HTMLDocument : IHTMLFramesCollection2
  {
    internal readonly HtmlDocument Html = new HtmlDocument();
    internal readonly List<HTMLDocument> Frames = new List<HTMLDocument>();
    private readonly Dictionary<HtmlNode, HTMLDOMElement> wrappers = new Dictionary<HtmlNode, HTMLDOMElement>();
    /// <summary>Raised after every change to the DOM.</summary>
    internal event EventHandler Changed;
    /// <summary>Set by the browser that loaded the page; submit() hands the form to it.</summary>
    internal Action<IHTMLFormElement> Submit;
    public readonly string url;

    public HTMLDocument(string html, string url)
    {
      this.url = url;
      Html.LoadHtml(html ?? "");
    }

    public string title
    {
      get
      {
        HtmlNode t = Html.DocumentNode.SelectSingleNode("//title");
        return t == null ? "" : WebUtility.HtmlDecode(t.InnerText).Trim();
      }
    }

    public IHTMLElementCollection getElementsByTagName(string v)
    {
      // Returns a snapshot list built when called. IE's collections are live and reflect later
      // inserts and removals.
      return Collect(Html.DocumentNode, delegate(HtmlNode n) { return v == "*" || n.Name == v.ToLower(); });
    }

    public IHTMLElementCollection getElementsByName(string v)
    {
      return Collect(Html.DocumentNode, delegate(HtmlNode n) { return n.GetAttributeValue("name", null) == v; });
    }

    // As in IE7, an element whose name is the id is found as well.
    public IHTMLElement getElementById(string v)
    {
      IHTMLElementCollection c = Collect(Html.DocumentNode, delegate(HtmlNode n)
        { return n.GetAttributeValue("id", null) == v || n.GetAttributeValue("name", null) == v; });
      return c.length == 0 ? null : (IHTMLElement)c.item(0, 0);
    }

    public IHTMLElementCollection forms { get { return getElementsByTagName("form"); } }

    public IHTMLFramesCollection2 frames { get { return this; } }

    int IHTMLFramesCollection2.length { get { return Frames.Count; } }

    object IHTMLFramesCollection2.item(ref object pvarIndex)
    {
      // The index is converted to a number only. IE's frames.item also accepts a frame name, which
      // makes Convert.ToInt32 throw here.
      return new HTMLDOMWindow(Frames[Convert.ToInt32(pvarIndex)]);
    }

    public IHTMLElement createElement(string eTag)
    {
      return Wrap(Html.CreateElement(eTag.ToLower()));
    }

    internal HTMLDOMCollection Collect(HtmlNode root, Predicate<HtmlNode> take)
    {
      HTMLDOMCollection c = new HTMLDOMCollection();
      foreach (HtmlNode n in root.Descendants())
        if (n.NodeType == HtmlNodeType.Element && take(n))
          c.Items.Add(Wrap(n));
      return c;
    }

    internal HTMLDOMElement Wrap(HtmlNode n)
    {
      if (n == null || n.NodeType != HtmlNodeType.Element) return null;
      HTMLDOMElement e;
      if (!wrappers.TryGetValue(n, out e))
        wrappers[n] = e = new HTMLDOMElement(this, n);
      return e;
    }

    internal void OnChanged()
    {
      if (Changed != null) Changed(this, EventArgs.Empty);
    }
  }

  public class HTMLDOMWindow : IHTMLWindow2
  {
    private readonly HTMLDocument doc;
    public HTMLDOMWindow(HTMLDocument doc) { this.doc = doc; }
    public HTMLDocument document { get { return doc; } }
  }

  public class HTMLDOMCollection : IHTMLElementCollection
  {
    internal readonly List<HTMLDOMElement> Items = new List<HTMLDOMElement>();

    public int length { get { return Items.Count; } }

    // A number picks by position, a string the first element with that name or id.
    public object item(object name, object index)
    {
      // The index argument is ignored and a name gives only the first match. In IE, a name that
      // matches several elements returns a collection, and index picks one of them.
      if (name is string)
        return Items.Find(delegate(HTMLDOMElement e)
          { return e.Attr("name") == (string)name || e.Attr("id") == (string)name; });
      int i = Convert.ToInt32(name);
      return i >= 0 && i < Items.Count ? Items[i] : null;
    }
  }

  public class HTMLDOMStyle : IHTMLStyle
  {
    /// <summary>
    /// Only stored on the wrapper and never written to the node's style attribute, unlike IE, where
    /// it sets the element's inline style.
    /// </summary>
    public object backgroundColor { get; set; }
  }

  public class HTMLDOMEvent : IHTMLEventObj
  {
    public HTMLDOMEvent(IHTMLElement src, int x, int y) { srcElement = src; screenX = x; screenY = y; }
    public IHTMLElement srcElement { get; private set; }
    public int screenX { get; private set; }
    public int screenY { get; private set; }
  }

  /// <summary>
  /// One class for every element interface, so the casts the program makes between them work.
  /// </summary>
  public class HTMLDOMElement : IHTMLElement, IHTMLElement2, IHTMLDOMNode, IHTMLFormElement,
    IHTMLSelectElement, HTMLImgEvents2_Event
  {
    private static readonly string[] inputTypes =
      { "text", "password", "checkbox", "radio", "submit", "reset", "button", "image", "hidden", "file" };
    private readonly HTMLDocument doc;
    internal readonly HtmlNode Node;
    private readonly HTMLDOMStyle st = new HTMLDOMStyle();

    public event HTMLImgEvents2_onclickEventHandler onclick;

    internal HTMLDOMElement(HTMLDocument doc, HtmlNode node) { this.doc = doc; Node = node; }

    internal string Attr(string name)
    {
      string v = Node.GetAttributeValue(name, null);
      return v == null ? null : WebUtility.HtmlDecode(v);
    }

    private void SetAttr(string name, string value)
    {
      Node.SetAttributeValue(name, WebUtility.HtmlEncode(value));
    }

    public object document { get { return doc; } }
    public IHTMLStyle style { get { return st; } }
    public string innerText { get { return WebUtility.HtmlDecode(Node.InnerText); } }
    public string tagName { get { return Node.Name.ToUpper(); } }

    // The DOM properties count, as in IE: type, value and checked answer for fields without those attributes.
    public object getAttribute(string strAttributeName, int lFlags)
    {
      switch (strAttributeName.ToLower())
      {
        case "type":
          if (Node.Name == "input")
          {
            string t = (Attr("type") ?? "text").ToLower();
            return Array.IndexOf(inputTypes, t) >= 0 ? t : "text";
          }
          if (Node.Name == "select") return Attr("multiple") != null ? "select-multiple" : "select-one";
          if (Node.Name == "textarea") return "textarea";
          if (Node.Name == "button") return (Attr("type") ?? "submit").ToLower();
          return Attr("type");
        case "value":
          if (Node.Name == "textarea") return innerText;
          if (Node.Name == "select")
          {
            int i = selectedIndex;
            return i < 0 ? "" : ((HTMLDOMElement)item(i, i)).getAttribute("value", 0);
          }
          if (Node.Name == "option") return Attr("value") ?? innerText;
          if (Node.Name == "input")
          {
            string t = (string)getAttribute("type", 0);
            return Attr("value") ?? (t == "checkbox" || t == "radio" ? "on" : "");
          }
          return Attr("value");
        case "checked": return Attr("checked") != null;
        case "parentnode": return doc.Wrap(Node.ParentNode);
        case "class":
        case "classname": return Attr("class") ?? "";
        case "id": return Attr("id") ?? "";
        default: return Attr(strAttributeName);
      }
    }

    public void setAttribute(string strAttributeName, object AttributeValue, int lFlags)
    {
      string v = Convert.ToString(AttributeValue);
      switch (strAttributeName.ToLower())
      {
        case "value":
          if (Node.Name == "textarea") Node.InnerHtml = WebUtility.HtmlEncode(v);
          else if (Node.Name == "select")
          {
            for (int i = 0; i < length; i++)
              if ((string)((HTMLDOMElement)item(i, i)).getAttribute("value", 0) == v) { selectedIndex = i; break; }
          }
          else SetAttr("value", v);
          break;
        case "checked":
          // Radios are cleared by name across the whole page here, including other forms. IE
          // groups radios per form.
          if (!Convert.ToBoolean(AttributeValue)) Node.Attributes.Remove("checked");
          else
          {
            // Checking a radio unchecks the others of its group.
            if ((string)getAttribute("type", 0) == "radio")
              foreach (HtmlNode n in doc.Html.DocumentNode.Descendants("input"))
                if (n.GetAttributeValue("name", null) == Node.GetAttributeValue("name", null))
                  n.Attributes.Remove("checked");
            SetAttr("checked", "checked");
          }
          break;
        case "classname": SetAttr("class", v); break;
        default: SetAttr(strAttributeName, v); break;
      }
      doc.OnChanged();
    }

    /// <summary>
    /// Raises the onclick handlers; unless one returns false, a submit button then submits its form.
    /// </summary>
    internal void Fire(int x, int y)
    {
      bool go = true;
      if (onclick != null)
        foreach (HTMLImgEvents2_onclickEventHandler h in onclick.GetInvocationList())
          go &= h(new HTMLDOMEvent(this, x, y));
      string t = Convert.ToString(getAttribute("type", 0));
      if (go && (Node.Name == "input" || Node.Name == "button") && (t == "submit" || t == "image"))
      {
        HtmlNode f = Node.Ancestors("form").FirstOrDefault();
        if (f != null) doc.Wrap(f).submit();
      }
    }

    public void click() { Fire(0, 0); }

    public IHTMLElement insertAdjacentElement(string where, IHTMLElement insertedElement)
    {
      // Only "afterend" is supported here. IE also accepts beforeBegin, afterBegin and beforeEnd.
      if (where.ToLower() != "afterend") throw new ArgumentException(where);
      Node.ParentNode.InsertAfter(((HTMLDOMElement)insertedElement).Node, Node);
      doc.OnChanged();
      return insertedElement;
    }

    public IHTMLDOMNode removeChild(IHTMLDOMNode oldChild)
    {
      Node.RemoveChild(((HTMLDOMElement)oldChild).Node);
      doc.OnChanged();
      return oldChild;
    }

    // form
    public object elements
    {
      get
      {
        return doc.Collect(Node, delegate(HtmlNode n)
          { return n.Name == "input" || n.Name == "select" || n.Name == "textarea" || n.Name == "button"; });
      }
    }

    public string action { get { return Attr("action") ?? ""; } }

    public void submit()
    {
      if (doc.Submit != null) doc.Submit(this);
    }

    // select
    private HTMLDOMCollection Options()
    {
      return doc.Collect(Node, delegate(HtmlNode n) { return n.Name == "option"; });
    }

    public int length { get { return Options().length; } }

    public object item(object name, object index) { return Options().item(name, index); }

    public int selectedIndex
    {
      get
      {
        HTMLDOMCollection o = Options();
        int i = o.Items.FindIndex(delegate(HTMLDOMElement e) { return e.Attr("selected") != null; });
        return i < 0 && o.length > 0 && Attr("multiple") == null ? 0 : i;
      }
      set
      {
        HTMLDOMCollection o = Options();
        for (int i = 0; i < o.length; i++)
          if (i == value) o.Items[i].SetAttr("selected", "selected");
          else o.Items[i].Node.Attributes.Remove("selected");
        doc.OnChanged();
      }
    }
  }
}
