using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Combat arithmetic contract. Damage is float while healing and max HP use double, so feeding a
/// heal amount into float damage math needs an explicit cast.
/// </summary>
public interface ICalculateGame
{
    // 무기 종류, 수류탄 종류에 따라 적의 방어도가 달라진다.
    // Victim: 피해자, Attacker: 공격자, sk: 공격자가 공격에 사용한 스킬의 종류
    // return 값은 공격이 가했지는 여부
    // 데미지 계산과 동시에 데미지를 입는 코드가 실행된다.
    bool Attack(Unit Attacker, Unit Victim, Skill sk, float fFrequency);

    // 데미지 계산기, TakeDamage는 계산 이벤트이다.
    // 주의 : Victim이 NULL이 되어서는 안된다.
    // iStep 0 : 피해자 계산 전, 1 capping 전, 2 capping 후, 3 최종 dmg 변동
    void TakeDamage(Unit Victim
        , Unit Attacker
        , ref float fDamage
        , ref bool bCrit
        , ref bool bEvasion
        , ref bool bPiercing
        , Skill sk
        , ref float fOrigDamage
        , int iStep
        , bool isDirectly);

    // 회복계산기, Heal은 계산 이벤트이다
    // 주의 : Victim이 NULL이 되어서는 안된다.    
    bool Heal(Unit Healer, Unit HealTarget, double dHealAmount, Skill sk, Unit BloodSuckTarget = null);
    /// <summary>
    /// The amount arrives by ref, so whatever HealMe leaves in dAmount is what the caller reads.
    /// Unlike in Heal, BloodSuckTarget has no default here.
    /// </summary>
    void HealMe(Unit Healer, Unit HealTarget, ref double dAmount, Skill sk, Unit BloodSuckTarget);

    //피해를 입히고 난 다음 처리해야 할 것들을 여기서 체크한다.
    // 냉정히 말해서 계산 부분은 아니지만 대부분 처리해야할 것들이 계산 때 필요한
    // 내용(스크립트 참조형)이 필요하다고 생각하여 여기서 처리하기로 결정했다.
    void PostTakeDamage(Unit Victim, Unit Attacker, float fDamage, bool bCrit, bool bEvasion, bool bPiercing, Skill sk, float fOrigDamage);

    // 잠시후 데미지
    void TakeDamage_Buffer(Unit Victim
        , Unit Attacker
        , ref float fDamage
        , bool bCrit
        , bool bEvasion
        , bool bPiercing
        , Skill sk
        , ref float fOrigDamage
        , bool isDirectly);

    // 기본 데미지 증폭 수치 : 로직 데이터(json)
    float GetDefaultDamageAmplification();

    // 초당 도트량. : 체력량(int)
    float GetDoT(Unit Attacker, Unit Victim, bool bApplyRace = false);

    // 공격력. - 초당 최종 데미지 : 체력량(int)
    float GetAttackPower(Unit Attacker);

    // 공속 : 주기
    float GetAttackSpeed(Unit Attacker);

    // 치명타 확률 % : 퍼센트(float 1)
    float GetCriticalStrikeRating(Unit ut);

    // 반격 확률 % : 퍼센트(float 1)
    float GetFightBack(Unit ut);

    IEnumerator WhySoSerious();
    void Reset();
    /// <summary>
    /// Both overloads take the stats by ref, so assignments inside reach the caller's own variable.
    /// </summary>
    void Reset(ref BufferStats bufferStats);
    void Reset(ref GlobalBuffStats gBufferStats);

    IEnumerator End(GameController gc);

    float GetEvasionRating(Unit ut);

    float GetSkillDamageEnhanceRating(Unit ut);
    /// <summary>
    /// Damage and heal enhancement are separate ratings, so one can change without the other.
    /// </summary>
    float GetSkillHealEnhanceRating(Unit ut);

    // 방어력(int)
    float GetDefense(Unit ut);

    // 체력(int)
    double GetMaxHP(Unit ut);

    // 치명타 : 퍼센트(float 1)
    float GetCriticalStrike(Unit ut);

    // (int)
    float GetMaxMana(Unit ut);

    // 초당 회복 수치(int 1)
    float GetManaRegen(Unit ut);

    // 로직 시작 초기 설정 값
    float GetDefaultManaRegenValue(Unit ut);

    // 초당 회복 수치(int 1)
    float GetHPRegen(Unit ut);

    void NetEnd(NetWork_Base net);
    bool IsInvincible(Unit ut);

    //버프
    void UpdateBuffer(Unit ut);

    // 유령 상태
    void SetGhost(Unit ut, bool b);
    bool GetGhost(Unit ut);

    void Init();
}
