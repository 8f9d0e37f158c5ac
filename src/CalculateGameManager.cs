using System;

/// <summary>
/// Holds the combat calculator, the project's own CalculateGame, and the bytes downloaded from
/// VersionChecker.dllURL.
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
