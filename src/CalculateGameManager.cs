using System;

/// <summary>
/// Holds the combat calculator. The shipped game builds it from downloaded bytes (VersionChecker.dllURL);
/// with no URL set, the project's own CalculateGame is used.
/// </summary>
public class CalculateGameManager : Singleton<CalculateGameManager>
{
	public static Guid lastest;

	public byte[] bytes;
	public int count;
	ICalculateGame calculateGame;

	public ICalculateGame GetCalculateGame()
	{
		if (calculateGame == null)
		{
			calculateGame = new CalculateGame();
			calculateGame.Init();
		}
		return calculateGame;
	}
}
