// Stand-in for the SocialConnector plug-in: the phone's share sheet is not rebuilt, so Share prints the post and the size of the image it attaches.
public static class SocialConnector {
	public static void Share (string text, string url, string textureUrl) {
		System.Console.WriteLine ("share: " + text + " " + url + " " + textureUrl + " (" + new System.IO.FileInfo (textureUrl).Length + " bytes)");
	}
}
