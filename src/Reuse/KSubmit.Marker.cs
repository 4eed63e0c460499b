/*
 * The marker half of KSubmit: AttachMarker puts a clickable marker image after a form field, in the
 * shape that imgEvent_onclick, DetachMarker and DetachMarkerImages read back.
 */
using System;
using mshtml;

namespace Reuse
{
  public partial class KSubmit
  {
    /// <summary>
    /// Marks fillable fields only, since a marker click and DetachMarker act on those alone. The image
    /// goes into the field's own document, so a marker inside a frame finds its field there. A field
    /// without a class gets "kbf_fld", which DetachMarker clears again. A field whose name already has
    /// a marker, such as the rest of a radio group or a second AddMarkers, is left alone.
    /// </summary>
    private void AttachMarker(HTMLDocument doc, IHTMLElement field)
    {
      if (!FillableElem(field.getAttribute("type", 0).ToString()))
        return;
      string name = field.getAttribute("name", 0).ToString();
      HTMLDocument fdoc = (HTMLDocument)field.document;
      if (fdoc.getElementById(name + "_kbf_marker") != null)
        return;
      if (Convert.ToString(field.getAttribute("class", 0)) == "")
        field.setAttribute("class", "kbf_fld", 0);

      IHTMLElement img = fdoc.createElement("img");
      img.setAttribute("class", "kbf_marker", 0);
      img.setAttribute("id", name + "_kbf_marker", 0);
      img.setAttribute("src", imgPath, 0);
      ((HTMLImgEvents2_Event)img).onclick += new HTMLImgEvents2_onclickEventHandler(imgEvent_onclick);
      ((IHTMLElement2)field).insertAdjacentElement("afterEnd", img);
    }
  }
}
