// Stands in for UnityEngine.Networking.UnityWebRequest. This machine gives the game no network: a
// request is done at once with a connection error and no data, as Unity reports an unreachable host.
using System;

namespace UnityEngine.Networking
{
	public class DownloadHandler
	{
		public byte[] data
		{
			get { return null; }
		}

		public string text
		{
			get { return ""; }
		}
	}

	public class UnityWebRequestAsyncOperation : AsyncOperation
	{
		public UnityWebRequest webRequest;
	}

	public class UnityWebRequest : IDisposable
	{
		public const string NoNetworkError = "Cannot resolve destination host";

		public string url;
		public string method;
		public DownloadHandler downloadHandler = new DownloadHandler();
		public string error;
		public bool isDone;

		public UnityWebRequest(string url, string method)
		{
			this.url = url;
			this.method = method;
		}

		public static UnityWebRequest Post(string uri, WWWForm formData)
		{
			return new UnityWebRequest(uri, "POST");
		}

		public UnityWebRequestAsyncOperation SendWebRequest()
		{
			isDone = true;
			error = NoNetworkError;
			UnityWebRequestAsyncOperation op = new UnityWebRequestAsyncOperation();
			op.webRequest = this;
			op.isDone = true;
			op.progress = 1f;
			return op;
		}

		public void Dispose()
		{
		}
	}
}
