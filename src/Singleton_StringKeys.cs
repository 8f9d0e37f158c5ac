/// <summary>
/// Names shared by scenes and code: the tag of the UI root camera.
/// </summary>
public static class Singleton_StringKeys
{
	public static string UICamera = "UICamera";
}
