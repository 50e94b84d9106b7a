// Stand-in for the game's own servers, which can't be had: the game server (IAP data, device tokens, at
// server.example), its error-report collector (errors.example:8888) and the online settings file (settings.example).
// An HttpListener on 127.0.0.1 at a free port answers as they would, computed from each request; Start points
// those hosts at it through PROGRAM_HOSTS, the setting the WWW stand-in reads.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

public class GameServer : IDisposable
{
	const string Salt = "<SERVER_SALT>";
	static readonly string[] Hosts = { "server.example", "errors.example:8888", "settings.example" };

	readonly HttpListener mListener = new HttpListener();
	readonly string mSettings;

	/// <summary>The products of the purchases whose IAP data was accepted.</summary>
	public readonly List<string> purchases = new List<string>();
	/// <summary>The registered device tokens.</summary>
	public readonly HashSet<string> deviceTokens = new HashSet<string>();
	/// <summary>The error reports received, field by field.</summary>
	public readonly List<Dictionary<string, string>> errorReports = new List<Dictionary<string, string>>();

	/// <summary>Starts the servers, serving settings as the online settings file.</summary>
	public static GameServer Start(string settings)
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		GameServer server = new GameServer(settings, port);
		Environment.SetEnvironmentVariable("PROGRAM_HOSTS", string.Join(";", Hosts.Select(h => h + "=127.0.0.1:" + port)));
		return server;
	}

	GameServer(string settings, int port)
	{
		mSettings = settings;
		mListener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		mListener.Start();
		Task.Run(Listen);
	}

	async Task Listen()
	{
		while (mListener.IsListening)
		{
			HttpListenerContext context;
			try { context = await mListener.GetContextAsync(); }
			catch (Exception) { return; }
			string path = context.Request.Url.AbsolutePath;
			string answer;
			lock (this) answer = Answer(path, ReadForm(context.Request));
			Console.WriteLine("[server] " + path + " -> " + (answer == null ? "404" : answer == mSettings ? "settings file" : answer));
			byte[] body = Encoding.UTF8.GetBytes(answer ?? "not found");
			context.Response.StatusCode = answer == null ? 404 : 200;
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}
	}

	string Answer(string path, Dictionary<string, string> form)
	{
		switch (path)
		{
			case "/OnlineSettings.txt":
				return mSettings;
			case "/CoinPartyZombies/SetIAPData":
				if (Md5(Salt + Field(form, "fb_id") + Field(form, "pid") + Field(form, "platform")) != Field(form, "key")) return Status("invalid key", "S2");
				purchases.Add(Field(form, "pid"));
				return Status("", "S1");
			case "/CoinPartyZombies/SetDeviceToken":
				if (Field(form, "device_token") == "") return Status("missing device token", "S2");
				deviceTokens.Remove(Field(form, "old_device_token"));
				deviceTokens.Add(Field(form, "device_token"));
				return Status("", "S1");
			case "/CoinPartyZombiesClientErrors":
				errorReports.Add(form);
				return Status("", "S1");
		}
		return null;
	}

	static Dictionary<string, string> ReadForm(HttpListenerRequest request)
	{
		string body = new System.IO.StreamReader(request.InputStream).ReadToEnd();
		return body.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split(new[] { '=' }, 2))
			.ToDictionary(p => WebUtility.UrlDecode(p[0]), p => p.Length > 1 ? WebUtility.UrlDecode(p[1]) : "");
	}

	static string Field(Dictionary<string, string> form, string name) { string v; return form.TryGetValue(name, out v) ? v : ""; }
	static string Status(string error, string status) { return "{\"error\":\"" + error + "\",\"status\":\"" + status + "\"}"; }
	static string Md5(string s) { return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(s))).ToLowerInvariant(); }

	/// <summary>Stops the servers; the game's hosts no longer lead anywhere.</summary>
	public void Dispose()
	{
		mListener.Close();
		Environment.SetEnvironmentVariable("PROGRAM_HOSTS", null);
	}
}
