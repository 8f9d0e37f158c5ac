/// <summary>
/// Holds the damage hook. The shipped game builds it from downloaded bytes (VersionChecker.df); with no URL
/// set, the project's own LocalDF is used.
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
