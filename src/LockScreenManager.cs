/// <summary>
/// The battle's screen lock: while locked the battle takes no touches.
/// </summary>
public class LockScreenManager : Singleton<LockScreenManager>
{
	bool bLock;

	public bool IsLockScreen()
	{
		return bLock;
	}

	public void SetLockScreen(bool b)
	{
		bLock = b;
	}
}
