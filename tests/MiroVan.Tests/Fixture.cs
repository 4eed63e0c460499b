using System;
using System.IO;
using System.Net;
using System.Threading;

// The program keeps its state in statics (KBFConn, KBFMisc), so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace MiroVan.Tests
{
    /// <summary>
    /// Copies the databases the build made into a fresh temporary folder once per test run and
    /// points the program's DatabaseDir at it, before anything touches KBFConn.
    /// </summary>
    public static class Fixture
    {
        public static string Dir;

        public static void Database()
        {
            if (Dir != null) return;
            // The build makes the files in obj/ and copies them beside the exe, where a run of the
            // program may change them; the copies in obj/ stay as built.
            string src = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "..", "..", "..", "..", "..", "src"));
            string built = Path.Combine(src, "obj", "Debug", "net48", "Data");
            Dir = Path.Combine(Path.GetTempPath(), "mirovan-test-" + Guid.NewGuid().ToString("N"));
            foreach (string sub in new[] { "Data", "Backup", "Temp", "Layout" })
                Directory.CreateDirectory(Path.Combine(Dir, sub));
            foreach (string f in Directory.GetFiles(built, "*.mdb"))
                File.Copy(f, Path.Combine(Dir, f.EndsWith("KBFUser.mdb") ? "Backup" : "Data", Path.GetFileName(f)));
            foreach (string f in Directory.GetFiles(Path.Combine(src, "Layout")))
                File.Copy(f, Path.Combine(Dir, "Layout", Path.GetFileName(f)));
            // Logins read the settings file again, so the folder is written there too.
            KBFMisc.Config.DatabaseDir = Dir;
            KBFMisc.Config.WriteKeysToConfig();
        }

        /// <summary>
        /// Makes user the current one and reads his stored data, as a login does.
        /// </summary>
        public static void Login(string user)
        {
            KBFConn.fCur.CurUser = user;
            KBFConn.fCur.GetUserData();
        }

        /// <summary>
        /// Runs SQL with ? values on the program's connection (its OleDb types are named only
        /// through it, since System.Data has the same names).
        /// </summary>
        public static void Exec(string sql, params object[] values)
        {
            var cmd = KBFConn.ConnOpen().CreateCommand();
            cmd.CommandText = sql;
            foreach (object v in values) cmd.Parameters.AddWithValue("?", v);
            cmd.ExecuteNonQuery();
            KBFConn.ConnClose();
        }

        public static object Scalar(string sql, params object[] values)
        {
            var cmd = KBFConn.ConnOpen().CreateCommand();
            cmd.CommandText = sql;
            foreach (object v in values) cmd.Parameters.AddWithValue("?", v);
            object o = cmd.ExecuteScalar();
            KBFConn.ConnClose();
            return o;
        }
    }

    /// <summary>
    /// A web server on 127.0.0.1 for the tests: answers every request with what the handler
    /// returns for it, until disposed.
    /// </summary>
    public sealed class LocalServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        public readonly string Url;

        public LocalServer(Func<HttpListenerRequest, string> answer)
        {
            int port = new Random().Next(20000, 60000);
            Url = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(Url);
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); } catch { return; }
                    string body;
                    try { body = answer(ctx.Request) ?? ""; } catch (Exception e) { body = e.Message; }
                    byte[] data = System.Text.Encoding.UTF8.GetBytes(body);
                    ctx.Response.ContentType = "text/html; charset=utf-8";
                    ctx.Response.ContentLength64 = data.Length;
                    ctx.Response.OutputStream.Write(data, 0, data.Length);
                    ctx.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose() { listener.Close(); }
    }
}
