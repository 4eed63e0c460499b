/*
 * Collects the form fields of a web page and of every frame it can reach, then marks or unmarks
 * them, fills in or reads back a user name and password, and submits the login form.
 * FormInputElements is the common entry point. FormInputTypes walks the document and its frames
 * recursively, GetElements adds one collection per tag, and the result is filtered by type and by
 * the presence of a name attribute. FillUInfo and ExtractUInfo choose fields by matching their
 * names against patterns from UidPwdPatterns. A marker click stores the chosen field in the static
 * SelectedElement and then calls the virtual ShowFieldName and ShowContextMenu hooks, which do
 * nothing in this class.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using mshtml;

using Reuse;  // common classes for any pocket pc or form app

namespace Reuse 
{
  public partial class KSubmit
  {
    /// <summary>
    /// Static, so one marker path is shared by every instance; it is written only through the
    /// MarkerPath setter.
    /// </summary>
    protected static string imgPath;
    /// <summary>
    /// Set by a marker click to the first fillable element with that marker's field name, and kept
    /// until the next successful click.
    /// </summary>
    public static IHTMLElement SelectedElement;
    public static ContextMenu contextMenuVL = new ContextMenu();  // virtual login manager context menu
    public static ContextMenu contextMenuVLc = new ContextMenu(); // open virtual login context menu
    public static ContextMenu contextMenuReg = new ContextMenu(); // register login context menu
    private int markerNumber = 1; 
    private bool markerVisible = true;
    
    /// <summary>
    /// MarkerPath is virtual, so a derived class's setter override runs here, before the derived
    /// constructor body, and anything that override needs must already exist.
    /// </summary>
    public KSubmit()
    {
      // default settings for marker images:
      MarkerPath = Application.StartupPath + "\\marker.png";
    }

    /// <summary>
    /// Adds this document's collections first and then recurses into each frame, so felal lists
    /// documents depth-first. A frame that throws is skipped on its own; any other failure shows a
    /// message and leaves whatever was gathered so far.
    /// </summary>
    private void FormInputTypes(HTMLDocument document, int depth, ArrayList felal)
    {
      try
      {
        GetElements(document, felal);

        IHTMLFramesCollection2 frames = document.frames;

        for (int k=0; k < frames.length; k++)
        {
          try
          {
            object vFrameIndex = k;
            // The frames collection takes its index as a ref object, which is why the loop counter
            // is boxed first.
            IHTMLWindow2 oWindow = (IHTMLWindow2)frames.item(ref vFrameIndex);
            HTMLDocument oDoc = (HTMLDocument)oWindow.document;
            FormInputTypes(oDoc, depth + 1, felal);
          }
          catch
          {} // unable to get frame info - maybe permission denied
        }
      }
      catch (Exception exp) { 
        KPrompt.Oops(exp.Message, "Form Input Types"); 
      }
    }

    /// <summary>
    /// With more than one form, the first form holding an element of type password is chosen. With
    /// a single form, or when no password field turns up, actionmode is used as the form index; for
    /// example, one form and actionmode 0 picks form 0.
    /// </summary>
    public void FormSubmit(HTMLDocument document, int actionmode)
    {
      IHTMLFormElement form = null;

      int noOfForms = document.forms.length;
      int pwdIdx = -1;
      if (noOfForms > 1)
      { // multiple forms might be present, first check the pwd field in any
        for (int i = 0; i < noOfForms; i++)
        {
          form = (IHTMLFormElement)document.forms.item(i, i);
          // An exception while scanning a form drops the rest of that form, and the search moves
          // on to the next one.
          try
          {
            IHTMLElementCollection frmElems = (IHTMLElementCollection)form.elements;
            for (int j = 0; j < frmElems.length; j++)
            {
              IHTMLElement elm = (IHTMLElement)frmElems.item(j, j);
              if (elm.getAttribute("type", 0).ToString() == "password")
              { // Form with password field is most likely the login form
                pwdIdx = i; break;
              }
            }
            if (pwdIdx > -1)
              break;
          }
          catch { }  // problem deciding the correct form
        }
      }
      if (pwdIdx == -1)
        pwdIdx = actionmode; // if no password field is found
      form = (IHTMLFormElement)document.forms.item(pwdIdx, pwdIdx);
      // A form with an action is submitted directly. Otherwise the element with id "submit" is
      // clicked through reflection, by calling its click method late-bound; without one, the
      // form is submitted to its own page.
      if (form.action != "")
        form.submit();
      else
      {
        object elm = document.getElementById("submit");
        System.Reflection.MethodInfo onclick = elm == null ? null : elm.GetType().GetMethod("click");
        if (onclick != null) onclick.Invoke(elm, new object[] { });
        else form.submit();
      }
    }

    /// <summary>
    /// Returns the elements from every collection whose type passes InputElem and that carry a name
    /// attribute, in the order of document first and then frames. The intermediate list of
    /// collections is cleared once the result is built.
    /// </summary>
    public ArrayList FormInputElements(HTMLDocument document)
    {
      ArrayList felal = new ArrayList();
      FormInputTypes(document, 0, felal);
      ArrayList fieldsals = new ArrayList();
      for (int i = 0; i < felal.Count; i++)
      {
        IHTMLElementCollection felc = (IHTMLElementCollection)felal[i];
        for (int j = 0; j < felc.length; j++)
        {
          IHTMLElement ie = (IHTMLElement)felc.item(j, j);
          string type = ie.getAttribute("type", 0).ToString();
          if (InputElem(type))
          {
            try
            {  // only accept elements that have a name
              // The name is read only to test that it exists; a missing name makes ToString throw,
              // and the element is skipped.
              String name = ie.getAttribute("name", 0).ToString();
              fieldsals.Add(ie);
            }
            catch { } // if name field is not present, continue
          }
        }
      }
      felal.Clear();
      return fieldsals;
    }

    /// <summary>
    /// Calls AttachMarker for each element that FormInputElements returns, so frames are covered as
    /// well.
    /// </summary>
    public void AddMarkers(HTMLDocument doc)
    {
      ArrayList fieldsals = FormInputElements(doc);
      for (int i = 0; i < fieldsals.Count; i++)
      {
        IHTMLElement ie = (IHTMLElement)fieldsals[i];
        AttachMarker(doc, ie);
      }
      fieldsals.Clear();
    }

    /// <summary>
    /// Always adds five collections in a fixed order, even when a tag has no elements.
    /// </summary>
    private void GetElements(HTMLDocument document, ArrayList felal)
    {
      // read all popular tags
      IHTMLElementCollection ihec = document.getElementsByTagName("input");
      felal.Add(ihec);
      ihec = document.getElementsByTagName("textarea");
      felal.Add(ihec);
      ihec = document.getElementsByTagName("radio");
      felal.Add(ihec);
      ihec = document.getElementsByTagName("select");
      felal.Add(ihec);
      ihec = document.getElementsByTagName("checkbox");
      felal.Add(ihec);
    }

    // returns true if elem has changeable info
    private bool FillableElem(string type)
    {
      // Leaves out the button types, so marker clicks and class clearing act only on fields that
      // hold a value.
      return (type == "text" || type == "textarea" || type == "select-one" ||
        type == "radio" || type == "password" || type == "checkbox");
    }

    // returns true if elem is a button that can be "clicked"
    private bool InputElem(string type)
    {
      // The same set as FillableElem plus the clickable types submit, image, button and reset.
      return (type == "text" || type == "textarea" || type == "select-one" ||
        type == "radio" || type == "password" || type == "checkbox" ||
        type == "submit" || type == "image" || type == "button" || type == "reset"
        || type == "checkbox");
    }

    /// <summary>
    /// A marker id is the field name followed by "_kbf_marker", so "login_kbf_marker" gives the
    /// name "login". An id without that suffix makes Substring throw, and the handler returns true
    /// from the catch. After normal handling it returns false.
    /// </summary>
    private bool imgEvent_onclick(IHTMLEventObj e)
    {
      // Form with name/pwd is located and user info filled. 
      try
      {
        if ((string)e.srcElement.getAttribute("class", 0) == "kbf_marker")
        {
          string id = (string)e.srcElement.getAttribute("id", 0);
          int mpos = id.IndexOf("_kbf_marker");
          string elname = id.Substring(0, mpos);

          ShowFieldName(elname);

          // Find the field of interest
          HTMLDocument doc = (HTMLDocument)e.srcElement.document;
          // The name is looked up in the marker's own document, so a marker inside a frame finds
          // its field inside that frame.
          IHTMLElementCollection elc = doc.getElementsByName(elname);
          bool fields_found = false;
          // Only the first fillable element with that name is taken; other elements sharing the
          // name, such as the rest of a radio group, are ignored.
          for (int i = 0; i < elc.length; i++)
          {
            IHTMLElement ie = (IHTMLElement)elc.item(i, i);
            string type = ie.getAttribute("type", 0).ToString();
            if (FillableElem(type))
            {
              SelectedElement = ie;
              fields_found = true;
              break;
            }
          }
          if (fields_found)
            ShowContextMenu(e.screenX, e.screenY);
        }
      }
      catch {
        return true; 
      }
      return false; // now no image, used for both register and login 
    }

    /// <summary>
    /// DetachMarker also strips every marker image from the document and its frames on each call,
    /// so after the first field, later calls find no images left to remove.
    /// </summary>
    public void RemoveMarkers(HTMLDocument doc)
    {
      ArrayList fieldsals = FormInputElements(doc);

      for (int i = 0; i < fieldsals.Count; i++)
      {
        IHTMLElement ie = (IHTMLElement)fieldsals[i];
        DetachMarker(doc, ie);
      }
      fieldsals.Clear();
    }

    private void DetachMarkerImages(HTMLDocument doc)
    {
      IHTMLElementCollection elmImgs = doc.getElementsByTagName("img");
      // The loop runs backwards because the image collection is live: removing an item would shift
      // the later items down and make a forward loop skip them.
      for (int i = elmImgs.length - 1; i >= 0; i--)
      {
        IHTMLElement elmImg = (IHTMLElement)elmImgs.item(i, i);
        if (elmImg.getAttribute("class", 0).ToString() == "kbf_marker")
        {
          IHTMLDOMNode parent = (IHTMLDOMNode)elmImg.getAttribute("parentNode", 0);
          parent.removeChild((IHTMLDOMNode)elmImg);
        }
      }
    }

    private void DetachMarker(HTMLDocument doc, IHTMLElement field)
    {
      try
      {
        IHTMLDOMNode dnode = (IHTMLDOMNode)field;

        // while removing a marker restore the field marker switch.
        IHTMLDOMNode parent = (IHTMLDOMNode)field.getAttribute("parentNode", 0);
        if (dnode != null)
        {
          try
          {
            IHTMLElement ie = (IHTMLElement)dnode;
            string type = ie.getAttribute("type", 0).ToString();
            if (FillableElem(type))
            {
              string mtype = ie.getAttribute("class", 0).ToString();
              // The class is cleared only when it equals "kbf_fld", so any other class a page sets
              // is left alone.
              if (mtype == "kbf_fld")
                ie.setAttribute("class", "", 0);
            }
          }
          catch { } // image fields have no type mostly
        }

        // remove images from the document being examined 
        DetachMarkerImages(doc);

        // remove images from the subframes as well
        IHTMLFramesCollection2 frames = doc.frames;

        for (int k = 0; k < frames.length; k++)
        {
          try
          {
            object vFrameIndex = k;
            IHTMLWindow2 oWindow = (IHTMLWindow2)frames.item(ref vFrameIndex);
            HTMLDocument oDoc = (HTMLDocument)oWindow.document;
            DetachMarkerImages(oDoc);
          }
          catch { } // unable to get frame info - maybe permission denied
        }
      }
      catch (Exception exp) { 
        KPrompt.Oops(exp.Message, "Removing Markers"); 
      }
    }

    /// <summary>
    /// Reads the stored name patterns for the user ID field and the password field and splits each
    /// on KString.FldMPSep. Each piece is later trimmed and used as a case-insensitive regular
    /// expression that can match anywhere in a field name, so "user" matches "username".
    /// </summary>
    private void UidPwdPatterns(out String[] uidPat, out String[] pwdPat)
    {
      string uidPats = KData.XScaler(
        "SELECT CFNames FROM KField WHERE FID='si_UserID'", "log;user", true);
      string pwdPats = KData.XScaler(
        "SELECT CFNames FROM KField WHERE FID='si_Password'", "pass;pwd;secret", true);
      char[] splitter = { KString.FldMPSep };
      uidPat = uidPats.Split(splitter);
      pwdPat = pwdPats.Split(splitter);
    }

    public void FillUInfo(ArrayList fie, string suid, string spwd)
    {
      // i is shared by both loops. The first loop stops after one user ID match. The second loop
      // runs while i is below 2, so if no user ID field matched, up to two password fields are
      // filled.
      int i = 0;
      string[] luidPat, lpwdPat;
      UidPwdPatterns(out luidPat, out lpwdPat);
      string elname;
      IHTMLElement uie;
      for (int j = 0; j < fie.Count && i < 1; j++)
      {
        uie = (IHTMLElement)fie[j];
        elname = uie.getAttribute("name", 0).ToString();
        for (int k = 0; k < luidPat.Length; k++)
          if (Regex.Match(elname, luidPat[k].Trim(), RegexOptions.IgnoreCase).Success)
          {
            uie.setAttribute("value", suid, 0); i++;
            break;
          }
      }
      for (int j = 0; j < fie.Count && i < 2; j++)
      {
        uie = (IHTMLElement)fie[j];
        elname = uie.getAttribute("name", 0).ToString();
        for (int k = 0; k < lpwdPat.Length; k++)
          if (Regex.Match(elname, lpwdPat[k].Trim(), RegexOptions.IgnoreCase).Success)
          {
            // The stored password is decrypted only at the moment it is written into the field.
            uie.setAttribute("value", KCrypt.DecrPwd(spwd), 0); i++;
            break;
          }
      }
    }

    /// <summary>
    /// Mirrors FillUInfo but reads values back, using the same shared counter. The password is
    /// returned as the page holds it, and either output stays empty when no name matches.
    /// </summary>
    public void ExtractUInfo(ArrayList fie, out string suid, out string spwd)
    {
      suid = ""; spwd = "";
      int i = 0;
      string[] luidPat, lpwdPat;
      UidPwdPatterns(out luidPat, out lpwdPat);
      string elname;
      IHTMLElement uie;
      for (int j = 0; j < fie.Count && i < 1; j++)
      {
        uie = (IHTMLElement)fie[j];
        elname = uie.getAttribute("name", 0).ToString();
        for (int k = 0; k < luidPat.Length; k++)
          if (Regex.Match(elname, luidPat[k].Trim(), RegexOptions.IgnoreCase).Success)
          {
            suid = uie.getAttribute("value", 0).ToString(); i++;
            break;
          }
      }
      for (int j = 0; j < fie.Count && i < 2; j++)
      {
        uie = (IHTMLElement)fie[j];
        elname = uie.getAttribute("name", 0).ToString();
        for (int k = 0; k < lpwdPat.Length; k++)
          if (Regex.Match(elname, lpwdPat[k].Trim(), RegexOptions.IgnoreCase).Success)
          {
            spwd = uie.getAttribute("value", 0).ToString(); i++;
            break;
          }
      }
    }

    /// <summary>
    /// Write-only: the base setter only stores the path, and a derived override can add work on
    /// assignment.
    /// </summary>
    public virtual string MarkerPath { set { imgPath = value; } }
    /// <summary>
    /// The base versions of these hooks do nothing, so without an override a marker click selects a
    /// field but shows nothing.
    /// </summary>
    public virtual void ShowFieldName(string fname) { } 
    public virtual void ShowContextMenu(int x, int y) { }
  }
}
