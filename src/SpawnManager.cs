using System.Collections.Generic;

/// <summary>
/// The spawn set of the map being loaded, by area (areas are numbered from 0 without gaps), and the unit groups.
/// </summary>
public class SpawnManager : Singleton<SpawnManager>
{
	List<SpawnData> listAll;
	List<SpawnGroupData> listGroup;
	List<List<SpawnData>> listArea = new List<List<SpawnData>>();

	public override void Init()
	{
		listAll = ResourceManager.LoadTable<SpawnData>("Spawn");
		listGroup = ResourceManager.LoadTable<SpawnGroupData>("SpawnGroup");
	}

	public void SetSpawnData(int spawnIndex)
	{
		listArea.Clear();
		foreach (SpawnData sd in listAll)
		{
			if (sd.SpawnIndex != spawnIndex)
				continue;
			while (listArea.Count <= sd.AreaIndex)
				listArea.Add(new List<SpawnData>());
			listArea[sd.AreaIndex].Add(sd);
		}
	}

	/// <summary>Null past the last area.</summary>
	public List<SpawnData> GetAreaSpawnData(int area)
	{
		return area >= 0 && area < listArea.Count ? listArea[area] : null;
	}

	/// <summary>Null for an unknown group.</summary>
	public SpawnGroupData[] GetSpawnGroupDatas(int groupIndex)
	{
		SpawnGroupData[] arr = listGroup.FindAll(g => g.GroupIndex == groupIndex).ToArray();
		return arr.Length > 0 ? arr : null;
	}
}
