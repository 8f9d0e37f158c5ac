/*
 * Init hides the effect, and SetEffectInfo claims it and sets its timer. A PlayEffect overload
 * then places and shows it. Update counts the timer down unless paused, releasing and hiding the
 * effect when time expires or its owner goes away.
 */
using UnityEngine;

/// <summary>
/// A pooled effect. It is in use (HasOwner) from SetEffectInfo until its time runs out (DefaultLifeTime
/// without a disable time) or its owner is gone; the pool then hands it out again.
/// </summary>
public class Effect : MonoBehaviour
{
	public static float DefaultLifeTime = 2f;

	public Transform cachedTransform;
	public int Index;
	public GameObject owner;
	public bool isPaused;
	bool bInUse;
	bool bUpdatePos;
	float fUpPos;
	float fRemain;

	public void Init()
	{
		cachedTransform = transform;
		gameObject.SetActive(false);
	}

	public bool HasOwner()
	{
		return bInUse;
	}

	public void SetEffectInfo(int idx, GameObject mOwner, bool bUpdatePos, bool bUpdateRot, bool bUpdateScale, float fUpPos, float fDisableTime)
	{
		Index = idx;
		owner = mOwner;
		this.bUpdatePos = bUpdatePos;
		this.fUpPos = fUpPos;
		// A disable time of zero or less falls back to DefaultLifeTime: 0 gives 2 seconds, while
		// 1.5 gives 1.5.
		fRemain = fDisableTime > 0f ? fDisableTime : DefaultLifeTime;
		bInUse = true;
		isPaused = false;
	}

	public void PlayEffect(Vector3 pos)
	{
		PlayEffect(pos, Vector3.zero);
	}

	public void PlayEffect(Vector3 pos, Vector3 euler)
	{
		cachedTransform.position = pos;
		cachedTransform.rotation = Quaternion.Euler(euler);
		gameObject.SetActive(true);
	}

	public void PlayEffect(Transform parent, Vector3 pos, Vector3 rot, Vector3 scale)
	{
		// With false, the transform takes parent's space, so the local position, rotation and
		// scale below are relative to parent.
		cachedTransform.SetParent(parent, false);
		cachedTransform.localPosition = pos;
		cachedTransform.localRotation = Quaternion.Euler(rot);
		cachedTransform.localScale = scale;
		gameObject.SetActive(true);
	}

	public void Pause()
	{
		isPaused = true;
	}

	public void Resume()
	{
		isPaused = false;
	}

	void Update()
	{
		// Time passes for the effect only while it is in use and not paused.
		if (!bInUse || isPaused)
			return;
		fRemain -= Time.deltaTime;
		// The object cast tests the raw reference, so an owner Unity has destroyed (== null under
		// Unity's operator) ends the effect. An owner that was never set keeps running until its
		// timer ends.
		if (fRemain <= 0f || (owner != null && !owner.activeInHierarchy) || ((object)owner != null && owner == null))
		{
			bInUse = false;
			owner = null;
			gameObject.SetActive(false);
			return;
		}
		// With bUpdatePos the effect follows its owner every frame, raised fUpPos units up.
		if (bUpdatePos && owner != null)
			cachedTransform.position = owner.transform.position + Vector3.up * fUpPos;
	}
}
