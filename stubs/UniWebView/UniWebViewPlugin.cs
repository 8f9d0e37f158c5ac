// Stand-in for UniWebView's native plugin: there is no web view, so no cache to clean.
public static class UniWebViewPlugin
{
	public static void CleanCache(string name) { }
}
