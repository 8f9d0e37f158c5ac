/// <summary>
/// Holds lookup keys, not display text. Each value must match an entry in the translation tables
/// exactly, so renaming a field is safe, but editing a value breaks the lookup unless the table
/// entry is renamed too. Values are static readonly, not const, so they are read when the program
/// runs and are not copied into calling code when it is built.
/// </summary>
public class LocKeys
{
    /// <summary>
    /// The LOC_ prefix exists only on the field name. Here the key value happens to equal the name
    /// without the prefix, and elsewhere in this class the stored value drops the prefix.
    /// </summary>
    public static readonly string LOC_Yes = "Yes";
    public static readonly string LOC_No = "No";
    public static readonly string LOC_Confirm = "Confirm";
    public static readonly string LOC_Cancel = "Cancel";
    public static readonly string LOC_Notice = "Notice";
    public static readonly string LOC_Disable = "Disable";
    public static readonly string LOC_Level = "Level";
    /// <summary>
    /// This key differs from LOC_Level, so the two can be translated separately even though their
    /// names are close.
    /// </summary>
    public static readonly string LevelCount = "LevelCount";
    public static readonly string SoulStone = "SoulStone";
    public static readonly string Gold = "Gold";
    public static readonly string Manage = "Manage";

    public static readonly string Deny = "Deny";
    public static readonly string Accept = "Accept";
    public static readonly string Receive = "Receive";
    public static readonly string Read = "Read";
    /// <summary>
    /// 00W 00D 00H 00M 까지 남음
    /// </summary>
    public static readonly string RemainKeepTime = "RemainKeepTime";

    public static readonly string Connect = "Connect";
    public static readonly string Refresh = "Refresh";

    #region 지역화, 서버 데이터 표현용..

    /// <summary>
    /// {0:D2}님 → {0:D2} 님
    /// </summary>
    public static readonly string RankFormat = "RankFormat";
    /// <summary>
    /// {0}등급 → {0} 등급
    /// </summary>
    public static readonly string GradeFormat = "GradeFormat";
    /// <summary>
    /// {0}점 → {0} 점
    /// </summary>
    public static readonly string ScoreFormat = "ScoreFormat";
    /// <summary>
    /// {0:D2}월 → {0:D2} 월
    /// </summary>
    public static readonly string MonthFormat = "MonthFormat";
    /// <summary>
    /// {0:D2}일 → {0:D2} 일
    /// </summary>
    public static readonly string DayFormat = "DayFormat";
    /// <summary>
    /// {0:D2}시 → {0:D2} 시
    /// </summary>
    public static readonly string HourFormat = "HourFormat";
    /// <summary>
    /// {0:D2}분 → {0:D2}분
    /// </summary>
    public static readonly string MinuteFormat = "MinuteFormat";
    /// <summary>
    /// {0:D2}초 → {0:D2} 초
    /// </summary>
    public static readonly string SecondsFormat = "SecondsFormat";
    /// <summary>
    /// {0:D2}초 → {0:D2}초 남음
    /// </summary>
    public static readonly string SecondsFormat2 = "SecondsFormat2";

    #endregion

    // Combat
    public static readonly string Previous = "Previous";
    /// <summary>
    /// The key is used as written, so it must match the table exactly, including case.
    /// </summary>
    public static readonly string After = "After";
    public static readonly string AfterInit = "AfterInit";
    public static readonly string Init = "Init";
    public static readonly string RcvHeart = "RcvHeart";

    // Hero
    public static readonly string Hero = "Hero";

    // Input Default
    public static readonly string InputDef = "InputDef";

    // Item
    public static readonly string Item = "Item";
    public static readonly string Guild = "Guild";

    // Confirm
    public static readonly string Warning = "Warning";

    public static readonly string Discount = "Discount";
    public static readonly string Increase = "Increase";
    public static readonly string Clear = "Clear";
    public static readonly string AutoSkill = "AutoSkill";
    public static readonly string HasFormat = "HasFormat";

    #region 거대한 적 구조
    /// <summary>
    /// The Bigboss_ keys keep the casing shown here. Other entries in this class spell the same
    /// word BigBoss, and lookups are expected to match case, so the two spellings are not
    /// interchangeable.
    /// </summary>
    public static readonly string Bigboss_StateFinding = "Bigboss_StateFinding";
    public static readonly string Bigboss_StateOpening = "Bigboss_StateOpening";
    public static readonly string Bigboss_StoryText = "Bigboss_StoryText";

    /// <summary>
    /// ContinentIndex and ContinentName are two separate keys. A translation for one does not cover
    /// the other.
    /// </summary>
    public static readonly string ContinentIndex = "ContinentIndex";
    public static readonly string ContinentName = "ContinentName";
    public static readonly string StarName = "Star_";

    /// <summary>
    /// Also ends in an underscore, so it acts as a prefix that callers complete. Entries in the
    /// table have to follow this stem followed by whatever suffix the callers add.
    /// </summary>
    public static readonly string StarDungeonDesc = "StarDungeonDesc_";

    public static readonly string SpaceDungeon = "SpaceDungeon";
    public static readonly string RemainSpaceDungeon = "RemainSpaceDungeon";
    public static readonly string DayOfWeek = "DayOfWeek_";

    /// <summary>
    /// The key keeps the underscore between Stage and Lobby, which the field name shares.
    /// </summary>
    public static readonly string Stage_Lobby = "Stage_Lobby";

    public static readonly string Till = "Till";
    public static readonly string Overtaking = "Overtaking";
    public static readonly string Grade = "Grade";

    public static readonly string Friend = "Friend";

    public static readonly string Complete = "Complete";

    public static readonly string CoolTime = "CoolTime";

    public static readonly string RequireMana = "RequireMana";

    public static readonly string SlotExpandCount = "SlotExpandCount";

    public static readonly string TotalColon = "TotalColon";

    /// <summary>
    /// Only the key is defined here. How many days, and where that number comes from, is left to
    /// the caller.
    /// </summary>
    public static readonly string BlockReleaseDay = "BlockReleaseDay";
    #endregion

    #region 문의하기
    public static readonly string CustomerCenter = "CustomerCenter";
    #endregion

    #region 아레나 기획 개편
    /// <summary>
    /// {0} 리그 :
    /// </summary>
    public static readonly string ArenaLeagueGroup = "ArenaLeagueGroup";
    /// <summary>
    /// DefenseSuccessTime and DefenseFailTime are separate keys, so each outcome can be worded
    /// differently in each language.
    /// </summary>
    public static readonly string DefenseSuccessTime = "DefenseSuccessTime";
    public static readonly string DefenseFailTime = "DefenseFailTime";

    /// <summary>
    /// 밴 시킬 영웅을 선택하세요.
    /// </summary>
    public static readonly string SelectBanHeroPlease = "SelectBanHeroPlease";

    /// <summary>
    /// The two battle log keys are kept apart so a language can phrase kills and deaths
    /// differently.
    /// </summary>
    public static readonly string BattleLogKill = "BattleLogKill";
    public static readonly string BattleLogDied = "BattleLogDied";
    public static readonly string Enter = "Enter";
    public static readonly string NotEnter = "NotEnter";
    public static readonly string NumSlot = "NumSlot";

    public static readonly string ProductListRefresh = "ProductListRefresh";

    public static readonly string Visit = "Visit";
    public static readonly string VisitTitle = "VisitTitle";
    /// <summary>
    /// DenyOn and DenyOff are a pair. Both need to exist in the table for a toggle to show either
    /// state.
    /// </summary>
    public static readonly string DenyOn = "DenyOn";
    public static readonly string DenyOff = "DenyOff";


    public static readonly string ExpectResult = "ExpectResult";
    public static readonly string CombineGrade = "CombineGrade";
    public static readonly string HasSpell = "HasSpell";

    public static readonly string ExtractTarget = "ExtractTarget";
    public static readonly string GrantTarget = "GrantTarget";
    public static readonly string EquipSpellItem = "EquipSpellItem";
    public static readonly string CombineTarget = "CombineTarget";

    /// <summary>
    /// Cancel and confirm wording for extraction are separate keys from the grant pair below, even
    /// where the words match.
    /// </summary>
    public static readonly string ExtractCancel = "ExtractCancel";
    public static readonly string ExtractConfirm = "ExtractConfirm";

    public static readonly string GrantCancel = "GrantCancel";
    public static readonly string GrantConfirm = "GrantConfirm";

    public static readonly string SpellExtract = "SpellExtract";
    public static readonly string SpellCombine = "SpellCombine";
    public static readonly string SpellGrant = "SpellGrant";

    public static readonly string SpellDropMsg = "SpellDropMsg";
    public static readonly string SpellDropMsg2 = "SpellDropMsg2";
    public static readonly string SpellDropMsgLast = "SpellDropMsgLast";
    public static readonly string SpellDropFailEnter = "SpellDropFailEnter";
    public static readonly string SpellGradeTitle = "SpellGradeTitle";

    public static readonly string Victory = "Victory";
    public static readonly string Defeat = "Defeat";
    public static readonly string LeagueGradeUp = "LeagueGradeUp";
    public static readonly string LeagueGradeDown = "LeagueGradeDown";

    /// <summary>
    /// Each result buff has its own key so the label can differ per reward type.
    /// </summary>
    public static readonly string Buff_ResultExp = "Buff_ResultExp";
    public static readonly string Buff_ResultGold = "Buff_ResultGold";
    public static readonly string Buff_ResultTakeSpell = "Buff_ResultTakeSpell";
    public static readonly string Buff_ResultBigBoss = "Buff_ResultBigBoss";

    public static readonly string TreasureTitle = "TreasureTitle";
    public static readonly string StayFriends = "StayFriends";
    /// <summary>
    /// The stored value does not follow the field name; it uses an upper-case, UI_-prefixed key.
    /// Searching the table for TreasureDungeon will not find it.
    /// </summary>
    public static readonly string TreasureDungeon = "UI_TREASURE_HOUSE";

    #endregion

    // Laboratory
    public static readonly string LOC_ViewDetail = "ViewDetail";
    public static readonly string LOC_ViewSimple = "ViewSimple";
    /// <summary>
    /// Again the value drops the LOC_ prefix. Lookups use SlotOpen.
    /// </summary>
    public static readonly string LOC_SlotOpen = "SlotOpen";
    public static readonly string LOC_SlotClose = "SlotClose";
    public static readonly string LOC_DoEnchant = "DoEnchant";
    public static readonly string LOC_DoEvolution = "DoEvolution";
    public static readonly string LOC_DoRandomEvolution = "DoRandomEvolution";  // 기적의 조각 인챈트하기
    public static readonly string LOC_EnchantMaterial = "EnchantMaterial";
    public static readonly string LOC_EvolutionMaterial = "EvolutionMaterial";

    public static readonly string LOC_HeroEnchant = "HeroEnchant";
    public static readonly string LOC_HeroEvolution = "HeroEvolution";
    public static readonly string LOC_HeroAwake = "HeroAwake";
    public static readonly string HeroLock = "HeroLock";
    public static readonly string HeroShared = "HeroShared";
    /// <summary>
    /// Stored as HeroStatMastery, without the LOC_ prefix.
    /// </summary>
    public static readonly string LOC_HeroStatMastery = "HeroStatMastery";
    public static readonly string LOC_AwakeGrade = "AwakeGrade";
    public static readonly string Stone = "Stone";

    #region 길드 건축물 레벨업 - 길드 상점, 훈련소, 문장 똑같이 출력
    public static readonly string GradeLow = "GradeLow";
    public static readonly string GradeMedium = "GradeMedium";
    public static readonly string GradeHigh = "GradeHigh";
    #endregion

    #region 길드 직위
    /// <summary>
    /// Guild rank keys. Each rank needs its own entry or that rank's label will not resolve.
    /// </summary>
    public static readonly string Guild_Master = "Guild_Master";    // 길드 마스터
    public static readonly string Guild_Elder = "Guild_Elder";       // 길드 장로
    public static readonly string Guild_Member = "Guild_Member";   // 길드 멤버
    #endregion

    #region 길드
    public static readonly string GuildRaidRank = "GuildRaidRank";
    public static readonly string GuildHeartRank = "GuildHeartRank";      
    public static readonly string GuildRaidScore = "GuildRaidScore"; // 이번 주 경매장 기여
    public static readonly string StackGuildRaidScore = "StackGuildRaidScore"; // 길드 레이드 스코어 (누적)
    public static readonly string GuildTrophyScore = "GuildTrophyScore";     // 등급 점수
    public static readonly string GuildRaidRemainTime = "GuildRaidRemainTime"; // 남음
    public static readonly string GuildRaidEndTime = "GuildRaidEndTime"; // 종료
    public static readonly string GuildModify = "GuildModify";
    public static readonly string GuildCreate = "GuildCreate";
    public static readonly string GuildOut = "GuildOut";
    public static readonly string GuildKick = "GuildKick";
    public static readonly string GuildMail = "GuildMail";
    public static readonly string GuildJoinDesc2 = "GuildJoinDesc2";
    public static readonly string GuildTotalRank = "GuildTotalRank";
    public static readonly string GuildTotalScore = "GuildTotalScore";
    public static readonly string GuildRaidMyRank = "GuildRaidMyRank";   // 나의 순위

    /// <summary>
    /// This value contains a composite format item, so the field is not a key by itself. A caller
    /// must run it through string.Format to get the real key. With 3 the result is
    /// RaidRewardRank03, because D2 pads to at least two digits. The table therefore needs entries
    /// with two-digit suffixes, and numbers of 100 or more produce three digits.
    /// </summary>
    public static readonly string RaidRewardRank = "RaidRewardRank{0:D2}";   // {0:D2}등급
    /// <summary>
    /// Same format as the line above. Formatting 7 gives RaidRewardDesc07, so the rank and
    /// description for a grade share the same padded suffix.
    /// </summary>
    public static readonly string RaidRewardDesc = "RaidRewardDesc{0:D2}";
    public static readonly string RaidScoreInfo = "RaidScoreInfo";     // 등급 점수 획득 방법
    #endregion

    public static readonly string HeroAwakeCon_Grade = "HeroAwakeCon_Grade";


    #region 스킬 UI
    /// <summary>
    /// The stored key is SkillReset, without the LOC_ prefix the field name carries.
    /// </summary>
    public static readonly string LOC_SkillReset = "SkillReset";    // 스킬 초기화
    /// <summary>
    /// Skill type keys drop the LOC_ prefix as well, so the stored values are SkillTypeUltimate and
    /// so on.
    /// </summary>
    public static readonly string LOC_SkillTypeUltimate = "SkillTypeUltimate";  // UltimateSkill
    public static readonly string LOC_SkillTypeHero = "SkillTypeHero";  // HeroSkill
    public static readonly string LOC_SkillTypeRace = "SkillTypeRace";  // RaceSkill
    public static readonly string LOC_SkillTypeLeader = "SkillTypeLeader";  // LeaderSkill
    public static readonly string LOC_SkillTypeNormal = "SkillTypeNormal";  // NormalSkill
    public static readonly string LOC_SkillPoint = "SkillPoint";    // 스킬포인트
    public static readonly string SkillMaster = "SkillMaster";  // * 숙련도 1당 계산
    #endregion

    public static readonly string EquipSet = "EquipSet";
    public static readonly string EquipCount = "EquipCount";

    /// <summary>
    /// Inc and Dec keys are separate so increases and decreases can be worded apart.
    /// </summary>
    public static readonly string EquipIncMain = "EquipIncMain";
    public static readonly string EquipDecMain = "EquipDecMain";
    public static readonly string EquipHighIncMain = "EquipHighIncMain";

    public static readonly string EquipIncBonus = "EquipIncBonus";

    /// <summary>
    ///  보유:35/35
    /// </summary>
    public static readonly string SummonHasCount = "SummonHasCount";

    /// <summary>
    ///  0/10
    /// </summary>
    public static readonly string SummonCount = "SummonCount";

    /// <summary>
    /// 보유 :
    /// </summary>
    public static readonly string SpellBookCount = "SpellBookCount";

    /// <summary>
    /// 소환 현재 포인트 :
    /// </summary>
    public static readonly string SummonSpecialCount = "SummonSpecialCount";

    // * 워프3 티켓 소모 - 추가 줄 내려옴
    /// <summary>
    /// 등장 가능한 영웅:
    /// </summary>
    public static readonly string HeroSummonDesc = "HeroSummonDesc";

    /// <summary>
    /// Separate from SoulStone, so the owned-amount label can be translated on its own.
    /// </summary>
    public static readonly string SoulStoneMy = "SoulStoneMy";

    // * 등장 가능 영웅  / 상시 등장 영웅:
    public static readonly string SummonHeros = "SummonHeros";

    /// <summary>
    /// 이번 달
    /// </summary>
    public static readonly string ShowCurMonth = "ShowCurMonth";
    /// <summary>
    /// 다음 달
    /// </summary>
    public static readonly string ShowNextMonth = "ShowNextMonth";

    // Dimond
    public static readonly string[] LOC_Pentagon = 
    {
        "Pentagon_Atk", "Pentagon_Hp", "Pentagon_Range", "Pentagon_AtkSpd", "Pentagon_Def"
    };
    /// <summary>
    /// The normal level label is kept apart from the transcend level label on the next line.
    /// </summary>
    public static readonly string NormalLevel = "NormalLevel";
    public static readonly string TranscendLevel = "TranscendLevel";  // 초월레벨

    #region HeroMsg
    /// <summary>
    /// The stored key is Msg_SkillInit, without the LOC_ prefix.
    /// </summary>
    public static readonly string LOC_Msg_SkillInit = "Msg_SkillInit";  // 정말 초기화하시겠습니까?
    public static readonly string LOC_Msg_SkillInitTicket = "Msg_SkillInitTicket";  // 티켓이 1개 소모됩니다. 정말 초기화하시겠습니까?
    public static readonly string LOC_Msg_SkillLowTicket = "Msg_SkillLowTicket";    // 스킬 초기화를 할 수 있는 연초 부적이 없습니다!
    public static readonly string LOC_Msg_SkillInitComp = "Msg_SkillInitComp";  // 스킬 초기화를 완료하였습니다!
    public static readonly string Msg_HeroNotSkillInit = "Msg_HeroNotSkillInit";    // 선택한 영웅이 진혼곡 영웅일시 스킬을 초기화 할 수 없음을 알려주다.
    public static readonly string Msg_FastEnchant = "Msg_FastEnchant";
    public static readonly string Msg_SellItems = "Msg_SellItems";
    public static readonly string Msg_SellItem = "Msg_SellItem";
    public static readonly string Msg_SellItemsAsk = "Msg_SellItemsAsk";
    public static readonly string Msg_SellItemAsk = "Msg_SellItemAsk";
    public static readonly string Msg_ExitGame = "Msg_ExitGame";
    /// <summary>
    /// 전직 이전에 전직 스킬을 지워주세요
    /// </summary>
    public static readonly string Msg_SummonSpell = "Msg_SummonSpell";
    /// <summary>
    /// {0}{1} 소모{2}
    /// </summary>
    public static readonly string Msg_SummonCost = "Msg_SummonCost";
    /// <summary>
    /// A separate key from Msg_SummonCost, so the longer cost message has its own text and
    /// placeholders.
    /// </summary>
    public static readonly string Msg_SummonMoreCost = "Msg_SummonMoreCost";
    public static readonly string Msg_LowGold = "Msg_LowGold";
    public static readonly string Msg_LowCrystal = "Msg_LowCrystal";
    public static readonly string Msg_LowHeart = "Msg_LowHeart";
    public static readonly string Msg_LowSoulStone = "Msg_LowSoulStone";
    public static readonly string Msg_LowSummonBook = "Msg_LowSummonBook";
    public static readonly string Msg_EmptyPartySlot = "Msg_EmptyPartySlot";
    public static readonly string Msg_LowPartySlot = "Msg_LowPartySlot";
    public static readonly string Msg_LowGuildRaidSupporter = "Msg_LowGuildRaidSupporter";
    /// <summary>
    /// This is only a message key. Whether a battle is actually forced is decided elsewhere.
    /// </summary>
    public static readonly string Msg_ForceBattle = "Msg_ForceBattle";

    public static readonly string Msg_LowKey = "Msg_LowKey";
    public static readonly string Msg_BuyKey = "Msg_BuyKey";

    public static readonly string Msg_LowArenaPoint = "Msg_LowArenaPoint";
    public static readonly string Msg_LowRaidPoint = "Msg_LowRaidPoint";

    /// <summary>
    /// The key is spelled Poinit, and the table entry must use that exact spelling to match.
    /// </summary>
    public static readonly string Msg_LowCheckPoinit = "Msg_LowCheckPoinit";

    public static readonly string Msg_Take_HeroFull = "Msg_Take_HeroFull";
    public static readonly string Msg_Take_EquipFull = "Msg_Take_EquipFull";

    public static readonly string Msg_DeletePost = "Msg_DeletePost";
    public static readonly string Msg_DeleteComment = "Msg_DeleteComment";

    public static readonly string Msg_GuildLowGold = "Msg_GuildLowGold";
    public static readonly string Msg_GuildFailInfo = "Msg_GuildFailInfo";
    public static readonly string Msg_GuildFailInfo2 = "Msg_GuildFailInfo2";
    public static readonly string Msg_GuildLowLevel = "Msg_GuildLowLevel";
    public static readonly string Msg_GuildLowHeart = "Msg_GuildLowHeart";
    public static readonly string Msg_GuildRewardLowHeart = "Msg_GuildRewardLowHeart";
    public static readonly string Msg_GuildOut = "Msg_GuildOut";
    public static readonly string Msg_GuildKick = "Msg_GuildKick";
    public static readonly string Msg_GuildCantKick = "Msg_GuildCantKick";
    public static readonly string Msg_ExistGuild = "Msg_ExistGuild";
    public static readonly string Msg_GuildJoin = "Msg_GuildJoin";
    public static readonly string Msg_AutoJoin = "Msg_AutoJoin";
    public static readonly string Msg_GuildJoinOK = "Msg_GuildJoinOK";
    public static readonly string Msg_GuildJoinConfirm = "Msg_GuildJoinConfirm";
    public static readonly string Msg_GuildMemberGrade = "Msg_GuildMemberGrade";   // 인원 정원
    public static readonly string Msg_GuildMemberGrade2 = "Msg_GuildMemberGrade2"; // 이하 정원
    public static readonly string Msg_LowGuildGrade = "Msg_LowGuildGrade";		//길드 레벨이 낮음


    public static readonly string Msg_HeroLock = "Msg_HeroLock";
    public static readonly string Msg_HeroUnlock = "Msg_HeroUnlock";
    public static readonly string Msg_HeroLockOk = "Msg_HeroLockOk";
    public static readonly string Msg_HeroUnlockOk = "Msg_HeroUnlockOk";
    public static readonly string Msg_HeroShared = "Msg_HeroShared";
    public static readonly string Msg_HeroSharedOk = "Msg_HeroSharedOk";
    public static readonly string Msg_HeroSharedNot = "Msg_HeroSharedNot";
    public static readonly string Msg_HeroWikiNot = "Msg_HeroWikiNot";

    public static readonly string Msg_EquipExistSlot = "Msg_EquipExistSlot";
    public static readonly string Msg_EquipExistHoldSlot = "Msg_EquipExistHoldSlot";
    public static readonly string Msg_EquipSlot = "Msg_EquipSlot";
    public static readonly string Msg_UnEquipSlot = "Msg_UnEquipSlot";
    public static readonly string Msg_AppliedSetOption = "Msg_AppliedSetOption";
    public static readonly string Msg_ReleaseSetOption = "Msg_ReleaseSetOption";

    public static readonly string Msg_LowSkillPoint = "Msg_LowSkillPoint";

    public static readonly string Msg_CantEnterContinent = "Msg_CantEnterContinent"; // 대륙 잠김
    public static readonly string Msg_CantSelectDifficulty = "Msg_CantSelectDifficulty"; // 대륙 잠김
    public static readonly string Msg_CantEnterAccountLevel = "Msg_CantEnterAccountLevel"; // 계정 레벨 미달
    public static readonly string Msg_CantEnterHasGuild = "Msg_CantEnterHasGuild";       // 길드 가입이 필요
    public static readonly string Msg_NewOpenContinent = "Msg_NewOpenContinent"; // 새 대륙 개방
    public static readonly string Msg_NewOpenDifficulty = "Msg_NewOpenDifficulty"; // 새 난이도 개방

    public static readonly string Msg_SuccessItemPurchase = "Msg_SuccessItemPurchase"; // 상점 구매성공시 

    public static readonly string Msg_EvolutionDesc = "Msg_EvolutionDesc";
    public static readonly string Msg_HeroEnchantAsk = "Msg_HeroEnchantAsk";
    public static readonly string Msg_RandomEvoAsk = "Msg_RandomEvoAsk";
    
    public static readonly string Msg_HeroEnchantAsk2 = "Msg_HeroEnchantAsk2";
    public static readonly string Msg_HeroEnchantAsk3 = "Msg_HeroEnchantAsk3";
    public static readonly string Msg_HeroEvolutionAsk = "Msg_HeroEvolutionAsk";
    public static readonly string Msg_HeroEvolutionAsk2 = "Msg_HeroEvolutionAsk2";
    public static readonly string Msg_HeroMaxLevel = "Msg_HeroMaxLevel";
    public static readonly string Msg_HeroMaxExp = "Msg_HeroMaxExp";
    public static readonly string Msg_HeroNotEvolLevel = "Msg_HeroNotEvolLevel";
    public static readonly string Msg_HeroNotEvolGrade = "Msg_HeroNotEvolGrade";
    public static readonly string Msg_HeroNotEvol = "Msg_HeroNotEvol";
    public static readonly string Msg_HeroNotEnchant = "Msg_HeroNotEnchant";
    public static readonly string Msg_HeroNotUnlock = "Msg_HeroNotUnlock";
    public static readonly string Msg_InvenHeroMax = "Msg_InvenHeroMax";
    public static readonly string Msg_InvenItemMax = "Msg_InvenItemMax";

    public static readonly string Msg_DisabledSkill = "Msg_DisabledSkill";  //mtype

    public static readonly string Msg_HeroNotConsume = "Msg_HeroNotConsume";  // 재료로 이용되는 영웅은 존재 하지않습니다.
    
    /// <summary>
    /// 획득 현황 : (0/20)
    /// </summary>
    public static readonly string Msg_NameGetCount = "Msg_NameGetCount";

    public static readonly string Msg_GetSoulStoneDesc = "Msg_GetSoulStoneDesc";
    /// <summary>
    /// The mail deletion itself is not done by this key. This is only the text of the warning.
    /// </summary>
    public static readonly string Msg_MailKeepTimeExpire = "Msg_MailKeepTimeExpire"; // 우편함 보관 제한이 초과되어 우편함에서 삭제될 것입니다.
    public static readonly string Msg_HeartOverMax = "Msg_HeartOverMax"; // 게임 협력 금화, 크리스탈, 경험치 등 이용에 필요한 리소스 상한값에 도달하여 TP획득하지 못했습니다
    public static readonly string Msg_HeartOverDay = "Msg_HeartOverDay"; // 금일 게임협력 받을 수 있는 경험치가 상한값에 도달하여 TP 획득하지 못했습니다.

    // 거대한 적 구조 출몰(멘트 보류)
    public static readonly string Msg_ResultBigBossAppear  = "Msg_ResultBigBossAppear";    // 전투 결과에서 거대한 적 출몰 정보를 알려줘버린다..
    public static readonly string Msg_BigbossFindTooltip   = "Msg_BigbossFindTooltip";     // 거대한 적 발견 단계 툴팁
    public static readonly string Msg_BigbossIFindTooltip1 = "Msg_BigbossIFindTooltip1";   // 거대한 적 회수 기능 꺼져있는 경우, 툴팁
    public static readonly string Msg_BigbossIFindTooltip2 = "Msg_BigbossIFindTooltip2";   // 거대한 적 회수 단계 툴팁
    public static readonly string Msg_BigbossOpenTooltip   = "Msg_BigbossOpenTooltip";     // 거대한 적 출몰 단계 툴팁
    public static readonly string Msg_BigbossFindState     = "Msg_BigbossFindState";       // 좌측 상단 상태창 (발견)
    public static readonly string Msg_BigbossOpenState     = "Msg_BigbossOpenState";       // 좌측 상단 상태창 (출현)
    /// <summary>
    /// The padding spaces before the equals sign in this block only line up the columns. The key
    /// values carry no extra spaces.
    /// </summary>
    public static readonly string Msg_CantEnterCloseBigboss= "Msg_CantEnterCloseBigboss";  // "출몰한 거대한 적이 있어 진행할 수 없습니다"						
    public static readonly string Msg_AlreadyHaveBigBoss   = "Msg_AlreadyHaveBigBoss";     // "이미 회수한 거대한 적이 있어 가져오기 쿨타임까지 나머지 시간 표시"
    public static readonly string Msg_BigBossRecallSuccess = "Msg_BigBossRecallSuccess";   // "성공 시 "~~~유적으로 소환됩니다"						

    // 길드 게시판 건의 상자 오픈
    public static readonly string Msg_ReqGuildBoxOpen         = "Msg_ReqGuildBoxOpen";         // 오픈 건의가 있었다.
    /// <summary>
    /// This key is for the case where the arena defense party is not full. The check is made by its
    /// caller, not here.
    /// </summary>
    public static readonly string Msg_AddArenaDefPartyNotFull = "Msg_AddArenaDefPartyNotFull"; // 아레나 수비덱 부족 때 안내메시지

    // 수비덱 저장 성공 메시지
    public static readonly string Msg_DefensePartySaveSuccess = "Msg_DefensePartySaveSuccess";
    /// <summary>
    /// 보유 중인 마물이 없어 모든 보유 마물을 수비덱에 넣었습니다
    /// </summary>
    public static readonly string Msg_ArenaNormalAllClear = "Msg_ArenaNormalAllClear";

    /// <summary>
    /// 거대한 적 패키지 구입시 조각 금액 부족할 시
    /// </summary>
    public static readonly string Msg_LowBattleStone = "Msg_LowBattleStone";        // 배틀스톤이 부족하여 '배틀스톤 상점'에서 구매가 불가능 합니다.

    // 마석
    public static readonly string Msg_SpellDoExtract = "Msg_SpellDoExtract"; //"정말 추출 시키겠습니까?"
    /// <summary>
    /// Extract and refine confirmations are separate keys so each action can be phrased
    /// differently.
    /// </summary>
    public static readonly string Msg_SpellDoCombine = "Msg_SpellDoCombine"; //"정말 정제 시키겠습니까?"

    public static readonly string Msg_NewArenaInstructorSpawn = "Msg_NewArenaInstructorSpawn";	//"조교 영웅이 투입 되었습니다!"

    /// <summary>
    /// 보물의 방 유료 상점 초기화
    /// </summary>
    public static readonly string Msg_RefreshPaidTreasureShop = "Msg_RefreshPaidTreasureShop";

    /// <summary>
    /// 스킬 초기화 메시지
    /// </summary>
    public static readonly string Msg_KabbalahSkillResetAll = "Msg_KabbalahSkillResetAll";

    /// <summary>
    /// 스킬 초기화 완료 메시지
    /// </summary>
    public static readonly string Msg_KabbalahSKillResetComplete = "Msg_KabbalahSKillResetComplete";
    
    /// <summary>
    /// 부여한 스킬이 없으면 스킬초기화 실패
    /// </summary>
    public static readonly string Msg_DontHaveKabbalahSkill = "Msg_DontHaveKabbalahSkill";
    
    // 이의명령창 보면서..
    public static readonly string Msg_ChangeNicknameInput = "Msg_ChangeNicknameInput";
    /// <summary>
    /// A separate key from the nickname prompt, so guild name input can have its own text.
    /// </summary>
    public static readonly string Msg_ChangeGuildnameInput = "Msg_ChangeGuildnameInput";

    /// <summary>
    /// "오자가 있습니다..."
    /// </summary>
    public static readonly string Msg_WrongInput = "Msg_WrongInput";

    /// <summary>
    /// 길드 마스터는 탈퇴 할 수 없습니다. 길드원 가입 인정을 통해 마스터를 위임해주세요.
    /// </summary>
    public static readonly string Msg_ErrorMasterOut = "Msg_ErrorMasterOut";
    /// <summary>
    /// 아이템 순서가 일치 하지 않습니다
    /// </summary>
    public static readonly string Msg_ErrorItemEnchant = "Msg_ErrorItemEnchant";
    /// <summary>
    /// 잘못된 요청입니다
    /// </summary>
    public static readonly string Msg_ErrorGuildBoard = "Msg_ErrorGuildBoard";
    
    /// <summary>
    /// Only the message key. Any chat rate limit is enforced elsewhere.
    /// </summary>
    public static readonly string Msg_ErrorManyChat = "Msg_ErrorManyChat";

    // 영웅 가방 확장
    public static readonly string Msg_MaxHeroInventory      = "Msg_MaxHeroInventory";		// "영웅 가방 최대치를 초과하였습니다."
    /// <summary>
    /// The max-reached message and the expand prompt are separate. The caller decides which one
    /// applies.
    /// </summary>
    public static readonly string Msg_DoExpandHeroInventory = "Msg_DoExpandHeroInventory";	// "영웅 가방을 확장 하시겠습니까?"

    public static readonly string Msg_NeedDetailPleaseCS = "Msg_NeedDetailPleaseCS"; // 자세한 사항은 고객센터에 문의 주시기 바랍니다.

    public static readonly string Msg_HeroEvolutionFirstMsg = "Msg_HeroEvolutionFirstMsg";		// “^000000$1 :: 영웅명^00$2 51 이 진화하였습니다&nbsp;

    public static readonly string Msg_HeroGetNewSkill = "Msg_HeroGetNewSkill";  //"새로운 스킬이 추가되었습니다."

    public static readonly string Msg_HeroTranLevelUp = "Msg_HeroTranLevelUp";  //영웅명이  명 초월레벨 이 상승하였습니다

    #region 조우전 길드 우편 발송 관련 
    /// <summary>
    /// 객관식 정답 틀렸을 때
    /// </summary>
    public static readonly string Msg_SendGuildMail = "Msg_SendGuildMail";
    /// <summary>
    /// 조우전 발생 몬스터 스테이지 클리어 했던 2차.. 
    /// </summary>
    public static readonly string Msg_CantMinAccountLevel = "Msg_CantMinAccountLevel";

    /// <summary>
    ///던전에 변동이 생기는 구조에서, 진입제한을 가하는 경우 표시 될 워닝 문구입니다
    /// </summary>
    public static readonly string Msg_LeaderWarning = "Msg_LeaderWarning";
    #endregion

    // 빈슬롯 없이 장착할 수 없습니다
    /// <summary>
    /// 장착아이템 리스트에서 선택하기위해 표시할 문구로 보이는데 원하는이미지 모달만 보이게수?^2?
    /// </summary>
    public static readonly string Msg_Take_NoFull = "Msg_Take_NoFull";  

    /// <summary>
    /// 소멸되는 영웅이 장착한 아이템 보유 제약
    /// </summary>
    public static readonly string Msg_NoConsumeHero_ItemHold = "Msg_NoConsumeHero_ItemHold";

    /// <summary>
    /// 스탯 마스터리를 위해 필요한 조건을 만족하지 못한 경우
    /// </summary>
    public static readonly string Msg_RequiredStatMasteryCondition = "Msg_RequiredStatMasteryCondition";

    /// <summary>
    /// 스탯 마스터리에 필요한 아르카넘 보유량 보다 모자른 경우
    /// </summary>
    public static readonly string Msg_RequireArcanum = "Msg_RequireArcanum";

    /// <summary>
    /// 스탯 마스터리 최대치 일 경우
    /// </summary>
    public static readonly string Msg_MaxStatMastery = "Msg_MaxStatMastery";
    #endregion

    #region 기존 영웅 강화 팝업 텍스트
    /// <summary>
    /// Four numbered popup keys in order. The lower-case hero in the key must match the table
    /// exactly.
    /// </summary>
    public static readonly string Popup_heroenchant1 = "Popup_heroenchant1";  // 영웅강화 제약조건
    public static readonly string Popup_heroenchant2 = "Popup_heroenchant2";
    public static readonly string Popup_heroenchant3 = "Popup_heroenchant3";
    public static readonly string Popup_heroenchant4 = "Popup_heroenchant4";
    #endregion

    // 전체 = 총{0}명 (길드원 수)
    public static readonly string LocTotal = "LocTotal";

    /// <summary>
    /// The stored key is Tip_SkillUsable, without the LOC_ prefix.
    /// </summary>
    public static readonly string LOC_Tip_SkillUsable = "Tip_SkillUsable";  // 스킬포인트가 부족합니다.

    #region 마석

    //“해당 마석을 정제 하시겠습니까?
    public static readonly string Tip_SpellQuetion = "Tip_SpellQuetion";

    //“정제가 불가 합니다.!
    public static readonly string Tip_SpellCombineTip = "Tip_SpellCombineTip";
    #endregion

    #region 투기장 리그 그룹 앞글자 쓸 때
    /// <summary>
    /// The region title says these difficulty words are also used as prefixes for arena league
    /// groups, so changing the wording changes both uses.
    /// </summary>
    public static readonly string Difficulty_Normal = "Difficulty_Normal";  // 일반
    public static readonly string Difficulty_Hard = "Difficulty_Hard";      // 어려움
    public static readonly string Difficulty_VeryHard = "Difficulty_VeryHard";  // 매우 어려움
    public static readonly string Difficulty_Hell = "Difficulty_Hell";      // 악몽
    public static readonly string Difficulty_Master = "Difficulty_Master";  // 숙련자
    #endregion

    /// <summary>
    /// The popup title and messages follow as keys 01 to 03. The two-digit suffix is part of each
    /// key.
    /// </summary>
    public static readonly string GuildReward = "GuildReward";  // 길드 보상

    // 길드 보상 수령 팝업 타이틀
    public static readonly string GuildRewardMsg01 = "GuildRewardMsg01";
    // 길드 미션 완성했을 때(전체 루트상자를 오픈해주세요)
    public static readonly string GuildRewardMsg02 = "GuildRewardMsg02";
    // 본부가 파괴됐을 때(경매장에 마물이 출몰하여 본부가 파괴되었습니다)
    public static readonly string GuildRewardMsg03 = "GuildRewardMsg03";

    #region 거대한 적 소환
    public static readonly string BigBossSummon      = "BigBossSummon";			// 소환
    public static readonly string BigBossSummonMsg01 = "BigBossSummonMsg01";	// 거대한 적을 소환하시겠습니까? - 사용 개수: 1
    public static readonly string BigBossSummonMsg02 = "BigBossSummonMsg02";	// 뽑은 카드 자동 해제
    #endregion

    #region 상점 상품
    /// <summary>
    /// A format string with two placeholders, not a ready key. A caller fills it to build the key,
    /// for example Shop_SubCategory_3_5 from 3 and 5. No padding is applied, so 3 and 03 give
    /// different keys.
    /// </summary>
    public static readonly string Shop_SubCategoryName = "Shop_SubCategory_{0}_{1}";    // 000:SubCategory_{MainCategoryKey}_{ProductType}

    public static readonly string Shop_BuyCondition            = "Shop_BuyCondition";			// {0}일 {1:D2}시 {2:D2}분 동안 
    public static readonly string Shop_BuyCondition_Day        = "Shop_BuyCondition_Day";		// {0}일 동안 
    public static readonly string Shop_BuyConditionCooltime    = "Shop_BuyConditionCooltime";	// 쿨타임 
    public static readonly string Shop_BuyConditionCooltime_Day= "Shop_BuyConditionCooltime_Day";// {0}일 쿨타임 
    public static readonly string Shop_BuyFreeCooltime         = "Shop_BuyFreeCooltime";		// 쿨타임 {0}일 {1:D2}시 {2:D2}분 동안 
    public static readonly string Shop_BuyFreeCooltime_Day     = "Shop_BuyFreeCooltime_Day";	// 쿨타임 {0}일 동안 		
    public static readonly string Shop_FreePrice               = "Shop_FreePrice";				// 무료
    public static readonly string Shop_CantBuyMaxCount         = "Shop_CantBuyMaxCount";		// 보유한도오버

    public static readonly string Shop_PromotionCrystals = "Shop_PromotionCrystals";            // + 프로모션 보상 포함 {0} 
    public static readonly string Shop_PromotionNotice   = "Shop_PromotionNotice";              // 프로모션으로 받아 보실 수 없는 상품입니다
    #endregion

    #region 친구
    public static readonly string FriendDeletePopup = "FriendDeletePopup";  //친구 삭제 하시겠습니까?
    public static readonly string FriendDeleteError = "FriendDeleteError";	//친구 삭제에 실패하였습니다
    public static readonly string FriendRequestPopup = "FriendRequestPopup";  //친구 요청하시겠습니까?
    #endregion

    #region System
    /// <summary>
    /// CLIENT_Error and Error are different keys, so the client error label and the generic one can
    /// differ.
    /// </summary>
    public static readonly string CLIENT_Error = "CLIENT_Error";
    public static readonly string Error = "Error";
    public static readonly string Restart = "Restart";
    public static readonly string Retry = "Retry";
    /// <summary>
    /// The stored key is ButtonExit, not Exit. Table entries must use ButtonExit.
    /// </summary>
    public static readonly string Exit = "ButtonExit";
    #endregion

    #region Error Code
    /// <summary>
    /// Network error keys keep the NET_ prefix and upper-case casing in the stored value.
    /// </summary>
    public static readonly string NET_Error = "NET_Error";
    public static readonly string NET_FAIL_MSG = "NET_FAIL_MSG";
    public static readonly string NET_FAIL_RETRY = "NET_FAIL_RETRY";
    public static readonly string NET_FAIL_GAMEEXIT = "NET_FAIL_GAMEEXIT";
    #endregion

    #region Hud Text
    /// <summary>
    /// Floating combat labels. Each status has its own key, and the _Damage forms below are
    /// separate keys again.
    /// </summary>
    public static readonly string HudText_Miss = "HudText_Miss";
    public static readonly string HudText_Heal = "HudText_Heal";
    public static readonly string HudText_Damage = "HudText_Damage";
    public static readonly string HudText_Resist = "HudText_Resist";
    public static readonly string HudText_Deeping = "HudText_Deeping";
    public static readonly string HudText_Freeze = "HudText_Freeze";
    public static readonly string HudText_Paralysis = "HudText_Paralysis";
    public static readonly string HudText_Petrification = "HudText_Petrification";
    public static readonly string HudText_Stun = "HudText_Stun";
    public static readonly string HudText_Distract = "HudText_Distract";
    public static readonly string HudText_Airborne = "HudText_Airborne";
    public static readonly string HudText_Oppression = "HudText_Oppression";

    /// <summary>
    /// Damage variants of the status labels. Translations need entries for both the plain and the
    /// _Damage form.
    /// </summary>
    public static readonly string HudText_Freeze_Damage = "HudText_Freeze_Damage";
    public static readonly string HudText_Paralysis_Damage = "HudText_Paralysis_Damage";
    public static readonly string HudText_Petrification_Damage = "HudText_Petrification_Damage";
    public static readonly string HudText_Stun_Damage = "HudText_Stun_Damage";
    public static readonly string HudText_Distract_Damage = "HudText_Distract_Damage";
    public static readonly string HudText_Airborne_Damage = "HudText_Airborne_Damage";
    public static readonly string HudText_Oppression_Damage = "HudText_Oppression_Damage";

    #endregion

    #region 도감 보상
    /// <summary>
    /// The error message is a separate key from the reward title.
    /// </summary>
    public static readonly string PictorialBook_RewardTitle = "PictorialBook_RewardTitle";  //"도감 이벤트 보상"

    public static readonly string PictorialBook_RewardErrorMessage = "PictorialBook_RewardErrorMessage";
    #endregion

    #region chat text
    public static readonly string Title_WillDownloadFiles   = "Title_WillDownloadFiles";		// 게임을 시작하려면 총 {0} MB의 리소스 다운로드와 데이터 압축 해제가 필요합니다. 진행 하시겠습니까?
    public static readonly string Chat_Notice				= "Chat_Notice";
    public static readonly string Chat_Guild				= "Chat_Guild";
    public static readonly string Chat_Whisper				= "Chat_Whisper";			// [보낸사람 >> 받는사람 ]	: 내용..
    public static readonly string Chat_WhisperTarget		= "Chat_WhisperTarget";		// [{0} >> {1}]		: {2}
    public static readonly string Chat_WhisperFailed		= "Chat_WhisperFailed";
    public static readonly string Chat_My					= "Chat_My";				// [{보내는 사람}]		: 내용..

    public static readonly string Chat_Channel = "Chat_Channel";

    #region UI 채팅 알림 메시지
    /// <summary>
    /// The ending T separates this key from Chat_GuildRaidStart below. They are distinct entries.
    /// </summary>
    public static readonly string Chat_GuildRaidStartT = "Chat_GuildRaidStartT"; // 오늘 해금 경매장:금화(나중에 authoring), 3x 레이드 점수(나중에 authoring)
    public static readonly string Chat_GuildRaidEndT = "Chat_GuildRaidEndT"; // [/guildraid] 경매장 투어가 종료되었습니다

    public static readonly string Chat_GuildRaidStart = "Chat_GuildRaidStart";		// 경매장이 세계에 알려져 사람들이 방문하기 시작했습니다
    public static readonly string Chat_GuildRaidEnd = "Chat_GuildRaidEnd";			// 경매장에 마물이 출몰하여 본부가 파괴되었습니다.
    public static readonly string Chat_GuildRaidKill = "Chat_GuildRaidKill";		// 혼자의 힘으로 마물을 처치한 영웅명이(가) 경매장 미션 achievement_title 달성했습니다.!

    public static readonly string Chat_BigBossFind = "Chat_BigBossFind"; // 거대한 적 구조가 발견되었습니다: 장소, 나머지 시간.
    public static readonly string Chat_BigBossStart = "Chat_BigBossStart"; // 거대한 적 출몰이 예보되었습니다

    public static readonly string Chat_Summon = "Chat_Summon";		// "^FFD700$(영웅명) :: {0}님"이(가) {1}명을 입수했습니다
    public static readonly string Chat_DeathKnight1 = "Chat_DeathKnight1";		// "^FFD700$(영웅명) :: {0}님"이(가) 명령자를 뽑았습니다
    public static readonly string Chat_DeathKnight2 = "Chat_DeathKnight2";		// "^FFD700$(영웅명) :: {0}님"이(가) 진격 검을 뽑았습니다
    public static readonly string Chat_TakeItem = "Chat_TakeItem";		// "^FFD700$(영웅명) :: {0}님"이(가) {1}{2}를 획득했습니다
    public static readonly string ChatInputDef = "ChatInputDef";		// "^FFD700$(영웅명) :: {0}님" :: 내용..

    /// <summary>
    /// <color=#FFD700>{0} :: {1}님</color>이(가) {2}단계 <color=#FFD700>{3}</color><e>^01$ 에 진화하였습니다.
    /// </summary>
    public static readonly string Chat_Evolution = "Chat_Evolution";	//map_enchant_18:translations.en.txt

    #endregion

    #region 중요 NOTICE

    /// <summary>
    /// Awakening and enchant notices each have their own key, so each can carry different markup.
    /// </summary>
    public static readonly string Chat_Awaken = "Chat_Awaken";			//^FFD700$(영웅명) :: {0}님^01이(가) 각성에 성공하였습니다.
    /// <summary>
    /// <color=#FFD700>{0} :: {1}님</color>이(가) 기연에&nbsp;<color=#FFD700>{2}단계</color>&nbsp;<color=#FF004C>{3}</color><e>^01$ 의 힘을 모두 끌어냈습니다.
    /// </summary>
    public static readonly string Chat_Enchant = "Chat_Enchant";	//map_enchant_19:translations.en.txt

    /// <summary>
    /// {0}이(가) {1}개의 마석을 획득했습니다
    /// </summary>
    public static readonly string Chat_Spells = "Chat_Spells";			//{0}이(가) {1}개의 마석을 획득했습니다

    #endregion

    public static readonly string Channel = "Channel";

    public static readonly string Chat_Connecting			= "Chat_Connecting";		// {0} 채널 연결중

    public static readonly string Chat_RealtimeNotice		= "Chat_RealtimeNotice"; // 새로운 공지사항이 {} 채널에서 날라왔습니다. 로비로 이동합니다.

    #endregion

    #region wiki text
    public static readonly string Wiki_Write			= "Wiki_Write";			// 작성하기
    public static readonly string Wiki_Delete			= "Wiki_Delete";		// 삭제하기
    public static readonly string Wiki_Report			= "Wiki_Report";		// 신고하기
    public static readonly string Wiki_ReportComplete	= "Wiki_ReportComplete";// 신고 완료
    /// <summary>
    /// Report reasons are numbered 1 to 3. The number is part of each key.
    /// </summary>
    public static readonly string Wiki_Reportreason1	= "Wiki_Reportreason1";	// 100K 이상 가표
    public static readonly string Wiki_Reportreason2	= "Wiki_Reportreason2";	// 욕설 및 마음에 들지 않음
    public static readonly string Wiki_Reportreason3	= "Wiki_Reportreason3";	// 전략 팁과 관련 없음
    public static readonly string Wiki_ReportMessage	= "Wiki_ReportMessage"; // "신고사유"를 선택해 주세요
    public static readonly string Wiki_Comment			= "Wiki_Comment";		// 댓글 달기
    public static readonly string Wiki_CommentDelete	= "Wiki_CommentDelete";	// 닉네임^ {0} 님의 댓글을 삭제하시겠습니까?
    public static readonly string Wiki_CommentTitle		= "Wiki_CommentTitle";
    public static readonly string Wiki_CommentWrite		= "Wiki_CommentWrite";
    /// <summary>
    /// The too-short and too-long errors are separate keys. Any length limits are enforced by the
    /// caller, not here.
    /// </summary>
    public static readonly string Wiki_WriteContentsErrorLow = "Wiki_WriteContentsErrorLow"; // 5자부터 50자 이내로 입력해 주세요
    public static readonly string Wiki_WriteContentsErrorMax = "Wiki_WriteContentsErrorMax";
    public static readonly string Wiki_Vote				= "Wiki_Vote";			// 닉네임^ {0} 님의 팁에 가표합니다		
    public static readonly string Wiki_PrevPage			= "Wiki_PrevPage";		// 이전 페이지
    public static readonly string Wiki_NextPage			= "Wiki_NextPage";		// 다음 페이지
    #endregion

    /// <summary>
    /// ContentsLock and ContentsForceLock are distinct keys, so a forced lock can be worded
    /// differently from a normal one.
    /// </summary>
    public static readonly string OpenContents = "OpenContents";
    public static readonly string OpenContinent = "OpenContinent";
    public static readonly string OpenDifficulty = "OpenDifficulty";
    public static readonly string ContentsLock  = "ContentsLock";
    public static readonly string ContentsForceLock = "ContentsForceLock";

    #region 게임설정 - 튜토리얼
    public static readonly string Tutorial       = "Tutorial";      // 튜토리얼
    public static readonly string TutorialEnd    = "TutorialEnd";   // 모든 튜토리얼 종료
    /// <summary>
    /// Only the text of the notice. Whether skipping is allowed is decided elsewhere.
    /// </summary>
    public static readonly string TutorialSkip   = "TutorialSkip";  // 튜토리얼 스킵은 추후 해금, 더 자세한 정보는 e-mail을 확인해주세요.
    public static readonly string TutorialPopup  = "TutorialPopup";
    public static readonly string TutorialMailbox= "TutorialMailbox";
    public static readonly string TutorialRetryAfter = "TutorialRetryAfter";  // 다음부터 장비교체로 스킬을 초기화해도 스킬초기화 아이템을 요구하지 않습니다.
    #endregion

    #region 게임설정 - 그래픽(로비, 월드 아웃게임UI)
    /// <summary>
    /// The field has a Config_ prefix that the stored value ApplyGraphic_AfterRestart does not.
    /// </summary>
    public static readonly string Config_ApplyGraphic_AfterRestart = "ApplyGraphic_AfterRestart";  // 그래픽을 변경하면 게임을 재시작해야 합니다. 재시작하시겠습니까?
    public static readonly string ApplyEnergy_Restart = "ApplyEnergy_Restart";  // 최대 생명력 설정 (Xbox 버전) 
    #endregion

    #region 게임설정 - 웹링크(공식 카페 등)
    public static readonly string Config_Construction  = "Config_Construction";  // 준비중입니다
    /// <summary>
    /// The field name is spelled Confg while the stored key is Confg_CafeURL. The table must use
    /// that spelling. The key itself holds no address.
    /// </summary>
    public static readonly string Confg_CafeURL        = "Confg_CafeURL";
    public static readonly string Config_FacebookURL   = "Config_FacebookURL";
    public static readonly string Config_NotSupportMRT = "Config_NotSupportMRT";     // 이 단말에서는 지원하지 않습니다.
    public static readonly string OfficialCafe         = "OfficialCafe";
    #endregion

    /// <summary>
    /// Label key only. The version number itself is not part of this class.
    /// </summary>
    public static readonly string Config_GameVersion    = "Config_GameVersion";
    public static readonly string Game_AccountCode     = "Game_AccountCode";

    public static readonly string PushMsg_Key = "PushMsg_Key";                          // {0} 게임 키에 자동 회복이 완료되었습니다.
    public static readonly string PushMsg_BattleStone   = "PushMsg_BattleStone";        // {0} 배틀스톤이 자동 회복이 완료되었습니다.
    public static readonly string PushMsg_Trainer       = "PushMsg_Trainer";            // {0} 조교 영웅이 귀환 하였습니다.
    public static readonly string PushMsg_Research      = "PushMsg_Research";           // {0} 연구소 활동이 완료되었습니다.
    public static readonly string PushMsg_FoundBigBoss  = "PushMsg_FoundBigBoss";       // {0} 거대한 적이 발견되었습니다.
    

    /// <summary>
    /// Even the game name is looked up, so it can be translated per language.
    /// </summary>
    public static readonly string Game_Name = "Game_Name";      // 아스란 히어로와 함께하는 첫 번째 던전쟁기.
    public static readonly string Title_DiskFull = "Title_DiskFull";

    #region 운명의 신전
    /// <summary>
    /// Key values for the temple mostly match their field names. Some do not, so always use the
    /// value.
    /// </summary>
    public static readonly string DestinyTemple_BattingDesc         = "DestinyTemple_BattingDesc";
    public static readonly string DestinyTemple_RewardDesc          = "DestinyTemple_RewardDesc";
    public static readonly string DestinyTemple_BlockReward         = "DestinyTemple_BlockReward";
    /// <summary>
    /// The field is spelled Comfirm but the stored key is DestinyTemple_BuyConfirm. Lookups use the
    /// value.
    /// </summary>
    public static readonly string DestinyTemple_BuyComfirm          = "DestinyTemple_BuyConfirm";
    public static readonly string DestinyTemple_NormalDice          = "DestinyTemple_NormalDice";
    public static readonly string DestinyTemple_OddDice             = "DestinyTemple_OddDice";
    public static readonly string DestinyTemple_EvenDice            = "DestinyTemple_EvenDice";
    public static readonly string DestinyTemple_Event1              = "DestinyTemple_Event1";
    /// <summary>
    /// The field is named CannoRoll while the stored key is DestinyTemple_CannotRoll.
    /// </summary>
    public static readonly string DestinyTemple_CannoRoll           = "DestinyTemple_CannotRoll";
    public static readonly string DestinyTemple_BattingConfirm      = "DestinyTemple_BattingConfirm";
    public static readonly string DestinyTemple_BattingNoAction     = "DestinyTemple_BattingNoAction";
    public static readonly string DestinyTemple_DiceRollConfirm     = "DestinyTemple_DiceRollConfirm";
    public static readonly string DestinyTemple_Chance              = "DestinyTemple_Chance";
    #endregion

    public static readonly string ArenaResultSimul                  = "ArenaResultSimul";
    public static readonly string BattleCount                       = "BattleCount";
    public static readonly string InstantCompleteCount              = "InstantCompleteCount"; //소탕 완료 보유중   50


    //소탕권 부족
    public static readonly string Msg_LowClearticket = "Msg_LowClearticket";
    /// <summary>
    /// Only the already-sold message key.
    /// </summary>
    public static readonly string Msg_AlreadySell = "Msg_AlreadySell";

    /// <summary>
    /// 별 던전 보상 이름
    /// </summary>
    public static readonly string StarRewardName = "StarRewardName";

    /// <summary>
    /// 접속 성장 패키지
    /// </summary>
    public static readonly string ConnectPackageReward              = "ConnectPackageReward";
    /// <summary>
    /// These connect-package keys are distinct, so the description, title and reward lines can be
    /// translated separately.
    /// </summary>
    public static readonly string ConnectPackageDesc                = "ConnectPackageDesc";
    public static readonly string ConnectPackage                    = "ConnectPackage";
    public static readonly string DayRemain                         = "DayRemain";
    public static readonly string NextGrowthPackageGet              = "NextGrowthPackageGet";
    public static readonly string TakeReward                        = "TakeReward";

    // 부활
    public static readonly string IAP_FailedRestore                 = "IAP_FailedRestore";
    public static readonly string IAP_SuccessRestore                = "IAP_SuccessRestore";
    public static readonly string IAP_CantServer                    = "IAP_CantServer";
    public static readonly string IAP_EmptyRestoreList              = "IAP_EmptyRestoreList";
    
    //구매
    public static readonly string IAP_FailedPurchase                = "IAP_FailedPurchase";
    /// <summary>
    /// Purchase success and failure are separate keys.
    /// </summary>
    public static readonly string IAP_SuccessPurchase               = "IAP_SuccessPurchase";
    // 초월결정
    public static readonly string EEStone                           = "EEStone";
    /// <summary>
    /// The stone name and its description are separate keys.
    /// </summary>
    public static readonly string EEStoneDesc                       = "EEStoneDesc";

    /// <summary>
    /// Label keys for friend counts. The numbers are supplied at display time.
    /// </summary>
    public static readonly string MyKakaoFriendCount                = "MyKakaoFriendCount";
    public static readonly string MyInviteFriendCount               = "MyInviteFriendCount";
    public static readonly string InviteRewardPer                   = "InviteRewardPer";
    public static readonly string InviteFriendCount                 = "InviteFriendCount"; // n명(%d명)
    public static readonly string MyInviteGroupCount                = "MyInviteGroupCount"; //그룹 리스트 카운트
    public static readonly string DayPerCount                       = "DayPerCount";//1일 최대 N번 보낼
    
    public static readonly string InviteFriendMessage               = "InviteFriendMessage";
    public static readonly string InviteChatMessage                 = "InviteChatMessage";
    /// <summary>
    /// KakaoGameFriendName and its 2 variant are separate entries.
    /// </summary>
    public static readonly string KakaoGameFriendName               = "KakaoGameFriendName";
    public static readonly string KakaoGameFriendName2              = "KakaoGameFriendName2";
    public static readonly string InviteComplete                    = "InviteComplete";
    public static readonly string CannotInvite                      = "CannotInvite";
    
    // 보상 
    public static readonly string InviteReward                      = "InviteReward";
    /// <summary>
    /// Separate keys for the overall invite limit and the per-friend invite limit.
    /// </summary>
    public static readonly string LimitInviteCount                  = "LimitInviteCount";
    public static readonly string LimitFriendInviteCount            = "LimitFriendInviteCount";
    // 초대 에러
    public static readonly string NotFoundUserInfo                  = "NotFoundUserInfo";
    public static readonly string WebViewLoadFail                   = "WebViewLoadFail";
    public static readonly string TextTooLong                       = "TextTooLong";
    /// <summary>
    /// The unlink prompt, confirmation and cancel each have their own key.
    /// </summary>
    public static readonly string Msg_Unlink                        = "Msg_Unlink";
    public static readonly string Msg_UnlinkOK                      = "Msg_UnlinkOK";
    public static readonly string Msg_UnlinkCancel                  = "Msg_UnlinkCancel";
    public static readonly string Msg_Logout                        = "Msg_Logout";
    public static readonly string Config_Coupon                     = "Config_Coupon";
    public static readonly string Msg_CouponUse                     = "Msg_CouponUse";
    public static readonly string Msg_RestoreBuy                    = "Msg_RestoreBuy";
    public static readonly string WarningGuestLogin                 = "WarningGuestLogin";
    public static readonly string WarningGuestPurchase              = "WarningGuestPurchase";
    /// <summary>
    /// Only the text shown when automatic restart stops at max level. The stop itself happens
    /// elsewhere.
    /// </summary>
    public static readonly string AutoRestartStop_MaxLevel          = "AutoRestartStop_MaxLevel";
    /// <summary>
    /// 재료 대상을 선택하주세요
    /// </summary>
    public static readonly string HeroCombine_SelectHero            = "HeroCombine_SelectHero";
    /// <summary>
    /// 성장 가능한 영웅이 없습니다
    /// </summary>
    public static readonly string HeroCombine_NoGrowHero            = "HeroCombine_NoGrowHero";
    /// <summary>
    /// 대상지정이 필요 없습니다
    /// </summary>
    public static readonly string HeroCombine_NoUniqueHero          = "HeroCombine_NoUniqueHero";
    /// <summary>
    /// 선택한 영웅이 존재하지 않습니다
    /// </summary>
    public static readonly string HeroCombine_NoExistHero           = "HeroCombine_NoExistHero";
    /// <summary>
    /// 보유중인 영웅을 대상지정 할 수 없습니다
    /// </summary>
    public static readonly string HeroCombine_HoldHero              = "HeroCombine_HoldHero";
    /// <summary>
    /// {0}을(를) 실시할 수 없습니다
    /// </summary>
    public static readonly string HeroCombine_Run                   = "HeroCombine_Run";
    /// <summary>
    /// {0} {1}등급 영웅
    /// </summary>
    public static readonly string HeroCombine_DetailView            = "HeroCombine_DetailView";
    /// <summary>
    /// {0}개를 선택
    /// </summary> 
    public static readonly string HeroCombine_Confirm               = "HeroCombine_Confirm";
    /// <summary>
    ///참고재료 선택 : 이미 재료 대상의 영웅을 등록 했습니다
    /// </summary>
    public static readonly string HeroCombine_NoRunHoldHero         = "HeroCombine_NoRunHoldHero";
    /// <summary>
    ///  참고재료 선택 : 등록하지 않으면 참여하지 않은 것으로 합니다
    /// </summary>
    public static readonly string HeroCombine_NoRunHoldItem         = "HeroCombine_NoRunHoldItem";
    /// <summary>
    ///더 우수한 재료 대상이 가능한 영웅이 존재 합니다
    /// </summary>
    public static readonly string HeroCobmine_UsableExistHero       = "HeroCombine_RetrySelectHero";
    /// <summary>
    ///대상을 결정하면 다시 선택 할 수 없닙니다
    /// </summary>
    public static readonly string HeroCobmine_SelectBetterHero      = "HeroCobmine_SelectBetterHero";
    /// <summary>
    /// 영웅 기술 사용 정보 : 쿨타임 (초 단위)가 존재
    /// </summary>
    public static readonly string HeroCombine_ExistCooltime         = "HeroCombine_ExistCooltime";
    /// <summary>
    /// 영웅 기술 사용 정보 : 스킬 초기화를 실시 하면 영웅별 스킬의 투입 수가 증가 합니다
    /// </summary>
    public static readonly string HeroCombine_HeroHasExpandItemSlot = "HeroCombine_HeroHasExpandItemSlot";

    /// <summary>
    /// 재료 대상에서 앞 핵 남아있는 경우
    /// </summary>
    public static readonly string HeroCombine_CanDoIt               = "HeroCombine_CanDoIt";
    public static readonly string HeroCombine_EventInfo             = "HeroCombine_EventInfo";

    /// <summary>
    /// 만료 대상의 영웅 상태를 만료 대상에서 빼는 경우
    /// </summary>
    public static readonly string HeroCombine_EventExpire           = "HeroCombine_EventExpire";

    // #>격:최대값
    public static readonly string LOC_HeroGrade                     = "HeroGrade";
    // {0}월 {1}일생
    public static readonly string LOC_BirthGrade                    = "BirthGrade";
    // {} 최대 레벨
    public static readonly string LOC_Max                           = "LOC_Max";

    // 업적
    public static readonly string Achievement                       = "Achievement";

    /// <summary>
    /// Confirmation key for choosing a hero. The selection logic lives elsewhere.
    /// </summary>
    public static readonly string SelectHeroConfirmDesc             = "SelectHeroConfirmDesc";
    public static readonly string Msg_LowHeroDungeonTicket          = "Msg_LowHeroDungeonTicket";
    public static readonly string Msg_CantEnterHeroDungeon          = "Msg_CantEnterHeroDungeon";
    public static readonly string Msg_ArenaInstructorCooltime       = "Msg_ArenaInstructorCooltime";

    /// <summary>
    /// Level-up and max-level results are separate keys.
    /// </summary>
    public static readonly string ResultUnitLevelup                 = "ResultUnitLevelup";
    public static readonly string ResultUnitMaxLevel                = "ResultUnitMaxLevel";
    public static readonly string BattleRoundNum                    = "BattleRoundNum";
    /// <summary>
    /// The MAX suffix is upper-case in the stored value and must match exactly.
    /// </summary>
    public static readonly string Msg_CantRecvGameKeyAll_MAX        = "Msg_CantRecvGameKeyAll_MAX";
    public static readonly string Msg_TreasureResetNoti             = "Msg_TreasureResetNoti";

    /// <summary>
    /// 전체 판매
    /// </summary>
    public static readonly string GroupSellChkboxDesc               = "GroupSellChkboxDesc";
    /// <summary>
    /// GroupSellDesc and GroupSellDesc2 are two lines of text, each with its own key.
    /// </summary>
    public static readonly string GroupSellDesc                     = "GroupSellDesc";
    public static readonly string GroupSellDesc2                    = "GroupSellDesc2";

    #region ItemHold
    /// <summary>
    /// 신규 습득 아이템을 홀드 선택으로 변경
    /// </summary>
    public static readonly string ItemHold_HoldOn                   = "ItemHold_HoldOn";
    /// <summary>
    /// 신규 습득 아이템을 홀드 선택 취소
    /// </summary>
    public static readonly string ItemHold_HoldOff                  = "ItemHold_HoldOff";
    /// <summary>
    /// 동일한 세트효과 보유 아이템을 홀드로 지정
    /// </summary>
    public static readonly string ItemHold_SetItemHoldOn            = "ItemHold_SetItemHoldOn";
    /// <summary>
    /// 동일한 세트효과 보유 아이템을 홀드 취소
    /// </summary>
    public static readonly string ItemHold_SetItemHoldOff           = "ItemHold_SetItemHoldOff";
    #endregion

    #region HeroEquip Slot (영웅 장비 슬롯)
    /// <summary>
    /// 반지를 장착
    /// </summary>
    public static readonly string HeroEquipSlot_Select              = "HeroEquipSlot_Select";
    /// <summary>
    /// 반지 슬롯비용 장착
    /// </summary>
    public static readonly string HeroEquipSlot_Expand              = "HeroEquipSlot_Expand";
    /// <summary>
    /// 반지 슬롯
    /// </summary>
    public static readonly string HeroEquipSlotTitle                = "HeroEquipSlotTitle";
    /// <summary>
    /// The description key for the slot shown in the preceding entries.
    /// </summary>
    public static readonly string HeroEquipSlotDesc                 = "HeroEquipSlotDesc";

    /// <summary>
    /// The expand and apply prompts are separate. The Same key covers choosing what is already set.
    /// </summary>
    public static readonly string Msg_HeroExpandEquipSlotAsk        = "Msg_HeroExpandEquipSlotAsk";
    public static readonly string Msg_HeroEquipSlotApplyAsk         = "Msg_HeroEquipSlotApplyAsk";
    public static readonly string Msg_HeroEquipSlotSame             = "Msg_HeroEquipSlotSame";
    #endregion

    #region Shout - 외치기
    /// <summary>
    /// {0}이상 플레이어만 외치기를 할 수 있습니다.
    /// </summary>
    public static readonly string NotEnoughLevelShout               = "NotEnoughLevelShout";
    /// <summary>
    /// {0} - 아이템 구입 관련 - 출력 글자
    /// </summary>
    public static readonly string ShoutPriceDesc                    = "ShoutPriceDesc";
    /// <summary>
    /// Upper-case both in the field name and in the stored key.
    /// </summary>
    public static readonly string CHAT_SHOUT                        = "CHAT_SHOUT";
    /// <summary>
    /// {0}이상 플레이어만 외치기를 할 수 있습니다.
    /// </summary>
    public static readonly string NotShoutDesc                      = "NotShoutDesc";
    /// <summary>
    /// {0} 을 해제 후에 외치기를 할 수 있습니다.
    /// </summary>
    public static readonly string PleaseOnShout                     = "PleaseOnShout";
    #endregion

    /// <summary>
    /// #>격:최대값
    /// </summary>
    public static readonly string PersonalRaidRewardGrade           = "PersonalRaidRewardGrade";
    public static readonly string PersonalRaidRewardItem            = "PersonalRaidRewardItem";
    public static readonly string PlayingParty                      = "PlayingParty";
    public static readonly string WraithStep                        = "WraithStep";
    public static readonly string PersonalRaidResetBossSay          = "PersonalRaidResetBossSay";
    public static readonly string PartyNumber                       = "PartyNumber";
    public static readonly string PersonalRaidFind                  = "PersonalRaidFind";
    public static readonly string FloorNumber                       = "FloorNumber";
    /// <summary>
    /// The _S variant is a separate key from the plain description.
    /// </summary>
    public static readonly string PersonalRaidRankDesc_S            = "PersonalRaidRankDesc_S";
    public static readonly string PersonalRaidRankDesc              = "PersonalRaidRankDesc";

    /// <summary>
    /// 남음(시간c단위형식)
    /// </summary>
    public static readonly string BigBossRemain                     = "BigBossRemain";
    public static readonly string PersonalRaidRemain                = "PersonalRaidRemain";
    /// <summary>
    /// 종료(시간c단위형식)
    /// </summary>
    public static readonly string PlayTime                          = "PlayTime";
    /// <summary>
    /// Empty first party slot and low multi-party slot are separate checks, each with its own
    /// message.
    /// </summary>
    public static readonly string Msg_EmptyFirstPartySlot           = "Msg_EmptyFirstPartySlot";
    public static readonly string Msg_LowMultiPartySlot             = "Msg_LowMultiPartySlot";

    /// <summary>
    /// The refresh time key. Its value is supplied at display time.
    /// </summary>
    public static readonly string Statistics_RefreshTime            = "Statistics_RefreshTime";
    public static readonly string ReceiveAll                        = "ReceiveAll";
    /// <summary>
    /// The key is spelled Recieve, unlike ReceiveAll on the line above. The table must use this
    /// exact spelling.
    /// </summary>
    public static readonly string RecieveAllKeyDesc                 = "RecieveAllKeyDesc";

    #region 미션 옵션
    public static readonly string PersonalRaidItemDesc              = "PersonalRaidItemDesc";
    public static readonly string SelectOptionItemDesc              = "SelectOptionItemDesc";
    public static readonly string PersonalRaidItemDescNoArgs        = "PersonalRaidItemDescNoArgs";
    #endregion

    #region 아이템 인벤토리 확장
    /// <summary>
    /// Max-reached and expand prompts for the item bag, separate from the hero bag pair.
    /// </summary>
    public static readonly string Msg_MaxItemInventory              = "Msg_MaxItemInventory";			// "아이템 가방 최대치를 초과하였습니다."
    public static readonly string Msg_DoExpandItemInventory         = "Msg_DoExpandItemInventory";		// "아이템 가방을 확장 하시겠습니까?"
    #endregion

    /// <summary>
    /// 마석을 획득할 수 있습니다. <br/>
    /// "마석 획득 확률 : {0}[/000:, {1}][/000:, {2}]% :: 낮음, 보통, 높음Tip"
    /// </summary>
    public static readonly string GetSpellDesc                      = "GetSpellDesc";

    /// <summary>
    /// 길드 마스터는 탈퇴 할 수 없습니다. 길드원 가입 인정을 통해 마스터를 위임해주세요.
    /// </summary>
    public static readonly string Msg_GuildOut_CanNot               = "Msg_GuildOut_CanNot";
    /// <summary>
    /// The cannot-kick message is separate from the cannot-leave one above.
    /// </summary>
    public static readonly string Msg_GuildKick_CanNot              = "Msg_GuildKick_CanNot";
    /// <summary>
    /// Only the key. Any time or condition it refers to comes from the caller.
    /// </summary>
    public static readonly string AfterCan                          = "AfterCan";

    /// <summary>
    /// GW_ keys and GuildWar keys both belong to guild war. The prefixes are not interchangeable,
    /// since each value must match its own entry.
    /// </summary>
    public static readonly string GW_Ntc_None                       = "GW_Ntc_None";
    public static readonly string GW_Ntc_Register                   = "GW_Ntc_Register";
    public static readonly string GW_Ntc_Start                      = "GW_Ntc_Start";
    public static readonly string NextWeek                          = "NextWeek";
    public static readonly string GW_RegisterTime                   = "GW_RegisterTime";
    public static readonly string GuildWarAutoSummonDesc            = "GuildWarAutoSummonDesc";
    public static readonly string GuildWarKillCount                 = "GuildWarKillCount";
    public static readonly string GuildWarResultKill                = "GuildWarResultKill";
    public static readonly string GuildWarResultKillTower           = "GuildWarResultKillTower";
    public static readonly string GuildWarSpecialVictory            = "GuildWarSpecialVictory";
    public static readonly string GuildWarNotEnoughStar             = "GuildWarNotEnoughStar";
    public static readonly string GuildWarNotAcquireStar            = "GuildWarNotAcquireStar";
    public static readonly string GW_LowAttackCount                 = "GW_LowAttackCount";
    public static readonly string GW_WarningStar                    = "GW_WarningStar";
    public static readonly string GW_WarningStar2                   = "GW_WarningStar2";
    public static readonly string GW_LowAttackCount2                = "GW_LowAttackCount2";
    /// <summary>
    /// The stored key is spelled Deffence on the defence line, and lookups need that exact
    /// spelling.
    /// </summary>
    public static readonly string StatusBoard_Attack                = "StatusBoard_Attack";
    public static readonly string StatusBoard_StealStar             = "StatusBoard_StealStar";
    public static readonly string StatusBoard_Deffence              = "StatusBoard_Deffence";
    public static readonly string StatusBoard_LostStar              = "StatusBoard_LostStar";

    // 출석 연속 이벤트 제목
    public static readonly string NewAttendanceTitle                = "NewAttendanceTitle";
    /// <summary>
    /// Return attendance uses a separate title from new attendance.
    /// </summary>
    public static readonly string ReturnAttendanceTitle             = "ReturnAttendanceTitle";

    #region 연구소
    /// <summary>
    /// The numbered research steps and messages are consecutive. The number is part of each key.
    /// </summary>
    public static readonly string Laboratory_ResearchStep1          = "Laboratory_ResearchStep1";
    public static readonly string Laboratory_ResearchStep2          = "Laboratory_ResearchStep2";
    public static readonly string Laboratory_ResearchStep3          = "Laboratory_ResearchStep3";
    public static readonly string Laboratory_ResearchMsg1           = "Laboratory_ResearchMsg1";
    public static readonly string Laboratory_ResearchMsg2           = "Laboratory_ResearchMsg2";
    public static readonly string Laboratory_ResearchMsg3           = "Laboratory_ResearchMsg3";
    public static readonly string Laboratory_ResearchMsg4           = "Laboratory_ResearchMsg4";
    public static readonly string Laboratory_ResearchMsg5           = "Laboratory_ResearchMsg5";

    /// <summary>
    /// 영웅 경험치 촉진제의 보유량이 부족합니다.""0"" 추가 필요랍니다.""
    /// </summary>
    public static readonly string Msg_LowHeroExpDrug      = "Msg_LowHeroExpDrug";
    /// <summary>
    /// The count variant is a separate key from the plain low-drug message.
    /// </summary>
    public static readonly string Msg_LowHeroExpDrugCount = "Msg_LowHeroExpDrugCount";
    /// <summary>
    /// Decision and Release are generic button keys.
    /// </summary>
    public static readonly string Decision                = "Decision";
    public static readonly string Release                 = "Release";
    // 진화
    public static readonly string Laboratory_EvolutionMsg1 = "Laboratory_EvolutionMsg1";
    /// <summary>
    /// Evolution messages 1 to 8, success 1 to 3 and fail 1 are each separate entries.
    /// </summary>
    public static readonly string Laboratory_EvolutionMsg2 = "Laboratory_EvolutionMsg2";
    public static readonly string Laboratory_EvolutionMsg3 = "Laboratory_EvolutionMsg3";
    public static readonly string Laboratory_EvolutionMsg4 = "Laboratory_EvolutionMsg4";
    public static readonly string Laboratory_EvolutionMsg5 = "Laboratory_EvolutionMsg5";
    public static readonly string Laboratory_EvolutionMsg6 = "Laboratory_EvolutionMsg6";
    public static readonly string Laboratory_EvolutionMsg7 = "Laboratory_EvolutionMsg7";
    public static readonly string Laboratory_EvolutionMsg8 = "Laboratory_EvolutionMsg8";
    public static readonly string Laboratory_EvolutionSuccess1 = "Laboratory_EvolutionSuccess1";
    public static readonly string Laboratory_EvolutionSuccess2 = "Laboratory_EvolutionSuccess2";
    public static readonly string Laboratory_EvolutionSuccess3 = "Laboratory_EvolutionSuccess3";
    public static readonly string Laboratory_EvolutionFail1 = "Laboratory_EvolutionFail1";
    public static readonly string Laboratory_EvolutionTranscend = "Laboratory_EvolutionTranscend";  // "초월레벨이 1 상승 되었습니다."
    
    // 진혼
    public static readonly string Laboratory_WishMsg1 = "Laboratory_WishMsg1";
    /// <summary>
    /// Wish messages 1 to 11. Each number is its own key and needs its own table entry.
    /// </summary>
    public static readonly string Laboratory_WishMsg2 = "Laboratory_WishMsg2";
    public static readonly string Laboratory_WishMsg3 = "Laboratory_WishMsg3";
    public static readonly string Laboratory_WishMsg4 = "Laboratory_WishMsg4";
    public static readonly string Laboratory_WishMsg5 = "Laboratory_WishMsg5";
    public static readonly string Laboratory_WishMsg6 = "Laboratory_WishMsg6";
    public static readonly string Laboratory_WishMsg7 = "Laboratory_WishMsg7";
    public static readonly string Laboratory_WishMsg8 = "Laboratory_WishMsg8";
    public static readonly string Laboratory_WishMsg9 = "Laboratory_WishMsg9";
    public static readonly string Laboratory_WishMsg10 = "Laboratory_WishMsg10";
    public static readonly string Laboratory_WishMsg11 = "Laboratory_WishMsg11";

    public static readonly string LOC_TimeFormat = "LOC_TimeFormat";            // 일시: 2017년 07월 07일 (09:25:38)
    #endregion

    // 영웅 조합
    public static readonly string HeroCombineMaterialNoti   = "HeroCombineMaterialNoti";


    /// <summary>
    /// The value keeps the LOC_ prefix, unlike several other LOC_ fields in this class.
    /// </summary>
    public static readonly string LOC_HeroSelect            = "LOC_HeroSelect"; // 영웅 선택
    public static readonly string HeroSealedDesc            = "HeroSealedDesc"; // 봉인팝업 설명
    public static readonly string HeroInventory             = "HeroInventory";  // 영웅가방 타이틀
    /// <summary>
    /// Three reasons why sealing is not possible, each with its own numbered key.
    /// </summary>
    public static readonly string NotSealedDesc1            = "NotSealedDesc1"; // 봉인불가 설명 1
    public static readonly string NotSealedDesc2            = "NotSealedDesc2"; // 봉인불가 설명 2
    public static readonly string NotSealedDesc3            = "NotSealedDesc3"; // 봉인불가 설명 3
    public static readonly string SealedComplete            = "SealedComplete"; // 봉인 완료!
    public static readonly string HeroUnSealedDesc          = "HeroUnSealedDesc"; // 봉인해제 설명
    public static readonly string UnSealedComplete          = "UnSealedComplete"; // 봉인해제 완료!

    #region AutoNextRestart
    /// <summary>
    /// AutoNext and AutoRestart are separate toggle labels.
    /// </summary>
    public static readonly string AutoNext                  = "AutoNext";
    public static readonly string AutoRestart               = "AutoRestart";
    public static readonly string AutoNextDesc              = "AutoNextDesc";
    #endregion

    #region 영웅투기장(아레나) / 업적 온오프 추가시 출력 / 고유 이벤트 마석 / 진혼의 상점 / 강화 개편
    public static readonly string LocArenaCupRound_1        = "LocArenaCupRound_1";	// {0} 일
    public static readonly string LocArenaCupRound_2        = "LocArenaCupRound_2";	// {0} 시
    public static readonly string LocArenaCupRound_3        = "LocArenaCupRound_3";	// {0} 분
    public static readonly string LocArenaCupRound_4        = "LocArenaCupRound_4";	// {0} 초
    public static readonly string LocArenaCupLeague_0       = "LocArenaCupLeague_0";	// "{0}부 {1} {2}리그"
    public static readonly string LocArenaCupLeague_1       = "LocArenaCupLeague_1";	// 0부	0리그	“명예의 전당”
    public static readonly string LocArenaCupLeague_2       = "LocArenaCupLeague_2";	// 1부	1리그	“전설의 투기장”
    public static readonly string LocArenaCupLeague_3       = "LocArenaCupLeague_3";	// 2부	2리그	“숙련의 투기장”
    public static readonly string LocArenaCupLeague_4       = "LocArenaCupLeague_4";	// 3부	3리그	“챔피언의 투기장”
    public static readonly string LocArenaCupLeague_5       = "LocArenaCupLeague_5";	// 4부	4리그	“초보자의 투기장”
    public static readonly string LocArenaCupLeague_6       = "LocArenaCupLeague_6";	// 5부	5리그	“대기중인 투기장”
    public static readonly string LocArenaCupLeagueNum      = "LocArenaCupLeagueNum";	// "{0}리그"
    public static readonly string LocArenaCupGroupNum       = "LocArenaCupGroupNum";	// "{0}그룹"
    public static readonly string ArenaCupApplyFinished     = "ArenaCupApplyFinished";	// 참가신청종료
    public static readonly string ArenaCupMsg_Apply1        = "ArenaCupMsg_Apply1";		// 즉시 참가영웅을 선정할 수 있습니다.
    public static readonly string ArenaCupMsg_Apply2        = "ArenaCupMsg_Apply2";		// 영웅 선택은 참가 신청 기간 내에만 가능합니다.
    public static readonly string ArenaCupMsg_Apply3        = "ArenaCupMsg_Apply3";		// 참가 영웅 선택
    public static readonly string ArenaCupMsg_Apply4        = "ArenaCupMsg_Apply4";		// 나의 투기장 영웅정보 초기화
    /// <summary>
    /// The field ends Completed, but the stored key ends Compled. The table has to use
    /// ArenaCupMsg_ApplyCompled.
    /// </summary>
    public static readonly string ArenaCupMsg_ApplyCompleted = "ArenaCupMsg_ApplyCompled";	// 투기장 참가신청 완료 팝업 : 투기장 참가신청이 완료되었습니다.
    public static readonly string ArenaCupBanHeroTooltip    = "ArenaCupBanHeroTooltip"; // 결승전 통과한 상대 영웅은 결승전 금지 대상
    public static readonly string LocArenaCupRoundStatus_1  = "LocArenaCupRoundStatus_1";	// {0} 위
    public static readonly string LocArenaCupRoundStatus_2  = "LocArenaCupRoundStatus_2";	// 기권패
    public static readonly string LocArenaCupRoundStatus_3  = "LocArenaCupRoundStatus_3";	// 예선탈락
    public static readonly string ArenaCupBattleHitBestScore= "ArenaCupBattleHitBestScore";	// 가전기록 갱신
    public static readonly string LOC_KDRecord              = "LOC_KDRecord";			// KD
    public static readonly string Match                     = "Match";					// {0} 전
    public static readonly string LocArenaBattleAtkWin      = "LocArenaBattleAtkWin";	// 내 공격 승리 배틀포인트
    public static readonly string LocArenaBattleDefWin      = "LocArenaBattleDefWin";	// 내 수비 승리 배틀포인트
    public static readonly string LocArenaBattlePoint       = "LocArenaBattlePoint";	// 배틀포인트
    public static readonly string LocArenaBestBattlePoint   = "LocArenaBestBattlePoint";// 명예 최고 기록
    public static readonly string ArenaCupLowDefParty       = "ArenaCupLowDefParty";	// 수비덱 저장에 실패하였습니다.\n 수비덱에는 3체 이상 투입해주시기 바랍니다.\n현재 투입:{0}/{1}
    public static readonly string ArenaCupLowAtkParty       = "ArenaCupLowAtkParty";	// 팝업 메시지(공격덱)3체 이상 영웅이 투입되어 있지 않을 경우
    public static readonly string ArenaCupCloseMsg1         = "ArenaCupCloseMsg1";		// 투기장 진행 중 진입 제한
    public static readonly string ArenaCupCloseMsg2         = "ArenaCupCloseMsg2";		// 팝업 메시지(대전중) 투기장 대전편곡 후 대전결과 처리중에 시도한 경우
    public static readonly string ArenaCupCloseMsg3         = "ArenaCupCloseMsg3";		// “영웅투기장 9강 진출 정보 갱신 중입니다. 잠시 후 다시 시도해주시기 바랍니다.
    public static readonly string ArenaCupLobbyError        = "ArenaCupLobbyError";		// 투기장 진행 타입에 따른 유동적 팝업 메시지 표시 : “현재 영웅투기장 {0} 입니다. 영웅투기장 로비로 이동합니다."
    public static readonly string ArenaCupStartChangeEnemyParty = "ArenaCupStartChangeEnemyParty";	// 숙련의투기장 시작 팝업이슈 : “숙련의 투기장 대전 편성으로 상대의 영웅 구성이 변경 되었습니다. 새롭게 구성된 상대의 영웅 정보를 다시 확인하시기 바랍니다."

    public static readonly string LocThisWeekSchedule       = "LocThisWeekSchedule";	// 금주 일정
    public static readonly string LocNextWeekSchedule       = "LocNextWeekSchedule";	// 차주 일정
    public static readonly string GuildRaidRankingPoint     = "GuildRaidRankingPoint";	// *기여점수 3배 + 누적기여점수

    public static readonly string GuildWarCanNotEnter       = "GuildWarCanNotEnter";	// 000:GW_NtcMsg06
    public static readonly string GuildGiftNextTime         = "GuildGiftNextTime";		// 000:GuildGiftNextTime

    /// <summary>
    /// AttackParty and AttDefParty are different keys, one of them for switching to the combined
    /// party.
    /// </summary>
    public static readonly string AttackParty               = "AttackParty";			// 공격덱
    public static readonly string AttDefParty               = "AttDefParty";			// “공격 수비덱”으로 변경
    public static readonly string DefPartyExpand            = "DefPartyExpand";			// “수비덱 슬롯 확장”
    public static readonly string DefPartyExpandDesc        = "DefPartyExpandDesc";		// “수비덱을 확장 하시겠습니까?”"
    public static readonly string CurrentTotalArenaPoint    = "CurrentTotalArenaPoint";	// 현재 누적 영웅투기장 명예점수
    #endregion

    /// <summary>
    /// The seal and unseal keys come in pairs, and each needs its own table entry.
    /// </summary>
    public static readonly string EquipMounting         = "EquipMounting";
    public static readonly string EquipSeal             = "EquipSeal";
    public static readonly string EquipUnSeal           = "EquipUnSeal";
    public static readonly string EquipmentSealDesc     = "EquipmentSealDesc";
    public static readonly string EquipmentUnSealDesc   = "EquipmentUnSealDesc";

    /// <summary>
    /// "봉인해제 주문서"가 부족합니다! 다른 봉인된 장비를 확인해주세요
    /// </summary>
    public static readonly string Msg_LowEquipmentUnseal = "Msg_LowEquipmentUnseal";

    /// <summary>
    /// The count, seal confirm and unseal confirm are all separate keys.
    /// </summary>
    public static readonly string EquipmentUnsealCount      = "EquipmentUnsealCount";
    public static readonly string EquipmentSealConfirm      = "EquipmentSealConfirm";
    public static readonly string EquipmentUnSealConfirm    = "EquipmentUnSealConfirm";

    /// <summary>
    /// The hell mode title and its description are separate keys.
    /// </summary>
    public static readonly string TreasureHellMode      = "TreasureHellMode";
    public static readonly string TreasureHellModeDesc  = "TreasureHellModeDesc";

    #region 원정대
    /// <summary>
    /// Item combine keys sit in this region although the region title names an expedition. Only the
    /// values matter for lookup.
    /// </summary>
    public static readonly string ItemCombineProgress   = "ItemCombineProgress";
    public static readonly string ItemCombineNotice1    = "ItemCombineNotice1";
    public static readonly string ItemCombineNotice2    = "ItemCombineNotice2";

    /// <summary>
    /// 조합하시겠습니까?
    /// </summary>
    public static readonly string ItemCombineConfirm1   = "ItemCombineConfirm1";
    /// <summary>
    /// "티켓 1개가 소모 됩니다. {0}원정대는 금일 {1}회 실시되었습니다.
    /// </summary>
    public static readonly string ItemCombineConfirm2   = "ItemCombineConfirm2";
    /// <summary>
    /// 조합을 실시합니다
    /// </summary>
    public static readonly string ItemCombineConfirm3   = "ItemCombineConfirm3";
    public static readonly string ItemCombineConfirm4   = "ItemCombineConfirm4";

    /// <summary>
    /// The grade label for items.
    /// </summary>
    public static readonly string LocItemGrade          = "LocItemGrade";
    #endregion

    #region 별자리 관련 텍스트
    /// <summary>
    /// Keys spell the word Constellaction, and that spelling must be matched in the table.
    /// </summary>
    public static readonly string SameConstellactionCount           = "SameConstellactionCount";
    public static readonly string ConstellactionPartyBuffActive     = "ConstellactionPartyBuffActive";
    public static readonly string ConstellactionPartyBuffDisable    = "ConstellactionPartyBuffDisable";
    #endregion

    #region 영웅 스킬
    /// <summary>
    /// Tutorial, description and not-description keys for hero skills.
    /// </summary>
    public static readonly string Tut_HeroSkill     = "Tut_HeroSkill";
    public static readonly string HeroSkillDesc     = "HeroSkillDesc";
    public static readonly string HeroSkillNotDesc  = "HeroSkillNotDesc";
    #endregion

    #region 베팅..

    /// <summary>
    /// 최소
    /// </summary>
    public static readonly string Minimum                       = "Minimum";
    /// <summary>
    /// 최대
    /// </summary>
    public static readonly string Maximum                       = "Maximum";

    /// <summary>
    /// 소셜 포지션 가능 횟수 없습니다.
    /// </summary>
    public static readonly string NoEnoughPlayCount = "NoEnoughPlayCount";

    #endregion

    #region 이벤트 맵 관련텍스트

    /// <summary>
    /// 맵 삭제까지 남은 구간 : {0}
    /// </summary>
    public static readonly string EventMapRemain = "EventMapRemain";

    /// <summary>
    /// 진행 중인 이벤트-로어
    /// </summary>
    public static readonly string EventMapStory = "EventMapStory";

    /// <summary>
    /// 전투가 진행중인 파티가 있으면 진입이 불가합니다 
    /// </summary>
    public static readonly string NotEnterEventMapDesc = "NotEnterEventMapDesc";

    /// <summary>
    /// 변동 사항여부 
    /// </summary>
    public static readonly string EventMapChangedDesc = "EventMapChangedDesc";
    #endregion

    /// <summary>
    /// 소환포인트 친선용 : 소환포인트 소모되어 천상계 등장 무더기 응집력
    /// </summary>
    public static readonly string SummonPointSummonNotice = "SummonPointSummonNotice";

    /// <summary>
    /// 강화경험치촉진제, 강화재료경험치 -> 영웅 성장 경험치 촉진제, 성장 가능한 영웅 이용 팝입
    /// </summary>
    public static readonly string HeroExpDrugEnchant            = "HeroExpDrugEnchant";
    public static readonly string NotHeroExpDrugEnchantDesc     = "NotHeroExpDrugEnchantDesc";

    #region 죽음의 기사
    /// <summary>
    /// Death knight evolution errors 1 to 4 and enchant error 1 are separate entries.
    /// </summary>
    public static readonly string DK_EvolutionErr1              = "DK_EvolutionErr1";
    public static readonly string DK_EvolutionErr2              = "DK_EvolutionErr2";
    public static readonly string DK_EvolutionErr3              = "DK_EvolutionErr3";
    public static readonly string DK_EvolutionErr4              = "DK_EvolutionErr4";
    public static readonly string DK_EvolutionConfirm           = "DK_EvolutionConfirm";
    public static readonly string DK_EnchantErr1                = "DK_EnchantErr1";
    public static readonly string DK_EnchantConfirm             = "DK_EnchantConfirm";
    public static readonly string DeathKnightNameFormat         = "DeathKnightNameFormat";
    public static readonly string HeroUpgradeNameFormat         = "HeroUpgradeNameFormat";
    public static readonly string DeathKnightEnchantSkillFormat = "DeathKnightEnchantSkillFormat";
    #endregion

    #region 정수 조합 관련 텍스트
    /// <summary>
    /// Low, middle and high essence labels plus their tips and run messages.
    /// </summary>
    public static readonly string EssenceCombineTip     = "EssenceCombineTip";
    public static readonly string EssenceBreakdownTip     = "EssenceBreakdownTip";
    public static readonly string LowEssence     = "LowEssence";
    public static readonly string MiddleEssence     = "MiddleEssence";
    public static readonly string HighEssence     = "HighEssence";
    public static readonly string EssenceCombineRun     = "EssenceCombineRun";
    public static readonly string EssenceBreakdownRun   = "EssenceBreakdownRun";
    public static readonly string EssenceConvertConfirm = "EssenceConvertConfirm";
    #endregion

    #region 영웅천장: 죽음의 기사 요소 적용
    /// <summary>
    /// The field and key are both spelled Possesion, and that spelling must be kept to match.
    /// </summary>
    public static readonly string LocExistHero      = "LocExistHero";
    public static readonly string LocNoGrowHero     = "LocNoGrowHero";
    public static readonly string LocNoExistHero    = "LocNoExistHero";
    public static readonly string LocExistDeathKnight = "LocExistDeathKnight";
    public static readonly string Possesion         = "Possesion";
    public static readonly string NoPossesion       = "NoPossesion";
    public static readonly string LocDeathKnight    = "LocDeathKnight";
    public static readonly string OnlyOneDeathKnightDesc = "OnlyOneDeathKnightDesc";
    public static readonly string DK_BetterSelectHeroMsg  = "DK_BetterSelectHeroMsg";

    /// <summary>
    /// 죽음의 기사를 보유하게 되어서 스탯이 증가합니다.
    /// </summary>
    public static readonly string DK_AllStatUP           = "DK_AllStatUP";
    /// <summary>
    /// 죽음의 기사를 보유하게 되어서 스탯이 대폭 증가합니다.
    /// </summary>
    public static readonly string DK_AllStatSuperUP      = "DK_AllStatSuperUP";
    /// <summary>
    /// Separate labels for the death knight hero and the material hero.
    /// </summary>
    public static readonly string DK_DeathKnightHero     = "DK_DeathKnightHero";
    public static readonly string DK_MaterialHero        = "DK_MaterialHero";
    #endregion

    /// <summary>
    /// 스킬 포인트 초기화
    /// </summary>
    public static readonly string ResetSkillPoint       = "ResetSkillPoint";
    /// <summary>
    /// ★ 현재 4 강화 단계 :: 투입한 목록들을 쭉 
    /// </summary>
    public static readonly string EnchantFormatEx       = "EnchantFormatEx";
    /// <summary>
    /// 공 : 1234	방: 534	체: 432	속: 1223
    /// </summary>
    public static readonly string AtkDefHpAtkSpdFormat  = "AtkDefHpAtkSpdFormat";

    /// <summary>
    /// N등급 N강 (숫자만)
    /// </summary>
    public static readonly string HeroGradeNLevelFormat = "HeroGradeNLevelFormat";

    /// <summary>
    /// 완벽 소탕
    /// </summary>
    public static readonly string AllClear = "AllClear";

    #region 잔여 클리어할 수 없습니다
    /// <summary>
    /// The format key and the monthly, weekly and daily reset keys are distinct.
    /// </summary>
    public static readonly string RemainClearCountFormat  = "RemainClearCountFormat";
    public static readonly string HeroCombine_MonthlyInit = "HeroCombine_MonthlyInit";
    public static readonly string HeroCombine_WeeklyInit  = "HeroCombine_WeeklyInit";
    public static readonly string HeroCombine_DailyInit   = "HeroCombine_DailyInit";
    #endregion

    // 영웅상
    public static readonly string HeroCombineProgress   = "HeroCombineProgress";
    /// <summary>
    /// The stored key Pratice must be matched exactly.
    /// </summary>
    public static readonly string RaidProgress = "RaidProgress";
    public static readonly string PraticeRaidProgress = "PraticeRaidProgress";
    /// <summary>
    /// Separate format keys for transcend level and death knight level.
    /// </summary>
    public static readonly string TranscendLevelFormat = "TranscendLevelFormat";
    public static readonly string DeathKnightLevelFormat = "DeathKnightLevelFormat";

    /// <summary>
    /// The end-of-page description key.
    /// </summary>
    public static readonly string EndPageDesc = "EndPageDesc";

    /// <summary>
    /// RemainClearCount is separate from RemainClearCountFormat above.
    /// </summary>
    public static readonly string RemainClearCount = "RemainClearCount";
    public static readonly string CountFormat = "CountFormat";

    /// <summary>
    /// The reset description, and separately the not-enough-to-enter message.
    /// </summary>
    public static readonly string ConstellResetDesc = "ConstellResetDesc";
    public static readonly string NotEnoughConstellEnter = "NotEnoughConstellEnter";

    #region 카발리스트 관련 텍스트
    /// <summary>
    /// 명 변경
    /// </summary>
    public static readonly string ReName                = "ReName";

    /// <summary>
    /// 별자리명은 5글자 이상 입력해주세요 .
    /// </summary>
    public static readonly string KabbalahReNameMinimum = "KabbalahReNameMinimum";
    /// <summary>
    /// 별자리명은 10글자 이하로 입력해 주세요 .
    /// </summary>
    public static readonly string KabbalahReNameMaximum = "KabbalahReNameMaximum";
    /// <summary>
    /// 별자리명을 변경 하시겠습니까?
    /// </summary>
    public static readonly string KabbalahReNameDesc    = "KabbalahReNameDesc";
    #endregion

    /// <summary>
    /// 현재 영웅의 강화수치가 최대치 입니다.
    /// </summary>
    public static readonly string CantEnchantHeroMaxLevel       = "CantEnchantHeroMaxLevel";
    /// <summary>
    /// The max transcend level case has its own message, separate from the plain max level one.
    /// </summary>
    public static readonly string CantEnchantHeroMaxTransLevel  = "CantEnchantHeroMaxTransLevel";

    #region 아이템 획득처 멘트
    // 재화 루트
    public static readonly string KeyDesc       = "KeyDesc";
    /// <summary>
    /// Descriptions of where each currency is obtained. There is one key per currency.
    /// </summary>
    public static readonly string BattleStoneDesc = "BattleStoneDesc";
    public static readonly string GoldDesc      = "GoldDesc";
    public static readonly string CrystalDesc   = "CrystalDesc";
    public static readonly string HeroDGCoinDesc = "HeroDGCoinDesc";
    public static readonly string GuildPointDesc = "GuildPointDesc";
    public static readonly string ArenaPointDesc = "ArenaPointDesc";
    public static readonly string HeroExpDrugDesc = "HeroExpDrugDesc";
    public static readonly string ClearticketDesc = "ClearticketDesc";
    public static readonly string HeartDesc     = "HeartDesc";
    public static readonly string CheckPointDesc = "CheckPointDesc";
    public static readonly string ArcanumDesc   = "ArcanumDesc";
    public static readonly string AccountScoreDesc = "AccountScoreDesc";
    /// <summary>
    /// The friend slot label and its description are separate keys.
    /// </summary>
    public static readonly string FriendSlot    = "FriendSlot";
    public static readonly string FriendSlotDesc   = "FriendSlotDesc";
    /// <summary>
    /// The low account score message. The score check itself happens elsewhere.
    /// </summary>
    public static readonly string Msg_LowAccountScore = "Msg_LowAccountScore";
    /// <summary>
    /// #초월 결속 점수를 일일 초기화 합니다.
    /// </summary>
    public static readonly string AccountScoreResetDesc = "AccountScoreResetDesc";
    /// <summary>
    /// 남은 레이드 시간(시간:분:초)
    /// </summary>
    public static readonly string MissionLimitTimeFormat = "MissionLimitTimeFormat";
    /// <summary>
    /// SpecialMission labels the mission. The reward line below is a separate key.
    /// </summary>
    public static readonly string SpecialMission = "SpecialMission";

    /// <summary>
    /// 특별보상 : 00명의 플레이어가 달성시
    /// </summary>
    public static readonly string SpecialMissionReward = "SpecialMissionReward";
    /// <summary>
    /// 개발에 따라서 @String
    /// </summary>
    public static readonly string Waiting = "Waiting";
    /// <summary>
    /// MoveTo is a generic button label.
    /// </summary>
    public static readonly string MoveTo = "MoveTo";

    #endregion
    /// <summary>
    /// This is the not-resettable counterpart of ConstellResetDesc.
    /// </summary>
    public static readonly string NotConstellResetDesc = "NotConstellResetDesc";

    /// <summary>
    /// 게스트 계정으로 게임을 플레이하면 이후에 재화를 얻을 수 없습니다.
    /// 그러므로 일반 계정에서 획득할 수 있는 재화는 획득할 수 없으며, 초기 유형이 부족할 수 있습니다.
    /// 게임을 삭제하거나 기기를 변경하면 게스트 계정은 플레이할 수 없습니다.
    /// </summary>
    public static readonly string NoticeGuestExist = "NoticeGuestExist";

    /// <summary>
    /// 영웅별 개별 통계치 팝업
    /// </summary>
    public static readonly string HeroDGClearInfo = "HeroDGClearInfo";

    #region 거전 공격 제한 횟수 경고
    /// <summary>
    /// 남은 본부 공격 횟수가
    /// </summary>
    public static readonly string GuildWarAttackLimitNoti1 = "GuildWarAttackLimitNoti1";
    /// <summary>
    /// 남아 있습니다. 공격 가능 횟수가 모두 소진되면 개인 별 탈취는 진행할 수 없으며,
    /// </summary>
    public static readonly string GuildWarAttackLimitNoti2 = "GuildWarAttackLimitNoti2";
    #endregion

    /// <summary>
    /// 현재 접속 내역: 없음
    /// </summary>
    public static readonly string GuildWarNoLogInfo = "GuildWarNoLogInfo";

    #region 영웅 평가
    /// <summary>
    /// Evaluation score, submit and completion keys are each distinct.
    /// </summary>
    public static readonly string NowEvaluateScore          = "NowEvaluateScore";
    public static readonly string SubmitEvaluateScore       = "SubmitEvaluateScore";
    public static readonly string HeroEvaluateComplete      = "HeroEvaluateComplete";
    public static readonly string HeroEvaluateCompleteDesc  = "HeroEvaluateCompleteDesc";
    #endregion

    /// <summary>
    /// 영웅 조합에 선택한 영웅이 입장 많은 던전 입니다. 계속 진행하시겠습니까?
    /// </summary>
    public static readonly string IsBannedHeroNoti = "IsBannedHeroNoti";

    /// <summary>
    /// 현재 레벨
    /// Next명 다음 초월 레벨 달성시 Format명 으로 변경됩니다.
    /// </summary>
    public static readonly string CurrentUpgrade = "CurrentUpgrade";
    /// <summary>
    /// NextUpgrade follows CurrentUpgrade. The key spelled EvolutionForamt must be matched exactly.
    /// </summary>
    public static readonly string NextUpgrade = "NextUpgrade";
    public static readonly string EvolutionForamt = "EvolutionForamt";

    /// <summary>
    /// 획득 시스템 변경 - 상점 결제시 보여질 멘트
    /// </summary>
    public static readonly string ItemStorageDesc1 = "ItemStorageDesc1";
    /// <summary>
    /// The second storage description line, and then generic action keys whose values keep the LOC_
    /// prefix.
    /// </summary>
    public static readonly string ItemStorageDesc2 = "ItemStorageDesc2";
    public static readonly string LOC_Sell = "LOC_Sell";
    public static readonly string LOC_Disassemble = "LOC_Disassemble";
    public static readonly string LOC_Make = "LOC_Make";
    public static readonly string LOC_On = "LOC_On";
    public static readonly string LOC_Off = "LOC_Off";

    #region 영웅챌린지
    /// <summary>
    /// HeroChallenge and UI_HERO_CHALLENGE are different keys and differ in case.
    /// </summary>
    public static readonly string HeroChallenge         = "HeroChallenge";
    public static readonly string UI_HERO_CHALLENGE     = "UI_HERO_CHALLENGE";
    /// <summary>
    /// The field is Goalstep while the stored key is GoalStep. Case must match the table.
    /// </summary>
    public static readonly string Goalstep              = "GoalStep";
    public static readonly string FinalReward           = "FinalReward";
    public static readonly string FinalReward_Desc      = "FinalReward_Desc";
    public static readonly string ChallengeRemainTime   = "ChallengeRemainTime";
    public static readonly string ChallengeNotice       = "ChallengeNotice";
    public static readonly string PowerUpStep           = "PowerUpStep";
    public static readonly string NextGoalStep          = "NextGoalStep";
    public static readonly string HallOfFame            = "HallOfFame";
    /// <summary>
    /// The score and record labels for the challenge. The values themselves come from the caller.
    /// </summary>
    public static readonly string HighScore = "HighScore";
    public static readonly string LastScore = "LastScore";
    public static readonly string LastRecord = "LastRecord";
    public static readonly string Date = "Date";
    public static readonly string Stepup = "Stepup";
    public static readonly string Entered = "Entered";
    public static readonly string ChallengeRankTitle = "ChallengeRankTitle";
    public static readonly string ChallengeResultNotice = "ChallengeResultNotice";
    #endregion

    /// <summary>
    /// 다음 생명력 회복까지 (분/초단위 형식)
    /// </summary>
    public static readonly string ManRegenTimeDisplayState1 = "ManRegenTimeDisplayState1";
    
    /// <summary>
    /// 생명력 (분/초단위) 회복중
    /// </summary>
    public static readonly string ManRegenTimeDisplayState2 = "ManRegenTimeDisplayState2";
    
    /// <summary>
    /// 생명력 가득 참
    /// </summary>
    public static readonly string ManRegenTimeDisplayState3 = "ManRegenTimeDisplayState3";

    /// <summary>
    /// 잠시 중지
    /// </summary>
    public static readonly string ManRegenTimeDisplayState4 = "ManRegenTimeDisplayState4";
}
