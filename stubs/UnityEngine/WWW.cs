// Stand-in for UnityEngine.WWW: real file:// and http(s):// reads on a background task.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient s_client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		readonly Task m_task;
		byte[] m_bytes = new byte[0];
		string m_strError;

		public string url { get; private set; }

		public WWW(string url)
		{
			this.url = url;
			m_task = Task.Run(() => Fetch());
		}
		async Task Fetch()
		{
			try
			{
				Uri uri = new Uri(url);
				if (uri.IsFile)
					m_bytes = File.ReadAllBytes(uri.LocalPath);
				else
				{
					HttpResponseMessage res = await s_client.GetAsync(uri);
					m_bytes = await res.Content.ReadAsByteArrayAsync();
					if (!res.IsSuccessStatusCode)
						m_strError = (int)res.StatusCode + " " + res.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				m_strError = e.Message;
			}
		}

		public bool isDone { get { return m_task.IsCompleted; } }
		public float progress { get { return isDone ? 1f : 0f; } }
		public override bool keepWaiting { get { return !isDone; } }
		// Read before done, the result waits for the read, as the old WWW did.
		public byte[] bytes { get { m_task.Wait(); return m_bytes; } }
		public string text { get { return new StreamReader(new MemoryStream(bytes), Encoding.UTF8, true).ReadToEnd(); } }
		public string error { get { m_task.Wait(); return m_strError; } }
		public Texture2D texture { get { return new Texture2D(2, 2) { name = url }; } }
		public void Dispose() { }
	}
}
