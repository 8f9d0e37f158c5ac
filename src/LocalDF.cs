using System.Collections;

/// <summary>
/// The project's damage hook: it leaves the damage as the calculator made it.
/// </summary>
public class LocalDF : IDF
{
	public bool bStarted;

	public IEnumerator Start()
	{
		bStarted = true;
		yield return null;
	}

	public void DF(Unit utA, Unit utV, ref float dTemp)
	{
	}
}
