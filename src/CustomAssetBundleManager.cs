/// <summary>
/// Readies the bundle that holds a scene before the scene loads. Bundles are not separate here (see
/// ResourceManager.LoadData), so it only keeps which scene of which bundle was readied last.
/// </summary>
public class CustomAssetBundleManager : Singleton<CustomAssetBundleManager>
{
	public string strLevelBundle;
	public string strLevelName;

	public void LoadLevel(string bundleName, string sceneName)
	{
		strLevelBundle = bundleName;
		strLevelName = sceneName;
	}
}
