// Stand-in for the Unity engine (UnityEngine): the web request and the device id the game's
// server client uses; see DESIGN.md.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>
	/// A POST done with HttpClient, started when it is made. Yielded from a coroutine it resumes on
	/// the next frame, and text and error wait there for the answer (at most TIMEOUT), so every run
	/// hands the reply over on the same frame. error is null on success, else what went wrong.
	/// </summary>
	public class WWW
	{
		const int TIMEOUT = 5;
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(TIMEOUT) };

		readonly Task<string> request;
		string failure;

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			ByteArrayContent content = new ByteArrayContent(postData);
			foreach (KeyValuePair<string, string> header in headers)
				content.Headers.TryAddWithoutValidation(header.Key, header.Value);
			request = Post(url, content);
		}

		async Task<string> Post(string url, HttpContent content)
		{
			try
			{
				HttpResponseMessage response = await client.PostAsync(url, content);
				if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
				return await response.Content.ReadAsStringAsync();
			}
			catch (Exception e)
			{
				failure = e is TaskCanceledException ? "Request timeout" : e.Message;
				return "";
			}
		}

		public string text => request.Result;

		public string error
		{
			get { request.Wait(); return failure; }
		}
	}

	public static class SystemInfo
	{
		/// <summary>This machine's name stands for the device.</summary>
		public static string deviceUniqueIdentifier => Environment.MachineName;
	}
}
