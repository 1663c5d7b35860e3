// Stand-in for UnityEngine.WWW: fetches http(s):// with HttpClient and file:// from disk on a
// background task; jar: urls (inside an Android package) fail as a missing file. Textures, clips and
// asset bundles (named after the file) are blank placeholders (no art exists here).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient s_Client = new HttpClient();

		string m_Url;
		byte[] m_Bytes;
		string m_Error;
		volatile bool m_IsDone;

		public WWW(string url)
		{
			m_Url = url;
			Task.Run(() => Fetch(url));
		}

		async Task Fetch(string url)
		{
			try
			{
				if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
				{
					using (HttpResponseMessage res = await s_Client.GetAsync(url))
					{
						m_Bytes = await res.Content.ReadAsByteArrayAsync();
						if (!res.IsSuccessStatusCode)
						{
							m_Error = (int)res.StatusCode + " " + res.ReasonPhrase;
						}
					}
				}
				else if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
				{
					string path = Uri.UnescapeDataString(url.Substring("file://".Length));
					if (File.Exists(path))
					{
						m_Bytes = File.ReadAllBytes(path);
					}
					else
					{
						m_Error = "Couldn't open file " + path;
					}
				}
				else if (url.StartsWith("jar:", StringComparison.OrdinalIgnoreCase))
				{
					m_Error = "java.io.FileNotFoundException: " + url;
				}
				else
				{
					m_Error = "<url> malformed";
				}
			}
			catch (Exception e)
			{
				m_Error = e.InnerException != null ? e.InnerException.Message : e.Message;
			}
			finally
			{
				m_IsDone = true;
			}
		}

		public string url { get { return m_Url; } }
		public bool isDone { get { return m_IsDone; } }
		public float progress { get { return m_IsDone ? 1f : 0f; } }
		public string error { get { return m_IsDone ? m_Error : null; } }

		public string text
		{
			get
			{
				if (!m_IsDone || m_Bytes == null)
				{
					return "";
				}
				return Encoding.UTF8.GetString(m_Bytes).TrimStart('\uFEFF');
			}
		}

		// Blank placeholders: there is no image or sound decoder here.
		public Texture2D texture { get { return new Texture2D(8, 8); } }
		public AudioClip audioClip { get { return GetAudioClip(true); } }
		public AudioClip GetAudioClip(bool threeD) { return new AudioClip(); }
		public AssetBundle assetBundle { get { return isDone && error == null ? bundle ?? (bundle = new AssetBundle { name = Path.GetFileNameWithoutExtension(m_Url) }) : null; } }
		AssetBundle bundle;

		public void Dispose()
		{
		}
	}
}
