/// <summary>
/// The table data loaded: its MD5, sent so the server can compare tables (empty: tables of the build).
/// </summary>
public static class AssetBundlePatcher
{
	public static string tableMD5 = string.Empty;
}
