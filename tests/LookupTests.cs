/*
 * Tests the program's E-code lookup against a local imitation of the site. The Site fixture starts
 * that imitation once for the whole class, points http_proxy at it and collects the lines it
 * writes to standard error. Each test starts the program through Running with an empty data
 * folder, then searches codes. It then compares what the result box shows, which files the data
 * folder holds and how many requests reached the site.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

// The stand-in of the e-kod.ru site (stubs/e-kod-site.py) on a free port, reached through http_proxy as the README says.
public sealed class Site : IDisposable
	{
	readonly Process process;
	readonly List<string> requests = new List<string>();

	public Site()
		{
		// Binding to port 0 lets the system pick a free port; stopping the listener releases it so
		// the Python server can take it.
		System.Net.Sockets.TcpListener free = new System.Net.Sockets.TcpListener (System.Net.IPAddress.Loopback, 0);
		free.Start();
		int port = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		// The stubs folder is four levels above the folder of the assembly under test.
		string stubs = Path.Combine (Running.Dir, "..", "..", "..", "..", "stubs");
		process = Process.Start (new ProcessStartInfo ("python3", "e-kod-site.py " + port) { WorkingDirectory = stubs, UseShellExecute = false, RedirectStandardError = true });
		// Standard-error lines arrive on another thread, so each Add takes the lock that Requests
		// also takes; e.Data is null when the stream ends, which Requests skips.
		process.ErrorDataReceived += (sender, e) => { lock (requests) requests.Add (e.Data); };
		process.BeginErrorReadLine();
		Environment.SetEnvironmentVariable ("http_proxy", "http://127.0.0.1:" + port);
		// Polls until a TCP connect succeeds: "" means it is up, null means it refused.
		// Running.Wait retries 200 times, 50 ms apart, about 10 s, then throws TimeoutException.
		Running.Wait (() =>
			{
			try
				{
				new System.Net.Sockets.TcpClient ("127.0.0.1", port).Close();
				return "";
				}
			catch (System.Net.Sockets.SocketException)
				{
				return null;
				}
			});
		}

	public int Requests (string code)
		{
		lock (requests)
			{
			return requests.Count (line => line != null && line.Contains ("GET http://e-kod.ru/" + code + ".php"));
			}
		}

	public void Dispose()
		{
		// xUnit disposes the fixture after the class's last test, which ends the server.
		process.Kill();
		}
	}

public class LookupTests : IClassFixture<Site>
	{
	const string E100 = "E-код: E100\r\n\r\nНазвание: Куркумин\r\n\r\nМеждународное название: Curcumin\r\n\r\n"
		+ "Описание: Жёлтый краситель из корня куркумы (см. также \r\n\r\nФункция: Краситель\r\n\r\nВоздействие: Безопасна\r\n\r\n"
		+ "Потенциальные эффекты: Не выявлены\r\n\r\nВозможное пищевое использование: Карри, сыры, маргарин, напитки\r\n\r\n"
		+ "Другие варианты использования: Косметика";
	readonly Site site;

	public LookupTests (Site site)
		{
		this.site = site;
		}

	[Fact]
	public void OnlineShowsTheFieldsAndKeepsThemInTheDataFolder()
		{
		using (Running program = new Running())
			{
			Assert.Equal (E100, program.Search ("E100"));
			// One online search leaves exactly one file, named with the code in lower case.
			Assert.Equal (new[] { "e100" }, Directory.GetFiles (Running.Data).Select (Path.GetFileName));
			// The kept file holds the shown text plus one Environment.NewLine.
			Assert.Equal (E100 + Environment.NewLine, File.ReadAllText (Path.Combine (Running.Data, "e100")));
			string e250 = program.Search ("E250");
			Assert.StartsWith ("E-код: E250\r\n\r\nНазвание: Нитрит натрия\r\n\r\n", e250);
			Assert.Contains ("Воздействие: Опасна\r\n\r\n", e250);
			//a page without Воздействие keeps the fields after it
			Assert.EndsWith ("Функция: Загуститель, стабилизатор\r\n\r\nПотенциальные эффекты: Не выявлены\r\n\r\n"
				+ "Возможное пищевое использование: Йогурты, соусы, супы\r\n\r\nДругие варианты использования: Нет", program.Search ("E1442"));
			}
		}

	[Fact]
	public void FromTheDataFolderShowsTheFileWithNoRequest()
		{
		using (Running program = new Running())
			{
			File.WriteAllText (Path.Combine (Running.Data, "e330"), "E-код: E330\r\nНазвание: из папки\r\n");
			// Each line of a kept file is shown followed by an empty line, so "E-код:
			// E330\r\nНазвание: из папки\r\n" shows with "\r\n\r\n" after both lines.
			Assert.Equal ("E-код: E330\r\n\r\nНазвание: из папки\r\n\r\n", program.Search ("E330"));
			Assert.Equal (0, site.Requests ("e330"));
			}
		}

	[Fact]
	public void ACodeTheSiteLacksShowsNoDataAndTheNextCodeItsFields()
		{
		using (Running program = new Running())
			{
			Assert.Equal ("Нет данных", program.Search ("E999"));
			//nothing was kept for it, so the next search asks the site again
			Assert.Equal ("Нет данных", program.Search ("E999"));
			Assert.Equal (E100, program.Search ("E100"));
			//a request that fails (the site has no page E-100) shows no data, not the page before it
			Assert.Equal ("Нет данных", program.Search ("E-100"));
			// Failed searches keep nothing, so only the E100 file is there.
			Assert.Equal (new[] { "e100" }, Directory.GetFiles (Running.Data).Select (Path.GetFileName));
			}
		}
	}
