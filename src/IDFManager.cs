/// <summary>
/// Holds the damage hook: the bytes that loading downloads from VersionChecker.df are kept in bytes, and
/// iDF is the project's own LocalDF whether or not any were downloaded.
/// </summary>
public class IDFManager : Singleton<IDFManager>
{
	public byte[] bytes;
	IDF idf;

	public IDF iDF
	{
		get
		{
			if (idf == null)
				idf = new LocalDF();
			return idf;
		}
	}
}
