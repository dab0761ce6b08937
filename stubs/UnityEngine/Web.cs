// Stand-in for Unity's WWW and WWWForm: real HTTP requests on a background task, with server names mapped by GAME_HOSTS.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
	}

	public class WWW
	{
		static readonly HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = false }) { Timeout = TimeSpan.FromSeconds(5) };

		volatile bool done;
		string err, body = "";
		byte[] data = new byte[0];
		Texture2D tex;

		public string url { get; private set; }
		public bool isDone { get { return done; } }
		public string error { get { return done ? err : null; } }
		public string text { get { return done ? body : ""; } }
		public byte[] bytes { get { return done ? data : new byte[0]; } }
		public Texture2D texture
		{
			get
			{
				if (!done || err != null) return null;
				// Only the width and height come from the reply here, read from a PNG header or 8
				// otherwise; unlike Unity, no image data is decoded into the texture.
				return tex ?? (tex = new Texture2D(PngSize(16), PngSize(20)) { name = url });
			}
		}

		public WWW(string url) : this(url, (WWWForm)null) { }
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			string target = Map(url);
			string fields = form == null ? "" : " " + string.Join("&", form.fields.Select(f => f.Key + "=" + f.Value));
			Host.Report?.Invoke("web: " + (form == null ? "GET " : "POST ") + url + (target != url ? " (to " + target + ")" : "") + fields);
			Task.Run(async () =>
			{
				try
				{
					var request = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, target);
					if (form != null) request.Content = new FormUrlEncodedContent(form.fields);
					using (var reply = await client.SendAsync(request))
					{
						data = await reply.Content.ReadAsByteArrayAsync();
						body = System.Text.Encoding.UTF8.GetString(data);
						if (!reply.IsSuccessStatusCode) err = (int)reply.StatusCode + " " + reply.ReasonPhrase;
					}
				}
				catch (Exception e) { err = e is TaskCanceledException ? "timed out" : e.Message; }
				done = true;
			});
		}

		// Width (at 16) or height (at 20) from a PNG header; 8 when the reply is not a PNG.
		int PngSize(int at)
		{
			if (data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return 8;
			return (data[at] << 24) | (data[at + 1] << 16) | (data[at + 2] << 8) | data[at + 3];
		}

		// GAME_HOSTS="name=host:port,..." sends a server name to another host and port; other names go out unchanged.
		static string Map(string url)
		{
			Uri uri;
			if (!Uri.TryCreate(url, UriKind.Absolute, out uri)) return url;
			foreach (var pair in (Environment.GetEnvironmentVariable("GAME_HOSTS") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries))
			{
				int eq = pair.IndexOf('=');
				if (eq < 0 || !string.Equals(pair.Substring(0, eq).Trim(), uri.Host, StringComparison.OrdinalIgnoreCase)) continue;
				string to = pair.Substring(eq + 1).Trim();
				int colon = to.LastIndexOf(':');
				var b = new UriBuilder(uri) { Host = colon < 0 ? to : to.Substring(0, colon) };
				if (colon >= 0) b.Port = int.Parse(to.Substring(colon + 1));
				return b.Uri.AbsoluteUri;
			}
			return url;
		}
	}
}
