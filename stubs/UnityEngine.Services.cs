// Stand-in for Unity's UnityEngine library, part two: Application, WWW, WWWForm, WaitForSeconds and
// PlayerPrefs. WWW makes real HTTP requests, through the proxy that http_proxy names; there is no
// browser or widget page here, so OpenURL, ExternalCall and ExternalEval print what they would do.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor,
		OSXPlayer,
		WindowsPlayer,
		OSXWebPlayer,
		OSXDashboardPlayer,
		WindowsWebPlayer
	}

	public static class Application
	{
		/// <summary>
		/// Settable here so that the start can choose it; in Unity this property is read-only.
		/// </summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.OSXPlayer;

		public static void LoadLevel(string name)
		{
			Host.levelToLoad = name;
		}

		public static void OpenURL(string url)
		{
			Host.Say("open URL: " + url);
		}

		public static void ExternalCall(string functionName, params object[] args)
		{
			Host.Say("widget call: " + functionName + "(" + string.Join(", ", args) + ")");
		}

		public static void ExternalEval(string script)
		{
			Host.Say("widget eval: " + script);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			fields.Add(new KeyValuePair<string, string>(fieldName, value));
		}
	}

	// The request runs in the background; error and data wait for its answer, so that a frame
	// never reads a request that is half done.
	public class WWW
	{
		private readonly string url;
		private readonly Task<(string data, string error)> response;
		private AudioClip clip;

		public WWW(string url) : this(url, null)
		{
		}

		public WWW(string url, WWWForm form)
		{
			this.url = url;
			response = Fetch(url, form);
		}

		public string error
		{
			get { return response.Result.error; }
		}

		public string data
		{
			get { return response.Result.data; }
		}

		public AudioClip audioClip
		{
			get { return clip ?? (clip = new AudioClip { name = Path.GetFileName(url), download = this }); }
		}

		internal void Wait()
		{
			response.Wait();
		}

		private static async Task<(string data, string error)> Fetch(string url, WWWForm form)
		{
			string proxy = Environment.GetEnvironmentVariable("http_proxy");
			HttpClientHandler handler = new HttpClientHandler();
			handler.UseProxy = !string.IsNullOrEmpty(proxy);
			if (handler.UseProxy)
				handler.Proxy = new WebProxy(proxy);
			using (HttpClient client = new HttpClient(handler))
			{
				client.Timeout = TimeSpan.FromSeconds(10);
				try
				{
					HttpResponseMessage answer = form == null
						? await client.GetAsync(url).ConfigureAwait(false)
						: await client.PostAsync(url, new FormUrlEncodedContent(form.fields)).ConfigureAwait(false);
					string body = await answer.Content.ReadAsStringAsync().ConfigureAwait(false);
					if ((int)answer.StatusCode >= 400)
						return (body, (int)answer.StatusCode + " " + answer.ReasonPhrase);
					return (body, null);
				}
				catch (Exception failure)
				{
					return ("", failure.Message);
				}
			}
		}
	}

	// Kept as lines "key<TAB>value" in the file that Host.prefsFile names, read and written at each
	// call so that the values outlast the run.
	public static class PlayerPrefs
	{
		/// <summary>
		/// Keys are stored without their type, so GetFloat reads a value written by SetInt; Unity
		/// keeps the type and returns the default.
		/// </summary>
		public static float GetFloat(string key, float defaultValue)
		{
			float value;
			return float.TryParse(Read(key), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			Write(key, value.ToString("R", CultureInfo.InvariantCulture));
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return int.TryParse(Read(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Write(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static string GetString(string key, string defaultValue)
		{
			return Read(key) ?? defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Write(key, value);
		}

		private static Dictionary<string, string> Load()
		{
			Dictionary<string, string> values = new Dictionary<string, string>();
			if (File.Exists(Host.prefsFile))
			{
				foreach (string line in File.ReadAllLines(Host.prefsFile))
				{
					string[] parts = line.Split('\t', 2);
					if (parts.Length == 2)
						values[parts[0]] = parts[1];
				}
			}
			return values;
		}

		private static string Read(string key)
		{
			string value;
			return Load().TryGetValue(key, out value) ? value : null;
		}

		private static void Write(string key, string value)
		{
			Dictionary<string, string> values = Load();
			values[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in values)
				lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(Host.prefsFile, lines);
		}
	}
}
