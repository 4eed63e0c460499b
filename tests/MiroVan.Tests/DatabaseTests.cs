using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using Xunit;

namespace MiroVan.Tests
{
	/// <summary>
	/// The Jet stand-in and the built database files, through the program's own connection and SQL.
	/// </summary>
	public class DatabaseTests
	{
		public DatabaseTests() { Fixture.Database(); }

		private static void Run(string sql, params object[] values)
		{
			KBFConn.ConnOpen();
			OleDbCommand cmd = KBFConn.Conn.CreateCommand();
			cmd.CommandText = sql;
			foreach (object v in values)
				cmd.Parameters.AddWithValue("@p", v);
			cmd.ExecuteNonQuery();
			KBFConn.ConnClose();
		}

		private static List<string> Column(string sql, string column)
		{
			DataSet ds = new DataSet();
			new OleDbDataAdapter(sql, KBFConn.Conn).Fill(ds, "T");
			List<string> values = new List<string>();
			foreach (DataRow dr in ds.Tables["T"].Rows)
				values.Add(dr[column].ToString());
			return values;
		}

		[Fact]
		public void FactoryGuestLogsInWithEmptyPasswordOnly()
		{
			Assert.True(KBFConn.UserValid("GUEST", ""));
			Assert.False(KBFConn.UserValid("GUEST", "wrong"));
		}

		[Fact]
		public void SiteFilterModeZeroWithShowAndHideReachesLinkedKSite()
		{
			foreach (string d in new[] { "free.dbtest", "paid.dbtest", "sent.dbtest" })
				Run("INSERT INTO KSite (STDOMAIN, CID, IsFreeSub) VALUES (?,?,?)", d, "DBTEST", d == "paid.dbtest" ? "N" : "Y");
			Run("INSERT INTO KSubmit (SMDOMAIN, PID, SubDate, Status, USERNAME) VALUES (?,?,?,?,?)",
				"sent.dbtest", "P1", DateTime.Now, "W", "GUEST");

			KBFilter f = new KBFilter();
			f.CurCID = "DBTEST";
			f.CurFree = "Confirmed Yes";
			Assert.Equal(new[] { "free.dbtest", "sent.dbtest" }, Column(f.SiteSQL("*", true), "STDOMAIN"));
			f.CurStatus = "(Submitted)";
			Assert.Equal(new[] { "sent.dbtest" }, Column(f.SiteSQL("*", true), "STDOMAIN"));
			f.CurStatus = "(Not Submitted)";
			Assert.Equal(new[] { "free.dbtest" }, Column(f.SiteSQL("*", true), "STDOMAIN"));
		}

		[Fact]
		public void SubmissionDateFilterSelectsByDate()
		{
			Run("INSERT INTO KSubmit (SMDOMAIN, PID, SubDate, Status) VALUES (?,?,?,?)", "old.datetest", "P1", new DateTime(2001, 3, 4, 15, 0, 0), "W");
			Run("INSERT INTO KSubmit (SMDOMAIN, PID, SubDate, Status) VALUES (?,?,?,?)", "new.datetest", "P1", new DateTime(2001, 3, 6, 9, 0, 0), "W");

			KBFilter f = new KBFilter();
			f.CurIsSDFrom = true;
			f.CurSDFrom = new DateTime(2001, 3, 5);
			f.CurIsSDTo = true;
			f.CurSDTo = new DateTime(2001, 3, 6);
			Assert.Equal(new[] { "new.datetest" }, Column(f.SubmitSQL("*"), "SMDOMAIN"));
		}

		[Fact]
		public void OptionsWrittenAreReadBack()
		{
			KBFOpts opts = new KBFOpts();
			opts.KBF_HOME = "http://127.0.0.1:1/home";
			opts.MAX_BATCH_SEARCH = 42;
			opts.WriteKeysToOpts();

			KBFOpts read = new KBFOpts();
			read.ReadKeysFromOpts();
			Assert.Equal("http://127.0.0.1:1/home", read.KBF_HOME);
			Assert.Equal(42, read.MAX_BATCH_SEARCH);
		}
	}
}
