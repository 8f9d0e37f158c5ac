using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Creature models kept between loads, by model name. A model is in use from Get until ReturnAll.
/// </summary>
public class MeshPool : Singleton<MeshPool>
{
	class PoolItem
	{
		public string name;
		public GameObject go;
		public bool bInUse;
	}

	List<PoolItem> listItem = new List<PoolItem>();

	public GameObject Get(string modelName)
	{
		listItem.RemoveAll(p => p.go == null);
		PoolItem item = listItem.Find(p => !p.bInUse && p.name == modelName);
		if (item == null)
		{
			item = new PoolItem { name = modelName };
			item.go = (GameObject)Instantiate(ResourceManager.LoadData<Object>(string.Empty, modelName, ResourceManager.StringKeys.ext, false), transform);
			listItem.Add(item);
		}
		item.bInUse = true;
		item.go.SetActive(true);
		return item.go;
	}

	public void ReturnAll(bool bDeactivate)
	{
		foreach (PoolItem item in listItem)
		{
			item.bInUse = false;
			if (bDeactivate && item.go != null)
				item.go.SetActive(false);
		}
	}

	public void DestroyUnused()
	{
		foreach (PoolItem item in listItem)
			if (!item.bInUse && item.go != null)
				Destroy(item.go);
		listItem.RemoveAll(p => !p.bInUse);
	}

	/// <summary>A model taken by Get is free again, hidden under the pool.</summary>
	public void Return(GameObject go)
	{
		PoolItem item = listItem.Find(p => p.go == go);
		if (item == null)
			return;
		item.bInUse = false;
		go.SetActive(false);
		go.transform.SetParent(transform, false);
	}
}
