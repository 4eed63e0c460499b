/*
 * Adapts the page helper to the main application window and keeps the program's search and batch
 * options in a local OLE DB database. KBFSubmit sends the marker image path, the field name
 * display and the context menu to KBFMisc.AppWindow. KBFOpts.ReadKeysFromOpts builds the
 * option-name lookup once, then reads each stored row into the matching KScrap static or its own
 * field, keeping defaults where a row is missing or empty. WriteKeysToOpts clears the value table
 * and inserts one parameterized row per option through InsertOpt.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using mshtml;
using System.Data.OleDb;

using HtmlAgilityPack;  // used to parse HTML document better
using Reuse;

namespace MiroVan
{
  public class KBFSubmit : KSubmit
  {
    /// <summary>
    /// The base constructor calls this setter, so KBFMisc.AppWindow must exist before a KBFSubmit
    /// is created. The marker image is saved from the window's image 12 only when no file exists at
    /// the path yet.
    /// </summary>
    public override string MarkerPath { set { imgPath = value; 
      if (!File.Exists(imgPath))
        KBFMisc.AppWindow.GetImage(12).Save(imgPath); } }
    public override void ShowFieldName(string fname) { KBFMisc.AppWindow.SiteStatus(fname); }

    public override void ShowContextMenu(int x, int y)
    {
      // Turns screen coordinates into window-relative ones by subtracting the window's position,
      // with a further fixed 40-pixel upward shift.
      Point pt = new Point(x - KBFMisc.AppWindow.Left, y - KBFMisc.AppWindow.Top - 40);
      contextMenuVL.Show(KBFMisc.AppWindow, pt);
    }
  }
  
  public class KBFOpts
  {
    /// <summary>
    /// These defaults stay in force when there is no options database, or when a row is absent or
    /// empty.
    /// </summary>
    public string KBF_HOME = "about:blank";
    public int MAX_BATCH_SEARCH = 300;
    public int MAX_BATCH_SUBMIT = 100;
    public int MAX_BATCH_UPDATE = 200;

    //
    // read mirovan specific options, allowing defaults where missing in database
    public void ReadKeysFromOpts()
    {
      // The table is built only once and kept in KHash.t. Each option name maps to a case number
      // in the switch below, so a new option needs an entry here, a matching case, and an
      // InsertOpt line in WriteKeysToOpts.
      if (KHash.t == null)
      { // hard coded entries for fast retrieval bypassing hash function 
        // using openhash with approx 0.5 density
        Hashtable ht = new Hashtable(70, 0.5f);
        ht.Add("GBL_SITE_URL", 0);
        ht.Add("GBL_MATCH_STR", 1);
        ht.Add("YBL_SITE_URL", 2);
        ht.Add("YBL_MATCH_STR", 3);
        ht.Add("MBL_SITE_URL", 4);
        ht.Add("MBL_MATCH_STR", 5);
        ht.Add("GIP_SITE_URL", 6);
        ht.Add("GIP_MATCH_STR", 7);
        ht.Add("YIP_SITE_URL", 8);
        ht.Add("YIP_MATCH_STR", 9);
        ht.Add("MIP_SITE_URL", 10);
        ht.Add("MIP_MATCH_STR", 11);
        ht.Add("AIP_SITE_URL", 12);
        ht.Add("AIP_MATCH_STR", 13);
        ht.Add("GSITE_SRCH_URL", 14);
        ht.Add("GSITE_SRCH_NF", 15);
        ht.Add("GSITE_SRCH_FOUND", 16);
        ht.Add("YSITE_SRCH_URL", 17);
        ht.Add("YSITE_SRCH_NF", 18);
        ht.Add("YSITE_SRCH_FOUND", 19);
        ht.Add("MSITE_SRCH_URL", 20);
        ht.Add("MSITE_SRCH_NF", 21);
        ht.Add("MSITE_SRCH_FOUND", 22);
        ht.Add("KBF_HOME", 23);
        ht.Add("MAX_BATCH_SEARCH", 24);
        ht.Add("MAX_BATCH_SUBMIT", 25);
        ht.Add("MAX_BATCH_UPDATE", 26);
        ht.Add("ASITE_SRCH_URL", 27);
        ht.Add("ASITE_RANK", 28);
        ht.Add("ASITE_BLINK", 29);
        ht.Add("ASITE_EMAIL", 30);
        ht.Add("ASITE_CREATED", 31);
        ht.Add("ALEXA_PAID_RANK", 32);
        ht.Add("WSITE_SRCH_POW", 33);
        KHash.t = ht;
      }
      
      // if mirovan user data is not present use defaults
      if (KBFConn.DataPath(KBFConn.strKBFOpts, true) == "")
        return;

      // Reached only when DataPath returns a non-empty path. Open sits outside the try, so a
      // failure to open reaches the caller.
      OleDbConnection cn = new OleDbConnection();
      cn.ConnectionString = KBFConn.ConnOpts(KBFConn.strKBFOpts);
      OleDbCommand cmd = cn.CreateCommand();
      cn.Open();

      try
      {
        cmd.CommandText = "SELECT * FROM KOpts;";
        OleDbDataReader dr = cmd.ExecuteReader();
        while (dr.Read())
        {
          // Names are upper-cased to match the upper-case keys of a case-sensitive Hashtable. A
          // name that is not in the table matches no case and is ignored.
          string s = dr[0].ToString().ToUpper(); // switch is case sensitive.
          string optionvalue = dr[1].ToString();
          switch (KHash.t[s])
          {
            case 0: if (optionvalue != "") KScrap.GBL_SITE_URL= optionvalue; break;
            case 1: if (optionvalue != "") KScrap.GBL_MATCH_STR = optionvalue; break;
            case 2: if (optionvalue != "") KScrap.YBL_SITE_URL = optionvalue; break;
            case 3: if (optionvalue != "") KScrap.YBL_MATCH_STR = optionvalue; break;
            case 4: if (optionvalue != "") KScrap.MBL_SITE_URL = optionvalue; break;
            case 5: if (optionvalue != "") KScrap.MBL_MATCH_STR = optionvalue; break;
            case 6: if (optionvalue != "") KScrap.GIP_SITE_URL = optionvalue; break;
            case 7: if (optionvalue != "") KScrap.GIP_MATCH_STR = optionvalue; break;
            case 8: if (optionvalue != "") KScrap.YIP_SITE_URL = optionvalue; break;
            case 9: if (optionvalue != "") KScrap.YIP_MATCH_STR = optionvalue; break;
            case 10: if (optionvalue != "") KScrap.MIP_SITE_URL = optionvalue; break;
            case 11: if (optionvalue != "") KScrap.MIP_MATCH_STR = optionvalue; break;
            case 12: if (optionvalue != "") KScrap.AIP_SITE_URL = optionvalue; break;
            case 13: if (optionvalue != "") KScrap.AIP_MATCH_STR = optionvalue; break;
            case 14: if (optionvalue != "") KScrap.GSITE_SRCH_URL = optionvalue; break;
            case 15: if (optionvalue != "") KScrap.GSITE_SRCH_NF = optionvalue; break;
            case 16: if (optionvalue != "") KScrap.GSITE_SRCH_FOUND = optionvalue; break;
            case 17: if (optionvalue != "") KScrap.YSITE_SRCH_URL = optionvalue; break;
            case 18: if (optionvalue != "") KScrap.YSITE_SRCH_NF = optionvalue; break;
            case 19: if (optionvalue != "") KScrap.YSITE_SRCH_FOUND = optionvalue; break;
            case 20: if (optionvalue != "") KScrap.MSITE_SRCH_URL = optionvalue; break;
            case 21: if (optionvalue != "") KScrap.MSITE_SRCH_NF = optionvalue; break;
            case 22: if (optionvalue != "") KScrap.MSITE_SRCH_FOUND = optionvalue; break;
            case 23: if (optionvalue != "") KBF_HOME = optionvalue;  break;
            // A value that fails to convert throws into the catch below, which stops reading, so
            // later rows keep their defaults.
            case 24: if (optionvalue != "") MAX_BATCH_SEARCH = Convert.ToInt32(optionvalue); break;
            case 25: if (optionvalue != "") MAX_BATCH_SUBMIT = Convert.ToInt32(optionvalue); break;
            case 26: if (optionvalue != "") MAX_BATCH_UPDATE = Convert.ToInt32(optionvalue); break;
            case 27: if (optionvalue != "") KScrap.ASITE_SRCH_URL = optionvalue; break;
            case 28: if (optionvalue != "") KScrap.ASITE_RANK = optionvalue; break;
            case 29: if (optionvalue != "") KScrap.ASITE_BLINK = optionvalue; break;
            case 30: if (optionvalue != "") KScrap.ASITE_EMAIL = optionvalue; break;
            case 31: if (optionvalue != "") KScrap.ASITE_CREATED = optionvalue; break;
            // Convert.ToBoolean reads "True" and "False" in any case, which is the form that
            // bool.ToString writes during a save.
            case 32: if (optionvalue != "") KScrap.ALEXA_PAID_RANK = Convert.ToBoolean(optionvalue); break;
            case 33: if (optionvalue != "") KScrap.WSITE_SRCH_POW = optionvalue; break;
          }
        }
      }
      catch { } // remaining defaults can be used
      cn.Close();
    }

    //
    // save the options
    public void WriteKeysToOpts()
    {
      // With no options database path, nothing is saved.
      if (KBFConn.DataPath(KBFConn.strKBFOpts, true) == "")
        return;

      OleDbConnection cn = new OleDbConnection();
      cn.ConnectionString = KBFConn.ConnOpts(KBFConn.strKBFOpts);
      OleDbCommand cmd = cn.CreateCommand();
      cn.Open();

      try
      {
        // All rows are deleted first, so a full run leaves exactly the options listed below. If an
        // insert fails, the catch keeps the rows already written.
        cmd.CommandText = "DELETE FROM KOptsKVals;";
        cmd.ExecuteNonQuery();
        string insquery = "INSERT INTO KOptsKVals (OptID,OptText) VALUES (?,?);";
        InsertOpt(cmd, insquery, "GBL_SITE_URL", KScrap.GBL_SITE_URL);
        InsertOpt(cmd, insquery, "GBL_MATCH_STR", KScrap.GBL_MATCH_STR);
        InsertOpt(cmd, insquery, "YBL_SITE_URL", KScrap.YBL_SITE_URL);
        InsertOpt(cmd, insquery, "YBL_MATCH_STR", KScrap.YBL_MATCH_STR);
        InsertOpt(cmd, insquery, "MBL_SITE_URL", KScrap.MBL_SITE_URL);
        InsertOpt(cmd, insquery, "MBL_MATCH_STR", KScrap.MBL_MATCH_STR);
        InsertOpt(cmd, insquery, "GIP_SITE_URL", KScrap.GIP_SITE_URL);
        InsertOpt(cmd, insquery, "GIP_MATCH_STR", KScrap.GIP_MATCH_STR);
        InsertOpt(cmd, insquery, "YIP_SITE_URL", KScrap.YIP_SITE_URL);
        InsertOpt(cmd, insquery, "YIP_MATCH_STR", KScrap.YIP_MATCH_STR);
        InsertOpt(cmd, insquery, "MIP_SITE_URL", KScrap.MIP_SITE_URL);
        InsertOpt(cmd, insquery, "MIP_MATCH_STR", KScrap.MIP_MATCH_STR);
        InsertOpt(cmd, insquery, "AIP_SITE_URL", KScrap.AIP_SITE_URL);
        InsertOpt(cmd, insquery, "AIP_MATCH_STR", KScrap.AIP_MATCH_STR);
        InsertOpt(cmd, insquery, "GSITE_SRCH_URL", KScrap.GSITE_SRCH_URL);
        InsertOpt(cmd, insquery, "GSITE_SRCH_NF", KScrap.GSITE_SRCH_NF);
        InsertOpt(cmd, insquery, "GSITE_SRCH_FOUND", KScrap.GSITE_SRCH_FOUND);
        InsertOpt(cmd, insquery, "YSITE_SRCH_URL", KScrap.YSITE_SRCH_URL);
        InsertOpt(cmd, insquery, "YSITE_SRCH_NF", KScrap.YSITE_SRCH_NF);
        InsertOpt(cmd, insquery, "YSITE_SRCH_FOUND", KScrap.YSITE_SRCH_FOUND);
        InsertOpt(cmd, insquery, "MSITE_SRCH_URL", KScrap.MSITE_SRCH_URL);
        InsertOpt(cmd, insquery, "MSITE_SRCH_NF", KScrap.MSITE_SRCH_NF);
        InsertOpt(cmd, insquery, "MSITE_SRCH_FOUND", KScrap.MSITE_SRCH_FOUND);
        InsertOpt(cmd, insquery, "KBF_HOME", KBF_HOME);
        // Integers are stored as text and read back with Convert.ToInt32.
        InsertOpt(cmd, insquery, "MAX_BATCH_SEARCH", MAX_BATCH_SEARCH.ToString());
        InsertOpt(cmd, insquery, "MAX_BATCH_SUBMIT", MAX_BATCH_SUBMIT.ToString());
        InsertOpt(cmd, insquery, "MAX_BATCH_UPDATE", MAX_BATCH_UPDATE.ToString());
        InsertOpt(cmd, insquery, "ASITE_SRCH_URL", KScrap.ASITE_SRCH_URL);
        InsertOpt(cmd, insquery, "ASITE_RANK", KScrap.ASITE_RANK);
        InsertOpt(cmd, insquery, "ASITE_BLINK", KScrap.ASITE_BLINK);
        InsertOpt(cmd, insquery, "ASITE_EMAIL", KScrap.ASITE_EMAIL);
        InsertOpt(cmd, insquery, "ASITE_CREATED", KScrap.ASITE_CREATED);
        InsertOpt(cmd, insquery, "ALEXA_PAID_RANK", KScrap.ALEXA_PAID_RANK.ToString());
        InsertOpt(cmd, insquery, "WSITE_SRCH_POW", KScrap.WSITE_SRCH_POW);
      }
      catch { }
      cn.Close();
    }

    // inserts one option row with the values passed as parameters
    private static void InsertOpt(OleDbCommand cmd, string insquery, string optid, string opttext)
    {
      // OLE DB binds ? placeholders by position and not by name, so the parameters must be added
      // in column order. A null value is stored as an empty string, which ReadKeysFromOpts treats
      // as "keep the default".
      cmd.CommandText = insquery;
      cmd.Parameters.Clear();
      cmd.Parameters.AddWithValue("@OptID", optid);
      cmd.Parameters.AddWithValue("@OptText", opttext ?? "");
      cmd.ExecuteNonQuery();
    }
  }
}
