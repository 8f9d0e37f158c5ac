/// <summary>
/// Where and when one unit enters a battle: its area, wave, delay and spawn point.
/// </summary>
public class SpawnDataNonEncrypt
{
	public int AreaIndex;
	public int Wave;
	public float SpawnTime;
	public int SpawnPointIndex;
}
