/*
 * Counts kills made by the same unit in quick succession and shows a localized message for the
 * count on one label. The instance property loads the prefab from Resources on first use, and each
 * kill updates the count, the killer and the kill time.
 */
using UnityEngine;

/// <summary>
/// The kill message (prefab MultiKillMessage): kills by one unit within MultiKillTime seconds of each other count up.
/// </summary>
public class MultiKillMessage : MonoBehaviour
{
	static MultiKillMessage s_Instance;
	public static float MultiKillTime = 5f;

	public UILabel lbMessage;
	public int iMultiKill;
	Unit lastKiller;
	float fLastKill;

	public static MultiKillMessage instance
	{
		get
		{
			if (s_Instance == null)
			{
				s_Instance = Instantiate(Resources.Load<MultiKillMessage>("MultiKillMessage"));
				s_Instance.transform.SetParent(GameObject.FindGameObjectWithTag(Singleton_StringKeys.UICamera).transform, false);
			}
			return s_Instance;
		}
	}

	public void UnitTakeDamage(Unit Attacker, Unit Victim, float fDamage, bool bCrit, bool bEvasion, bool bPiercing, Skill sk, float fOrigDamage)
	{
		if (!Victim.isDied || Attacker == null)
			return;
		// The window runs from the previous kill, not the first. Kills at 10, 13 and 19 seconds
		// give 1, 2, then 1 again, since 19 − 13 = 6 exceeds 5.
		iMultiKill = Attacker == lastKiller && Time.time - fLastKill <= MultiKillTime ? iMultiKill + 1 : 1;
		lastKiller = Attacker;
		fLastKill = Time.time;
		// Counts above 5 all use the key MultiKill_5.
		lbMessage.text = Localization.Get("MultiKill_" + Mathf.Min(iMultiKill, 5));
	}
}
