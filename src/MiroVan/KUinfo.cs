/*
 * Typed data set for frmPassMan: data set "KUinfo" with the one table "KUInfo" holding the
 * columns its adapter maps. DataSet.Clone builds copies through the parameterless constructor, so
 * GetChanges hands back a KUinfo.
 */
using System;
using System.Data;

namespace MiroVan
{
	public class KUinfo : System.Data.DataSet
	{
		public KUinfo()
		{
			this.DataSetName = "KUinfo";
			this.Locale = new System.Globalization.CultureInfo("en-US");
			DataTable tbl = new DataTable("KUInfo");
			tbl.Columns.Add("LastChanged", typeof(DateTime));
			tbl.Columns.Add("SMDOMAIN", typeof(string));
			tbl.Columns.Add("SPasswd", typeof(string));
			tbl.Columns.Add("SUid", typeof(string));
			tbl.Columns.Add("SignInUrl", typeof(string));
			tbl.Columns.Add("USERNAME", typeof(string));
			this.Tables.Add(tbl);
		}
	}
}
