/*
 * Singleton pool of effect instances keyed by an int prefab index. GetEffect hands out the first
 * pooled instance whose HasOwner is false, or loads the prefab from ResourceManager, instantiates
 * it, parents it under the pool transform and adds it to the list. ForcePrecache fills a list
 * ahead of time, up to MaxPrecacheNum per index. CreateEffect and CreateCrowdEffect turn an effect
 * enum into GetEffect flags and a placement on the unit. Character effect arrays use a separate
 * stack per index. Init must run first, because new instances are parented to cachedTransform.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class EffectPool : Singleton<EffectPool> {

	/// <summary>Effect prefab indices, as int constants for GetEffect and ForcePrecache.</summary>
	public static class EffectPoolIndex
	{
		public const int HitEffect_Normal = 9;
		public const int HitEffect_Range = 10;
		public const int HitEffect_Regeneration = 11;
		public const int BuffMarkCupArena = 1024;
	}
	
	public Transform cachedTransform;
	
	/// <summary>
	/// This cap applies only to ForcePrecache, and GetEffect keeps adding instances past it when
	/// every pooled one is in use.
	/// </summary>
	private readonly int MaxPrecacheNum = 8;
	
	/// <summary>
	/// Holds every instance created for an index, in use or not, and an entry counts as free when
	/// its HasOwner returns false.
	/// </summary>
	private Dictionary<int, List<Effect>> DicEffect = new Dictionary<int, List<Effect>>();	
	/// <summary>
	/// The presence of a key marks that index as poolable, and the value is a stack of effect
	/// arrays waiting for reuse.
	/// </summary>
	private Dictionary<int, List<CharacterEffect[][]>> CharacterDics = new Dictionary<int, List<CharacterEffect[][]>>();
	
	private static readonly string ShadowPrefab 		= "0000_shadow";
	private static readonly string NormalSelectPrefab 	= "FX_Select_A";
	private static readonly string EnemySelectPrefab 	= "FX_Select_B";
	private static readonly string DragFriendlyPrefab 	= "FX_Select_Friendly";
	private static readonly string DragEnemyPrefab 		= "FX_SelectEnemy";
	private static readonly string DragLinkPrefab		= "FX_Select_Link";
	private static readonly string MouseTouchPrefab 	= "FX_Mouse_Target";

	public static bool bIsEffectQuality = true;

    /// <summary>
    /// Reads s_Instance directly instead of going through instance.
    /// </summary>
    public static bool IsInstantiate()
	{
		return Singleton<EffectPool>.s_Instance != null;			
	}
		
	public override void Init()
	{		
		cachedTransform = base.transform;
	}

	/// <summary>
	/// Detaches each pooled effect from the pool transform before dropping the lists, so the
	/// GameObjects remain in the scene as root objects rather than being destroyed here.
	/// </summary>
	public void Clear()
	{
		foreach( KeyValuePair<int, List<Effect>> Pair in DicEffect )
		{				
			for(int i = 0; i < Pair.Value.Count; ++i)
			{
				Pair.Value[i].cachedTransform.parent = null;
			}			
		}
		DicEffect.Clear();		
		CharacterDics.Clear();
    }
		
	/// <summary>
	/// Only effects that currently have an owner are paused, and idle pool entries are left alone.
	/// </summary>
	public void Pause()
	{
		foreach( KeyValuePair<int, List<Effect>> Pair in DicEffect )
		{					
			for(int i = 0; i < Pair.Value.Count; ++i)
			{
				if(Pair.Value[i].HasOwner())
				{
					Pair.Value[i].Pause();
				}
			}			
		}
	}
	
	public void Resume()
	{
		foreach( KeyValuePair<int, List<Effect>> Pair in DicEffect )
		{					
			for(int i = 0; i < Pair.Value.Count; ++i)
			{
				if(Pair.Value[i].HasOwner())
				{
					Pair.Value[i].Resume();
				}
			}			
		}	
	}
		
	/// <summary>
	/// Each of these static loaders fetches a named prefab from the effect bundle on every call,
	/// and none of them goes through the pool.
	/// </summary>
	public static GameObject GetShadowObject()
	{
		return ResourceManager.LoadData<GameObject>(AssetBundleNames.Effect, ShadowPrefab, ResourceManager.StringKeys.ext);
	}
		
	public static GameObject GetNormalSelectObject()
	{
		return ResourceManager.LoadData<GameObject>(AssetBundleNames.Effect, NormalSelectPrefab, ResourceManager.StringKeys.ext);
	}
	
	public static GameObject GetEnemySelectObject()
	{
		return ResourceManager.LoadData<GameObject>(AssetBundleNames.Effect, EnemySelectPrefab, ResourceManager.StringKeys.ext);
	}
	
	public static GameObject GetDragSelectObject()
	{
		return ResourceManager.LoadData<GameObject>(AssetBundleNames.Effect, DragFriendlyPrefab, ResourceManager.StringKeys.ext);
	}
	
	public static GameObject GetDragLinkObject()
	{
		return ResourceManager.LoadData<GameObject>(AssetBundleNames.Effect, DragLinkPrefab, ResourceManager.StringKeys.ext);
	}
	
	public static GameObject GetDragTargetObject()
	{
		return ResourceManager.LoadData<GameObject>(AssetBundleNames.Effect, DragEnemyPrefab, ResourceManager.StringKeys.ext);
	}
	
	public static GameObject GetMouseTouch()
	{
		return ResourceManager.LoadData<GameObject>(AssetBundleNames.Effect, MouseTouchPrefab, ResourceManager.StringKeys.ext);
	}
	
	/// <summary>
	/// Returns the effect already played, or null when the index is not positive or has no prefab.
	/// Every branch asks for scale updates.
	/// </summary>
	public Effect CreateCrowdEffect(EffectNumber.eCrowdFX eEffNumber, Unit InTarget, GameObject thisGameObject)
	{
		Effect eff = null;
		int nEffNumber = (int)eEffNumber;

		switch (eEffNumber) 
		{
	        case EffectNumber.eCrowdFX.Levitation:
	        case EffectNumber.eCrowdFX.Ice:
	            eff = this.GetEffect(nEffNumber, thisGameObject, true, false, true, 0, 0);
	            if (eff != null)
	            {
	                eff.PlayEffect(InTarget.GetFeetPosition());
	            }
				break;
	        case EffectNumber.eCrowdFX.Shock:
				// With a tr_Bip001 bone the effect is played on that bone with zero offset and
				// rotation and unit scale, and position updates are off. Without the bone it falls
				// back to the centre position with position updates on.
				if (InTarget.tr_Bip001 != null)
				{
					eff = this.GetEffect(nEffNumber, thisGameObject, false, false, true, 0, 0);
					if (eff != null)
					{
						eff.PlayEffect(InTarget.tr_Bip001, Vector3.zero, Vector3.zero, Vector3.one);
					}						
				}
				else
				{
					eff = this.GetEffect(nEffNumber, thisGameObject, true, false, true, 0, 0);
					if (eff != null)
					{
						eff.PlayEffect(InTarget.GetCenterPosition());
					}						
				}				
				break;
	        case EffectNumber.eCrowdFX.Petrifaction:
	            eff = this.GetEffect(nEffNumber, thisGameObject, true, false, true, 0, 0);
	            if (eff != null)
	            {
					eff.PlayEffect(InTarget.GetCenterPosition());
	            }
				break;
	        case EffectNumber.eCrowdFX.Chain:
				if (InTarget.tr_Bip001 != null)
				{
					eff = this.GetEffect(nEffNumber, thisGameObject, false, false, true, 0, 0);
					if (eff != null)
					{
						eff.PlayEffect(InTarget.tr_Bip001, Vector3.zero, Vector3.zero, Vector3.one);
					}						
				}
				else
				{
					eff = this.GetEffect(nEffNumber, thisGameObject, true, false, true, 0, 0);
					if (eff != null)
					{
						// The fallback for Chain plays at the centre with a fixed (270, 90, 0)
						// rotation.
						eff.PlayEffect(InTarget.GetCenterPosition(), new Vector3(270, 90, 0));
					}						
				}				
				break;
	        default:
				// The effect is raised one unit above the unit's height, so a unit of height 2
				// gives fUpPos 3, and it is played at the feet.
				float fUpPos = InTarget.GetHeight() + 1.0f;
				eff = this.GetEffect(nEffNumber, thisGameObject, true, false, true, fUpPos, 0);
				if (eff != null)
				{
					eff.PlayEffect(InTarget.GetFeetPosition());
				}
				break;
	    }
		
		return eff;
	}

	/// <summary>
	/// pep is assigned in every branch and tells the caller where the effect belongs. For several
	/// groups the effect comes back unplayed, and then pep is the only placement information.
	/// </summary>
	public Effect CreateEffect(EffectNumber.eFX eEffNumber, Unit InUnit, out Skill.EPlayEffectPosition pep)
	{		
		Effect eff = null;		
		int nEffNumber = (int)eEffNumber;		
	
		switch(eEffNumber)
		{
        case EffectNumber.eFX.Fire:
        case EffectNumber.eFX.StateResist:
        case EffectNumber.eFX.Shield:
        case EffectNumber.eFX.ShieldLink:
        case EffectNumber.eFX.Blood:
        case EffectNumber.eFX.Poison:
        case EffectNumber.eFX.Heal:
        case EffectNumber.eFX.Seal:
        case EffectNumber.eFX.Seal2:
            // When the unit has a bone, the effect is played attached to it with no position,
            // rotation or scale updates. Otherwise it is played at the centre with the fixed (270,
            // 90, 0) rotation.
            if (InUnit.tr_Bip001 != null)
            {
                eff = this.GetEffect(nEffNumber, InUnit.thisGameObject, false, false, false, 0, 0);
                if (eff != null)
                {
                    eff.PlayEffect(InUnit.tr_Bip001, Vector3.zero, Vector3.zero, Vector3.one);
                }

                pep = Skill.EPlayEffectPosition.AttachBone;
            }
            else
            {
                eff = this.GetEffect(nEffNumber, InUnit.thisGameObject, true, false, true, 0, 0);
                if (eff != null)
                {
                    eff.PlayEffect(InUnit.GetCenterPosition(), new Vector3(270, 90, 0));
                }
                pep = Skill.EPlayEffectPosition.AttachBone;
            }
            break;
        // When the bone exists this group behaves like the one above. Without the bone the effect
        // is returned unplayed and pep is Center.
        case EffectNumber.eFX.Invinciblity:
        case EffectNumber.eFX.ElectricShock:
        case EffectNumber.eFX.VampireUp:
        case EffectNumber.eFX.Hide:
        case EffectNumber.eFX.DebuffResist:
        case EffectNumber.eFX.Manaburn:
        case EffectNumber.eFX.SkillResist:
        case EffectNumber.eFX.Evasion:
        case EffectNumber.eFX.BloodShield:
        case EffectNumber.eFX.FightBackUP:
            if (InUnit.tr_Bip001 != null)
            {
                eff = this.GetEffect(nEffNumber, InUnit.thisGameObject, false, false, false, 0, 0);
                if (eff != null)
                {
                    eff.PlayEffect(InUnit.tr_Bip001, Vector3.zero, Vector3.zero, Vector3.one);
                }

                pep = Skill.EPlayEffectPosition.AttachBone;
            }
            else
            {
                eff = this.GetEffect(nEffNumber, InUnit.thisGameObject, true, false, true, 0, 0);
                pep = Skill.EPlayEffectPosition.Center;
            }
            break;
        // Returned unplayed with position and scale updates on, and pep Feet.
        case EffectNumber.eFX.BloodHeal:
        case EffectNumber.eFX.CooltimeUP:
        case EffectNumber.eFX.Ice:
        case EffectNumber.eFX.Slow:
        case EffectNumber.eFX.Purify:
        case EffectNumber.eFX.DeadSoul:
        case EffectNumber.eFX.RemoveBuff:
        case EffectNumber.eFX.IceMan:
        case EffectNumber.eFX.IceSlow:
        case EffectNumber.eFX.LightningFetter:
        case EffectNumber.eFX.SummonDisappear:
            eff = this.GetEffect(nEffNumber, InUnit.thisGameObject, true, false, true, 0, 0);
            pep = Skill.EPlayEffectPosition.Feet;
            break;
        // Uses only the index, so the effect has no owner, no position update and scale updates
        // on.
        case EffectNumber.eFX.Revive:
            eff = this.GetEffect(nEffNumber);
            pep = Skill.EPlayEffectPosition.Feet;
            break;
        // The owner is set but position, rotation and scale updates are all off. SkillArc differs
        // only in turning rotation updates on.
        case EffectNumber.eFX.SkillRange:
        case EffectNumber.eFX.SkillLine:
            eff = this.GetEffect(nEffNumber, InUnit.thisGameObject, false, false, false);
            pep = Skill.EPlayEffectPosition.Feet;
            break;
        case EffectNumber.eFX.SkillArc:
            eff = this.GetEffect(nEffNumber, InUnit.thisGameObject, false, true, false);
            pep = Skill.EPlayEffectPosition.Feet;
            break;
        case EffectNumber.eFX.BuffAttack:
        case EffectNumber.eFX.DebuffAttack:
        case EffectNumber.eFX.BuffAttackSpeed:
        case EffectNumber.eFX.DebuffAttackSpeed:
        case EffectNumber.eFX.BuffDef:
        case EffectNumber.eFX.DebuffDef:
        case EffectNumber.eFX.BuffHP:
        case EffectNumber.eFX.DebuffHP:
        case EffectNumber.eFX.BuffMana:
        case EffectNumber.eFX.DeBuffMana:
            // A unit of height 1.6 gives fUpPos 3.0. That value is passed to GetEffect and also
            // added to the feet y for the one-off play position, with position updates off.
            float fUpPos = InUnit.GetHeight() + 1.4f;
            eff = this.GetEffect(nEffNumber, InUnit.thisGameObject, false, false, true, fUpPos, 0);
            if (eff != null)
            {
                Vector3 position = new Vector3(InUnit.GetFeetPosition().x, InUnit.GetFeetPosition().y + fUpPos, InUnit.GetFeetPosition().z);
                eff.PlayEffect(position);
            }
            pep = Skill.EPlayEffectPosition.AttachBone;
            break;            
		case EffectNumber.eFX.Blind:
		case EffectNumber.eFX.Bomb:
		case EffectNumber.eFX.Sleep:
		case EffectNumber.eFX.AllTarget:
        case EffectNumber.eFX.Taunts:
        case EffectNumber.eFX.Silence:
        case EffectNumber.eFX.HPRecovery:
			// The raised height is passed to GetEffect with position updates on, and the effect is
			// returned unplayed.
			float fUpHeight = InUnit.GetHeight() + 1.4f;
			eff = this.GetEffect(nEffNumber, InUnit.thisGameObject, true, false, true, fUpHeight, 0);
			pep = Skill.EPlayEffectPosition.Feet;
			break;
		case EffectNumber.eFX.MoveSpeedUp:
			// Goes through the singleton accessor and attaches to tr_Root instead of tr_Bip001.
			eff = Singleton<EffectPool>.instance.GetEffect(nEffNumber, InUnit.thisGameObject, false, false, false, 0, 0);
			if (eff != null)
			{
				eff.PlayEffect(InUnit.tr_Root, Vector3.zero, Vector3.zero, Vector3.one);
			}
			pep = Skill.EPlayEffectPosition.AttachBone;
			break;
		default:
			// Uses half the unit's height, so a height of 2.0 gives 1.0.
			float fupHeight = InUnit.GetHeight() * 0.5f;
			eff = this.GetEffect(nEffNumber, InUnit.thisGameObject, true, false, true, fupHeight, 0);
			pep = Skill.EPlayEffectPosition.Feet;
			break;
		}
		
		return eff;
	}
	
	/// <summary>
	/// Returns null when the index is not positive or ResourceManager has no prefab for it. Free
	/// instances are reused in list order.
	/// </summary>
	public Effect GetEffect(int mIndex, GameObject mOwner = null, bool bUpdatePos = false, bool bUpdateRot = false, bool bUpdateScale = true, float fUpPos = 0, float InDisableTime = 0) 
	{
		if(mIndex <= 0)
		{
			return null;
		}

        // The list is created before the prefab lookup, so a missing prefab leaves an empty list
        // behind.
        if (!DicEffect.ContainsKey(mIndex))
        {
            DicEffect[mIndex] = new List<Effect>();
        }

        // i is declared outside the loop so that a failed scan leaves it equal to Count. For
        // example, three busy instances leave i at 3, and the new effect is appended at index 3,
        // which is what the final return reads.
        int i = 0;
        for (; i < DicEffect[mIndex].Count; ++i)
        {
            if (!DicEffect[mIndex][i].HasOwner())
            {
                DicEffect[mIndex][i].SetEffectInfo(mIndex, mOwner, bUpdatePos, bUpdateRot, bUpdateScale, fUpPos, InDisableTime);
                return DicEffect[mIndex][i];
            }
        }

        UnityEngine.Object obj = ResourceManager.instance.GetEffectPrefab(mIndex);
        if (obj == null)
        {
            return null;
        }
        GameObject go = UnityEngine.Object.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        // The prefab must carry an Effect component. Init runs before SetEffectInfo and before the
        // instance is parented.
        Effect newEffect = go.GetComponent<Effect>();
        newEffect.Init();
        newEffect.SetEffectInfo(mIndex, mOwner, bUpdatePos, bUpdateRot, bUpdateScale, fUpPos, InDisableTime);
        newEffect.cachedTransform.parent = cachedTransform;

        DicEffect[mIndex].Add(newEffect);

        return DicEffect[mIndex][i];

	}	
	
	public int GetPrecachedNum(int mIndex)
	{
		if(DicEffect.ContainsKey(mIndex))	
		{
			return DicEffect[mIndex].Count;
		}
		
		return 0;
	}
	
	public void ForcePrecache(int mIndex, int Count = 1)
	{
        if (mIndex <= 0 || Count <= 0)
        {
            return;
        }

        if (!DicEffect.ContainsKey(mIndex))
        {
            DicEffect[mIndex] = new List<Effect>();
        }

		// Clamps to the cap, so 6 existing instances and a request for 5 give a Count of 2. At 8
		// or more, Count drops to zero or below and the loop creates nothing.
		if(DicEffect[mIndex].Count + Count > MaxPrecacheNum)
		{
			Count = MaxPrecacheNum - DicEffect[mIndex].Count;
		}

        // Unlike GetEffect, a missing prefab throws here, and the list created above stays in the
        // dictionary.
        UnityEngine.Object effObject = ResourceManager.instance.GetEffectPrefab(mIndex);
        if (effObject == null)
        {
            throw new NullReferenceException("EffectIndex not found : " + mIndex);
        }

		for(int i=0; i< Count; ++i)
		{
			
			// Precached instances skip SetEffectInfo and receive it only when GetEffect hands them
			// out.
			GameObject go = UnityEngine.Object.Instantiate(effObject, Vector3.zero, Quaternion.identity) as GameObject;
            Effect newEffect = go.GetComponent<Effect>();
            newEffect.Init();
            newEffect.cachedTransform.parent = cachedTransform;
			DicEffect[mIndex].Add(newEffect);
		}
	}
	
	/// <summary>
	/// Keys the instances by the given component's Index and clones its GameObject directly, with
	/// no ResourceManager lookup.
	/// </summary>
	public void ForcePrecache(Effect EffPrefab, int Count = 1)
	{
		int mIndex = EffPrefab.Index;
		if(mIndex <= 0 || Count <= 0)
		{
			return;
		}

		if(!DicEffect.ContainsKey(mIndex))	
		{
			DicEffect[mIndex] = new List<Effect>();
		}
		
		if(DicEffect[mIndex].Count + Count > MaxPrecacheNum)
		{
			Count = MaxPrecacheNum - DicEffect[mIndex].Count;
		}
		
		for(int i=0; i< Count; ++i)
		{
			
			GameObject go = Instantiate(EffPrefab.gameObject, Vector3.zero, Quaternion.identity) as GameObject;
            Effect newEffect = go.GetComponent<Effect>();
            newEffect.Init();
            newEffect.cachedTransform.parent = cachedTransform;
			DicEffect[mIndex].Add(newEffect);
		}
	}
	
	/// <summary>
	/// Drops the list without detaching or destroying its instances.
	/// </summary>
	public void RemoveEffecetData(int mIndex)
	{
		DicEffect.Remove(mIndex);
	}
	
	/// <summary>
	/// The first call for an index only registers an empty stack and returns null. Later calls pop
	/// the most recently added array, set Owner on every element, and return null while the stack
	/// is empty.
	/// </summary>
	public CharacterEffect[][] GetCharacterEffect(int Index, Unit Owner)
	{
		if(!CharacterDics.ContainsKey(Index))
		{
			CharacterDics.Add(Index, new List<CharacterEffect[][]>() );
			return null;
		}
		
		List<CharacterEffect[][]> List = CharacterDics[Index];
		if(List.Count > 0)
		{
			CharacterEffect[][] Value = List[List.Count-1];
			for(int i=0; i< Value.Length; ++i)
			{
				for(int j=0; j< Value[i].Length; ++j)
				{
					Value[i][j].SetOwner(Owner);
				}
			}
			List.RemoveAt(List.Count-1);
			return Value;
		}
		
		return null;
	}
	
	/// <summary>
	/// Arrays are ignored for an index that GetCharacterEffect has not registered, including after
	/// Clear.
	/// </summary>
	public void AddCharacterEffect(int Index, CharacterEffect[][] Effects)
	{
		if(!CharacterDics.ContainsKey(Index))
		{
			return;
		}
		CharacterDics[Index].Add(Effects);
	}
	
	/// <summary>
	/// Runs through the int overload of ForcePrecache, so a missing prefab throws and the calls
	/// after it do not run.
	/// </summary>
	public void PrecacheCommonEffect()
	{
		this.ForcePrecache(EffectPoolIndex.HitEffect_Normal, 5);
		this.ForcePrecache(EffectPoolIndex.HitEffect_Range, 1);
		this.ForcePrecache(EffectPoolIndex.HitEffect_Regeneration, 1);
		this.ForcePrecache(12, 1);
		this.ForcePrecache(13, 1);
		this.ForcePrecache(1023, 5);
	}
}
