/*
 * Fills one row of three labels with a hero stat: its name, its base value and, when equipment
 * adds to it, the bonus in brackets. Both SetData overloads use a per-second display only for
 * attack speed and the two regen stats, and only when the caller asks for it; that display divides
 * the value by 120. The eight listed stats otherwise show as plain numbers, and every other stat
 * shows as a percentage. All text is built in the shared Utility.Game.sharedSB, which is emptied
 * before and after each use because GetDisplayStatName also writes into it.
 */
using System.Collections.Generic;
using Chart;
using UnityEngine;

/// <summary>
/// 수치 표시할 프리팹.
/// </summary>
public class UIHeroInfoStatLabel : MonoBehaviour
{
	/// <summary>
	/// Shows the stat name, localized from a per-second key when that display is chosen.
	/// </summary>
	public UILabel	LbKeyName;
	public UILabel	LbValue;
	/// <summary>
	/// Shows the bracketed equipment bonus, or is set to empty when there is no bonus.
	/// </summary>
	public UILabel	LbValueSum;

    // 초당 단위로 표시해줄때 key값 포멧.
    readonly string StatPerSecFormat = "{0}_PERSEC";

    public UIHeroInfoStatLabel( )
	{
	}

	/// <summary>
	/// Full hero view: the base stat is computed at level plus transcend level, then the mastery
	/// and death knight values are added. The equipment bonus is computed from that total and
	/// EquipsStats.
	/// </summary>
	public void SetData( UnitStat.EUnitStat StatType, HeroInfo hInfo, Dictionary<eITEMOPTION, float> EquipsStats, bool isDisplayPerSec = false )
	{
		// 공격 속도 / 체젠 / 마나 젠 스텟 '초당' 단위로 표시하도록 처리.
		bool MULTIPLE = true;

		ResCreature Hero = Singleton<ResourceManager>.instance.GetResCreature( hInfo.heroIndex );

		// 초당 수치로 표시해 달라고 요청이 들어왔고, 표시할 수 있는 스텟이 맞다면.
		bool isDisplayPerSecCheck = isCanDisplayPerSec( StatType ) && isDisplayPerSec == MULTIPLE;

		// 스텟 이름.
		LbKeyName.text = GetDisplayStatName( StatType, isDisplayPerSecCheck );
		// On the per-second path, GetDisplayStatName leaves its localization key in the shared
		// builder, so the builder must be cleared here or the key would appear before the value.
		Utility.Game.sharedSB.Length = 0 ;
		
		int UnitLevel = hInfo.level + hInfo.transcendLevel;
		// 수치.
		float fValue = UnitStat.GetUnitStatValue( StatType, Hero, UnitLevel, hInfo.grade, hInfo.upgrade ) + hInfo.GetStatMasteryValue(StatType);
		fValue += UnitStat.GetUnitDeathKnightStatValue( StatType, Hero, hInfo.DeathKnightLevel, UnitLevel, hInfo.grade );

        // 초당 단위 변경.
        if(StatType == UnitStat.EUnitStat.ATK_SPEED || 
            StatType == UnitStat.EUnitStat.HP_REGEN || 
            StatType == UnitStat.EUnitStat.MP_REGEN ||
            StatType == UnitStat.EUnitStat.DEF ||
            StatType == UnitStat.EUnitStat.HP ||
            StatType == UnitStat.EUnitStat.FIGHTBACK ||
            StatType == UnitStat.EUnitStat.ATK_RANGE ||
            StatType == UnitStat.EUnitStat.ATK
            )
		{
            // 초당 수치 표시.
			if( isDisplayPerSecCheck == true )
			{
                // Converts the value to per-second with two decimals: 150 gives 1.25, and 100
                // gives 0.8333, which rounds to 83 and shows as 0.83.
                float fAtkSpeed = fValue / 120.0f;
                int iUnitAtkSpeed = UnityEngine.Mathf.RoundToInt( fAtkSpeed * 100 );

                Utility.Game.sharedSB.AppendFormat( "{0}", iUnitAtkSpeed / 100.0f );

                LbValue.text = Utility.Game.sharedSB.ToString();
                Utility.Game.sharedSB.Length = 0;
            }
            else
            {
                // Numeric stats outside the per-second display show as whole numbers.
                LbValue.text = UnityEngine.Mathf.RoundToInt(fValue).ToString();
            }

        }
        else
        {
            // 그외는 %
            Utility.Game.sharedSB.AppendFormat( fValue.ToString( "0.0%" ) );
            // The 0.0% format multiplies by 100, so 0.125 shows as 12.5%.
            LbValue.text = Utility.Game.sharedSB.ToString( );
            Utility.Game.sharedSB.Length = 0 ;
        }

		// The bonus is derived from the summed fValue, so the mastery and death knight parts feed
		// into it.
		float fEquipsValue = UnitStat.GetEquipStatValue( StatType, fValue, EquipsStats );

		// Only a positive bonus is shown; zero or a negative bonus empties the label.
		if( fEquipsValue > 0.0f )
		{
			Utility.Game.sharedSB.Append('(');

            // 초당 단위 변경.
            if (StatType == UnitStat.EUnitStat.ATK_SPEED ||
                StatType == UnitStat.EUnitStat.HP_REGEN ||
                StatType == UnitStat.EUnitStat.MP_REGEN || 
                StatType == UnitStat.EUnitStat.DEF || 
                StatType == UnitStat.EUnitStat.HP ||
                StatType == UnitStat.EUnitStat.FIGHTBACK ||
                StatType == UnitStat.EUnitStat.ATK_RANGE ||
                StatType == UnitStat.EUnitStat.ATK
                )
			{
			    // 초당 단위로 표시함.
				int iEquipValue = UnityEngine.Mathf.RoundToInt( fEquipsValue * 10 );

				// The numeric bonus is rounded to one decimal and always gets a leading plus:
				// 12.34 becomes 123, then shows as +12.3.
				Utility.Game.sharedSB.Append('+');

				if( isDisplayPerSecCheck == true )
				{
                    // The per-second bonus starts from the rounded one-decimal value: 12.3 / 120 =
                    // 0.1025, which rounds to 10 hundredths and shows as 0.1.
                    float fAtkSpeed = ( iEquipValue / 10.0f) / 120.0f;
                    int iUnitAtkSpeed = UnityEngine.Mathf.RoundToInt( fAtkSpeed * 100 );

                    Utility.Game.sharedSB.AppendFormat( "{0}", iUnitAtkSpeed / 100.0f );
				}
				else
				{
					Utility.Game.sharedSB.Append( iEquipValue / 10.0f );
				}

			}
			else
			{
				Utility.Game.sharedSB.Append( fEquipsValue.ToString( "0.0%" ) );
			}

			Utility.Game.sharedSB.Append(')');
			LbValueSum.text = Utility.Game.sharedSB.ToString();
			Utility.Game.sharedSB.Length = 0 ;
		}
		else
		{
			LbValueSum.text = string.Empty;
		}
	}
	
	/// <summary>
	/// Preview for a bare hero index with no HeroInfo. Upgrade is passed as 0, no mastery, death
	/// knight or equipment values are added, and the bonus label is always emptied.
	/// </summary>
	public void SetData( UnitStat.EUnitStat StatType, int iHeroIndex, int iHeroLevel, int iHeroGrade, bool isDisplayPerSec = false )
	{
		// 공격 속도 / 체젠 / 마나 젠 스텟 '초당' 단위로 표시하도록 처리.
		bool MULTIPLE = true;

		ResCreature Hero = Singleton<ResourceManager>.instance.GetResCreature(iHeroIndex);

		// 초당 수치로 표시해 달라고 요청이 들어왔고, 표시할 수 있는 스텟이 맞다면.
		bool isDisplayPerSecCheck = isCanDisplayPerSec(StatType) && isDisplayPerSec == MULTIPLE;

		// 스텟 이름.
		LbKeyName.text = GetDisplayStatName(StatType, isDisplayPerSecCheck);
		Utility.Game.sharedSB.Length = 0;

		// 수치.
		float fValue = UnitStat.GetUnitStatValue(StatType, Hero, iHeroLevel, iHeroGrade, 0);

		// 초당 단위 변경.
        if(StatType == UnitStat.EUnitStat.ATK_SPEED || 
            StatType == UnitStat.EUnitStat.HP_REGEN || 
            StatType == UnitStat.EUnitStat.MP_REGEN ||
            StatType == UnitStat.EUnitStat.DEF ||
            StatType == UnitStat.EUnitStat.HP ||
            StatType == UnitStat.EUnitStat.FIGHTBACK ||
            StatType == UnitStat.EUnitStat.ATK_RANGE ||
            StatType == UnitStat.EUnitStat.ATK
            )
		{
            // 초당 수치 표시.
			if( isDisplayPerSecCheck == true )
			{
                float fAtkSpeed = fValue / 120.0f;
                int iUnitAtkSpeed = UnityEngine.Mathf.RoundToInt( fAtkSpeed * 100 );

                Utility.Game.sharedSB.AppendFormat( "{0}", iUnitAtkSpeed / 100.0f );

                LbValue.text = Utility.Game.sharedSB.ToString();
                Utility.Game.sharedSB.Length = 0;
            }
            else
            {
                LbValue.text = UnityEngine.Mathf.RoundToInt(fValue).ToString();
            }
        }
        else
        {
            // 그외는 %
            Utility.Game.sharedSB.AppendFormat( fValue.ToString( "0.0%" ) );
            LbValue.text = Utility.Game.sharedSB.ToString( );
            Utility.Game.sharedSB.Length = 0 ;
		}

		LbValueSum.text = string.Empty;
	}


	// 표시할 스텟 이름 얻기.
	string GetDisplayStatName( UnitStat.EUnitStat StatType, bool isDisplayPerSec )
	{
		// Only the three per-second stats get a localized _PERSEC key. Any other stat, or a false
		// flag, falls through to UnitStat's name.
		if( isDisplayPerSec == true )
		{
			switch( StatType )
			{
			case UnitStat.EUnitStat.ATK_SPEED :
			case UnitStat.EUnitStat.HP_REGEN :
			case UnitStat.EUnitStat.MP_REGEN :
				Utility.Game.sharedSB.Length = 0 ;
				Utility.Game.sharedSB.AppendFormat( StatPerSecFormat, StatType.ToString() ); // 초당 표시를 원한다면.

				return Localization.Get( Utility.Game.sharedSB.ToString() );
			}
		}

		// level.txt와 일치.
		return UnitStat.GetDisplayStatName( StatType );
	}

	// 스텟 정보 '초당' 단위가 표시 가능한지 판단.
	bool isCanDisplayPerSec( UnitStat.EUnitStat StatType )
	{
		// Must list the same stats as the switch in GetDisplayStatName, since only those stats
		// have a per-second name.
		if(	StatType == UnitStat.EUnitStat.ATK_SPEED ||
			StatType == UnitStat.EUnitStat.HP_REGEN ||
			StatType == UnitStat.EUnitStat.MP_REGEN )
		{
			return true;
		}

		return false;
	}
}
