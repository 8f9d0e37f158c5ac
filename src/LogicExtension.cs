/*
 * Declares the callback type Unit invokes after a hit, with attacker, victim, damage and hit
 * flags.
 */
using UnityEngine;
using NetMessage;

public delegate void TakeDamage_Delegate(Unit Attacker, Unit Victim, float fDamage, bool bCrit, bool bEvasion, bool bPiercing, Skill sk, float fOrigDamage);
