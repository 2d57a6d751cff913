// Stand-in for the Unity engine's WWW download and coroutine waits. A download runs for real when
// the WWW is made. The setting MOREGAMES_SERVER_DIR points the web at a folder instead: every
// http(s) address is then answered with the file of that folder that has the address's file name.
using System;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public class WWW
	{
		public readonly string error;
		public readonly string text;
		public readonly Texture2D texture;

		public WWW (string url)
		{
			try {
				var folder = Environment.GetEnvironmentVariable ("MOREGAMES_SERVER_DIR");
				byte[] bytes;
				if (string.IsNullOrEmpty (folder)) {
					using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds (10) })
						bytes = client.GetByteArrayAsync (url).GetAwaiter ().GetResult ();
				} else {
					var file = Path.Combine (folder, Path.GetFileName (new Uri (url).AbsolutePath));
					if (!File.Exists (file))
						throw new FileNotFoundException ("404 Not Found");
					bytes = File.ReadAllBytes (file);
				}
				text = Encoding.UTF8.GetString (bytes);
				texture = new Texture2D (0, 0) { name = Path.GetFileNameWithoutExtension (new Uri (url).AbsolutePath) };
			} catch (Exception e) {
				error = e.Message;
			}
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame
	{
	}
}
