using System;
using System.Collections.Generic;
using System.Data;
using Xunit;

namespace MiroVan.Tests
{
	/// <summary>
	/// The Jet stand-in and the built database files, through the program's own connection and SQL.
	/// </summary>
	public class DatabaseTests
	{
		public DatabaseTests() { Fixture.Database(); }

		private static List<string> Column(string sql, string column)
		{
			var cmd = KBFConn.ConnOpen().CreateCommand();
			cmd.CommandText = sql;
			var rdr = cmd.ExecuteReader();
			List<string> values = new List<string>();
			while (rdr.Read())
				values.Add(rdr[column].ToString());
			rdr.Close();
			KBFConn.ConnClose();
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
				Fixture.Exec("INSERT INTO KSite (STDOMAIN, CID, IsFreeSub) VALUES (?,?,?)", d, "DBTEST", d == "paid.dbtest" ? "N" : "Y");
			Fixture.Exec("INSERT INTO KSubmit (SMDOMAIN, PID, SubDate, Status, USERNAME) VALUES (?,?,?,?,?)",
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
			Fixture.Exec("INSERT INTO KSubmit (SMDOMAIN, PID, SubDate, Status) VALUES (?,?,?,?)", "old.datetest", "P1", new DateTime(2001, 3, 4, 15, 0, 0), "W");
			Fixture.Exec("INSERT INTO KSubmit (SMDOMAIN, PID, SubDate, Status) VALUES (?,?,?,?)", "new.datetest", "P1", new DateTime(2001, 3, 6, 9, 0, 0), "W");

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
