// Stand-in for Unity's WWW and WWWForm: real HTTP through HttpClient. The setting PROGRAM_HOSTS
// ("host[:port]=127.0.0.1:PORT;...") points the hosts the game names at this machine; a request to any other
// host that is not this machine ends with an error and never leaves it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>
	/// WWWForm joins its fields into a URL-encoded body; each WWW sends its request when
	/// constructed and counts as done once the request ends and either a frame has passed or Wait
	/// has run.
	/// </summary>
	public class WWWForm
	{
		readonly List<KeyValuePair<string, string>> mFields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { mFields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
		public byte[] data
		{
			get { return Encoding.UTF8.GetBytes(string.Join("&", mFields.Select(f => WWW.EscapeURL(f.Key) + "=" + WWW.EscapeURL(f.Value)))); }
		}
	}

	public class WWW : IDisposable
	{
		static readonly HttpClient sClient = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task mTask;
		readonly int mFrame;
		bool mWaited;

		public string url { get; private set; }
		public string text { get; private set; }
		public byte[] bytes { get; private set; }
		public string error { get; private set; }
		public bool isDone { get { return mTask.IsCompleted && (mWaited || Time.frameCount > mFrame); } }
		/// <summary>
		/// In this stub progress is only 0 or 1, unlike Unity, which reports fractional progress.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0f; } }

		public WWW(string url) : this(url, (byte[])null) { }
		public WWW(string url, WWWForm form) : this(url, form.data) { }
		public WWW(string url, byte[] postData)
		{
			this.url = url;
			mFrame = Time.frameCount;
			mTask = Send(url, postData);
		}

		async Task Send(string address, byte[] postData)
		{
			text = ""; bytes = new byte[0];
			try
			{
				Uri uri = Route(new Uri(address));
				if (uri == null) { error = "Could not resolve host: " + new Uri(address).Host; return; }
				HttpResponseMessage r;
				if (postData == null) r = await sClient.GetAsync(uri).ConfigureAwait(false);
				else
				{
					ByteArrayContent content = new ByteArrayContent(postData);
					content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");
					r = await sClient.PostAsync(uri, content).ConfigureAwait(false);
				}
				bytes = await r.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
				text = Encoding.UTF8.GetString(bytes);
				if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
			}
			catch (Exception e) { error = e.Message; }
		}

		// The host, mapped by PROGRAM_HOSTS; only this machine is reached.
		static Uri Route(Uri uri)
		{
			string map = Environment.GetEnvironmentVariable("PROGRAM_HOSTS") ?? "";
			foreach (string entry in map.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] kv = entry.Split('=');
				if (kv.Length != 2) continue;
				string from = kv[0].Trim();
				if (from == uri.Host || from == uri.Host + ":" + uri.Port)
					return new UriBuilder(uri) { Host = kv[1].Split(':')[0], Port = kv[1].Contains(":") ? int.Parse(kv[1].Split(':')[1]) : 80 }.Uri;
			}
			return uri.IsLoopback ? uri : null;
		}

		internal void Wait() { try { mTask.Wait(TimeSpan.FromSeconds(15)); } catch (AggregateException) { } mWaited = true; }

		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s ?? ""); }
		public static string UnEscapeURL(string s) { return WebUtility.UrlDecode(s ?? ""); }
		public void Dispose() { }
	}
}
