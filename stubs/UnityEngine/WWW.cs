// Stand-in for UnityEngine.WWW: real file:// and http(s):// reads on a background thread.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		readonly Thread m_thread;
		byte[] m_bytes = new byte[0];
		string m_strError;
		volatile bool m_bDone;

		public string url { get; private set; }

		public WWW(string url)
		{
			this.url = url;
			m_thread = new Thread(Fetch) { IsBackground = true };
			m_thread.Start();
		}
		void Fetch()
		{
			try
			{
				Uri uri = new Uri(url);
				if (uri.IsFile)
					m_bytes = File.ReadAllBytes(uri.LocalPath);
				else
					FetchHttp(uri);
			}
			catch (Exception e)
			{
				m_strError = e.InnerException != null ? e.InnerException.Message : e.Message;
			}
			m_bDone = true;
		}
		void FetchHttp(Uri uri)
		{
			using (HttpResponseMessage res = Http.client.Send(new HttpRequestMessage(HttpMethod.Get, uri)))
			{
				MemoryStream ms = new MemoryStream();
				res.Content.ReadAsStream().CopyTo(ms);
				m_bytes = ms.ToArray();
				if (!res.IsSuccessStatusCode)
					m_strError = (int)res.StatusCode + " " + res.ReasonPhrase;
			}
		}
		static class Http
		{
			public static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		}

		public bool isDone { get { return m_bDone; } }
		/// <summary>
		/// progress jumps from 0 to 1; Unity reports partial download progress.
		/// </summary>
		public float progress { get { return m_bDone ? 1f : 0f; } }
		public override bool keepWaiting { get { return !m_bDone; } }
		// Read before done, the result waits for the read, as the old WWW did.
		public byte[] bytes { get { m_thread.Join(); return m_bytes; } }
		public string text { get { return new StreamReader(new MemoryStream(bytes), Encoding.UTF8, true).ReadToEnd(); } }
		public string error { get { m_thread.Join(); return m_strError; } }
		public Texture2D texture { get { return new Texture2D(2, 2) { name = url }; } }
		public void Dispose() { }
	}
}
