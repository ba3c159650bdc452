// Stands in for UnityEngine.WWW and WWWForm. This machine gives the game no network: a WWW is done
// as soon as it is made, with the connection error, no bytes, empty text and no texture, as Unity's
// WWW reports an unreachable host.
using System;
using System.Collections.Generic;
using UnityEngine.Networking;

namespace UnityEngine
{
	public class WWWForm
	{
		public readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			fields.Add(new KeyValuePair<string, string>(fieldName, value));
		}

		public void AddField(string fieldName, int i)
		{
			AddField(fieldName, i.ToString());
		}
	}

	public class WWW : CustomYieldInstruction, IDisposable
	{
		public readonly string url;

		public WWW(string url)
		{
			this.url = url;
		}

		public bool isDone
		{
			get { return true; }
		}

		public override bool keepWaiting
		{
			get { return !isDone; }
		}

		public string error
		{
			get { return UnityWebRequest.NoNetworkError; }
		}

		public byte[] bytes
		{
			get { return new byte[0]; }
		}

		public string text
		{
			get { return ""; }
		}

		public Texture2D texture
		{
			get { return null; }
		}

		public void Dispose()
		{
		}
	}
}
