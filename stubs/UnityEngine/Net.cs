// Stands in for the game engine's network classes (WWW, WWWForm, Ping). Only loopback hosts
// (127.0.0.0/8, localhost) get any traffic; every other address is answered locally without sending anything.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Text;

namespace UnityEngine
{
	public sealed class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}

	// The request is made, synchronously, when the object is created: a GET, or a form POST.
	public sealed class WWW
	{
		static readonly HttpClient http = new HttpClient(new SocketsHttpHandler { UseProxy = false, ConnectTimeout = TimeSpan.FromSeconds(5) }) {
			Timeout = TimeSpan.FromSeconds(5)
		};

		readonly byte[] bytes = Array.Empty<byte>();
		readonly string mError;
		Texture2D mTexture;

		public WWW(string url) : this(url, null) { }

		public WWW(string url, WWWForm form)
		{
			if (!Uri.TryCreate(url, UriKind.Absolute, out Uri uri) || (uri.Scheme != "http" && uri.Scheme != "https")) {
				mError = "Malformed URL: " + url;
				return;
			}
			if (!uri.IsLoopback) {
				mError = "network unreachable";
				return;
			}
			try {
				using HttpRequestMessage request = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, uri);
				if (form != null) request.Content = new FormUrlEncodedContent(form.fields);
				using HttpResponseMessage response = http.Send(request);
				using MemoryStream body = new MemoryStream();
				response.Content.ReadAsStream().CopyTo(body);
				bytes = body.ToArray();
				if (!response.IsSuccessStatusCode) mError = (int)response.StatusCode + " " + response.ReasonPhrase;
			} catch (Exception e) {
				mError = e.Message;
			}
		}

		public bool isDone { get { return true; } }
		public string error { get { return mError; } }

		public string text {
			get {
				using StreamReader reader = new StreamReader(new MemoryStream(bytes), Encoding.UTF8, true);
				return reader.ReadToEnd();
			}
		}

		// Size from a PNG's header; anything else gives an 8x8 placeholder, never null.
		public Texture2D texture {
			get {
				if (mTexture == null) {
					bool png = bytes.Length >= 24 && bytes[0] == 0x89 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G'
						&& Encoding.ASCII.GetString(bytes, 12, 4) == "IHDR";
					mTexture = png ? new Texture2D(BigEndian(16), BigEndian(20)) : new Texture2D(8, 8);
				}
				return mTexture;
			}
		}

		int BigEndian(int at) { return bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3]; }
	}

	// An ICMP echo sent when created, to loopback addresses only; isDone once the reply came.
	public sealed class Ping
	{
		readonly bool done;
		readonly int sentFrame = EngineHost.Frame;

		public Ping(string address)
		{
			IPAddress ip;
			if (address == "localhost") ip = IPAddress.Loopback;
			else if (!IPAddress.TryParse(address, out ip) || !IPAddress.IsLoopback(ip)) return;
			try {
				using System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping();
				done = ping.Send(ip, 1000).Status == IPStatus.Success;
			} catch (Exception) {
				done = false;
			}
		}

		// the echo's reply is seen from the next frame on, as on a real network
		public bool isDone { get { return done && EngineHost.Frame > sentFrame; } }
	}
}
