/*
 * Builds the site, copies its sources into a fresh temporary folder, starts it with start.sh on a
 * loopback port and waits until the admin login page answers 200. xUnit creates one instance for
 * the "site" collection and disposes it after the tests. Sql runs statements through the sqlite3
 * command line on this run's database. Dispose stops the server, kills nginx or mono processes
 * whose command line names this run's folder, and deletes the folder.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace GaltaVia.Tests;

// Starts the real site the way the README does (start.sh), on a free loopback port, from a copy
// of the two applications in a temporary folder, so the run has its own fresh database and
// settings files.
public sealed class Site : IDisposable
{
	public readonly string Root;
	public readonly string Base;
	readonly Process server;

	public Site()
	{
		// Four levels above the test output folder is the repository root.
		string repo = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
		// flock on a shared lock file keeps parallel runs from building at once.
		Run("flock", "/tmp/galtavia-build.lock dotnet build GaltaVia/GaltaVia.csproj -nologo -v q", repo);
		Root = Path.Combine(Path.GetTempPath(), "galtavia-" + Guid.NewGuid().ToString("N"));
		foreach (string dir in new[] { "GaltaVia/src", "fcAdmin/src", "AspWebControl/CalendarResource", "AspWebControl/example" })
			Copy(Path.Combine(repo, dir), Path.Combine(Root, dir));
		File.Copy(Path.Combine(repo, "GaltaVia/schema.sql"), Path.Combine(Root, "GaltaVia/schema.sql"));
		File.Copy(Path.Combine(repo, "start.sh"), Path.Combine(Root, "start.sh"));

		// Port 0 lets the system choose a free port; the listener is stopped so the server can
		// bind it.
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		Base = "http://127.0.0.1:" + port;
		server = Process.Start(new ProcessStartInfo("bash", Path.Combine(Root, "start.sh") + " " + port) { RedirectStandardOutput = true, RedirectStandardError = true });
		// Output is read and thrown away so full pipes cannot block the server.
		server.OutputDataReceived += (s, e) => { };
		server.ErrorDataReceived += (s, e) => { };
		server.BeginOutputReadLine();
		server.BeginErrorReadLine();
		using var http = new HttpClient();
		// Up to 600 tries 200 ms apart, about two minutes.
		for (int i = 0; i < 600; i++)
		{
			// Connection errors while the server is still starting are ignored and retried.
			try { if ((int)http.GetAsync(Base + "/Admin/Login.aspx").Result.StatusCode == 200) return; } catch { }
			Thread.Sleep(200);
		}
		throw new Exception("The site did not start on " + Base);
	}

	// The database file of this run, for checks that the pages do not show.
	public string Db => Path.Combine(Root, "GaltaVia/src/App_Data/galtavia.db");

	public string Sql(string sql)
	{
		var p = Process.Start(new ProcessStartInfo("sqlite3", "\"" + Db + "\"") { RedirectStandardInput = true, RedirectStandardOutput = true });
		// Waits up to 5000 ms when the site holds a database lock.
		p.StandardInput.WriteLine(".timeout 5000");
		p.StandardInput.WriteLine(sql);
		// Closing input lets sqlite3 finish and exit.
		p.StandardInput.Close();
		// Read before WaitForExit so a full output pipe cannot stall the child.
		string output = p.StandardOutput.ReadToEnd().Trim();
		p.WaitForExit();
		return output;
	}

	static void Run(string file, string args, string dir)
	{
		var p = Process.Start(new ProcessStartInfo(file, args) { WorkingDirectory = dir });
		p.WaitForExit();
		if (p.ExitCode != 0) throw new Exception(file + " " + args + " failed");
	}

	static void Copy(string from, string to)
	{
		Directory.CreateDirectory(to);
		foreach (string f in Directory.GetFiles(from))
			File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
		// obj and App_Data are skipped, so each run starts without a database.
		foreach (string d in Directory.GetDirectories(from))
			if (Path.GetFileName(d) != "obj" && Path.GetFileName(d) != "App_Data")
				Copy(d, Path.Combine(to, Path.GetFileName(d)));
	}

	public void Dispose()
	{
		try { Process.Start("kill", "-TERM " + server.Id).WaitForExit(); server.WaitForExit(10000); } catch { }
		// Only processes whose command line contains this run's Root are killed, leaving other
		// runs alone.
		foreach (var p in Process.GetProcessesByName("nginx").Concat(Process.GetProcessesByName("mono")))
			try { if (File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains(Root)) p.Kill(); } catch { }
		try { Directory.Delete(Root, true); } catch { }
	}
}

[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<Site> { }
