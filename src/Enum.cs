using UnityEngine;

// Define
public enum ErrorCode 
{
	#region Error Code
	/// <summary>
	/// Values below zero are failures that carry no game rule. Zero is the only success value, so
	/// callers can test any result against SUCCESS alone.
	/// </summary>
	ERROR_ALREADY_PACKET = -3,
	ERROR_DB_QUERY = -2,
	ERROR_NOT_EXIST_PARAM  = -1 ,
	/// <summary>
	/// SUCCESS is zero, so a default ErrorCode variable or field reads as success until it is set.
	/// </summary>
	SUCCESS  = 0 ,
	NONE = 0, None = 0,
	/// <summary>
	/// From here the values are matched to server replies by number, not by name. Renumbering or
	/// reordering any member changes which reply it matches. Renaming is safe, but the number must
	/// stay.
	/// </summary>
	ERROR_No_user_information  = 1 ,
    ERROR_No_information_Hero  = 2 ,
    ERROR_Link_type_error  = 3 ,
    ERROR_Platforms_factor_error  = 4 ,
    ERROR_Guest_account_does_not_meet_the_conditions  = 5 ,
    ERROR_Already_exists_Account  = 6 ,
    ERROR_Already_exists_Nickname  = 7 ,
    ERROR_Token_not_exists  = 8 ,
    ERROR_MeterialHero_not_exists  = 9 ,
    ERROR_GameGold_shortage  = 10 ,
    ERROR_Table_info_not_exists  = 11 ,
    ERROR_This_is_Hero_hold  = 12 ,
    ERROR_Lottery_Create_is_not  = 13 ,
    ERROR_StoryMode_EnterData_Not  = 14 ,
	ERROR_StoryMode_EnterData_fail  = 15 ,
	ERROR_GameKey_Sub_fail  = 16 ,
	ERROR_Not_Exist_Item  = 17 ,
	ERROR_Max_Item_Enchant  = 18 ,
	ERROR_Exist_Item_Bonus_Option  = 19 ,
	ERROR_Set_Item_Bonus_Option_Type  = 20 ,
	ERROR_Not_Sell_Equip_Item  = 21 ,
	ERROR_Alread_Equip_Item  = 22 ,
	ERROR_Wrong_Equip_Slot  = 23 ,
	ERROR_Not_Exist_UnEquip_Item  = 24 ,
	ERROR_Crystal_Sub_fail  = 25 ,
	ERROR_StoryMode_ClearMap_Difference  = 26 ,
	ERROR_Hero_make_fail  = 27 ,
	ERROR_Account_Exp_not_info  = 28 ,
	ERROR_Not_Evolve_Anymore  = 29 ,
	ERROR_Not_Enough_Hero_Levl  = 30 ,
	ERROR_Not_Enough_Material_Hero  = 31 ,
	ERROR_Not_Awaken_Anymore  = 32 ,
	ERROR_Not_Enough_Awaken_Stone  = 33 ,
	ERROR_SpellToItem_Is_Already_exists  = 34 ,
	ERROR_Spell_Create_fail  = 35 ,
	ERROR_Not_Enough_Skill_Point  = 36 ,
	ERROR_Not_Exist_Skill_Slot  = 37 ,
	ERROR_Not_Skill_LevelUp_Anymore  = 38 ,
	ERROR_Not_Enter_level  = 39 ,
	ERROR_Key_shortage  = 40 ,
  	ERROR_Not_StoryMode_EnterDifficulty  = 41 ,
  	ERROR_Hero_Create_Min_Grade = 42,
	ERROR_Not_Enough_SoulStone = 43,
	ERROR_Not_Enough_Hero_Inventory = 44,
	ERROR_Not_AwakenDungeonUpdate = 45,
	ERROR_Not_AwakenDungeon_Week = 46,
	ERROR_Not_HeroDG_Talbe = 47,
	ERROR_Not_HeroDG_Open = 48,
	ERROR_Init_Data_Version = 49,
	ERROR_Duplication_Login = 50,
	ERROR_SpellsBook_Not_enough = 51,
	ERROR_Invalid_Week_Value = 52,
	ERROR_CREATE_GUEST_SEQ = 53,
	ERROR_ALREADY_LEADER_HERO = 54,
	ERROR_Not_Enough_Item_Inventory = 55,
	ERROR_Too_Much_Material = 56,
	ERROR_Leader_Can_Not_Use_Material = 57,
	ERROR_Max_Hero_Enchant = 58,
	ERROR_Not_Same_trans_index = 59,
	ERROR_Heart_Sub_fail = 60,
	ERROR_Not_Attached_Spell = 61,
	ERROR_Not_Enough_Meterial = 62,
	ERROR_Not_Exist_Spell_Combine_formula = 63,
	ERROR_Not_Exist_Spell_Item = 64,
	ERROR_Not_Posts_Guild_forum = 65,
	ERROR_same_guild_name = 66, // 길드이름 중복 체크
	ERROR_Exists_guild = 67, // 유저가 가입한 길드가 이미 있는 경우
	ERROR_create_guild_fail = 68, // 길드 생성 실패
	ERROR_create_guild_account_level_low = 69, // 길드 생성을 신청한 유저가 기준 레벨보다 낮은 레벨을 가진 경우
	ERROR_join_guild_account_level_low = 70, // 길드 가입을 신청한 유저가 기준 레벨보다 낮은 레벨을 가진 경우
    ERROR_guild_grade_low = 71,// 대상 유저의 길드 등급이 현재 유저의 길드 등급보다 높거나 같은 경우 (권한 거부)
    ERROR_guild_grade_high = 72,// 대상 유저의 길드 등급이 현재 유저의 길드 등급보다 낮은 경우 (권한 거부)
	ERROR_not_guild_member = 73, // 길드 가입 신청한 유저가 길드 군단원이 아닌 경우 (탈퇴하거나 퇴출당한 상태)
    ERROR_seven_days_or_more_unconnected_state = 74,// 치명적 오류 체크
    ERROR_same_change_guild_membergrade = 75,// 치명적 오류 체크
    ERROR_full_guild_elder = 76,// 원로는 정해진 정원수가 넘어가면 가입 불가
	/// <summary>
	/// No value is attached to this failure, so a UI lookup keyed by ErrorCode needs its own entry
	/// for it.
	/// </summary>
	ERROR_guildmaster_change_fail = 77,
	ERROR_Not_guild = 78,// 군단이 아닌 유저가 길드컨텐츠를 사용하려고 하는 경우
	ERROR_max_guild_member = 79, // 길드에 이미 정해진 정원수만큼 채워진 경우
	ERROR_max_guild_join = 80, // 길드에 이미 정해진 정원 이상의 유저가 가입 허가를 기다리고 있는 경우
	ERROR_not_guild_join_user = 81, // 길드 가입 허가를 기다리는 유저의 목록에 대상 유저가 없는 경우
	ERROR_delete_guild_fail = 82, // 길드 삭제 실패
	ERROR_guild_forum_write_fail = 83, // 길드게시판에 글쓰기 실패
  	ERROR_guild_heart_cooltime = 84,// 하트 요청 쿨기간 체크
  	ERROR_min_level = 85,// 하트 보내기 허용 가능한 레벨
  	ERROR_guild_name_is_long = 86,// 길드이름 글자수가 넘어간경우 처리 (7/22)
    ERROR_gold_sub_fail = 87, // 골드차감 오류
    ERROR_heart_shortage = 88, // 하트 오픈재료부족
    ERROR_guild_forum_delete_fail = 89, // 길드글 삭제실패
    ERROR_Not_find_MessageBox = 90,
    ERROR_Not_item_MessageBox = 91,
    ERROR_Fail_SendMessage = 92,
    //GuildRaid
    ERROR_Have_Invalid_SkillPoint = 93,//숙련도 검증 실패
    ERROR_GuildRaid_NotOpenTime = 94,//군단레이드 참여가능시간이 아님
    ERROR_GuildRaid_PlayedCnt__shortage = 95,//군단레이드 결과처리 값 없음

	ERROR_Item_Purchase_Processing = 96,	// 아이템 구매 처리중
	ERROR_Item_Purchase_Invalid_End = 97,	// 아이템 구매 처리중 단말에서 에러 발한 경우 구매복원하지 않는 아이템이면
	ERROR_Not_Exist_Shop_Product_Info = 98,	// 상점 상품 목록이 없는 경우
	ERROR_Shop_Wrong_OS_Type = 99,	// 상점 상품을 구매하려는 단말정보가 다른경우

    // Guild BigBoss
    ERROR_Guild_BigBoss_Ready = 100, // 보스 몬스터 출현 준비 상태
    ERROR_Guild_BigBoss_Start = 101, // 보스 몬스터 출연 시작 (이미 보스가 출연중)
    ERROR_Guild_BigBoss_Recall_type = 102, // 잘못된 하트 보내기 요청
    ERROR_Not_Enough_Guild_Heart = 103,     // 하트 부족

    ERROR_Guild_BigBoss_Search_Fail = 104, // 보스 몬스터 DB 조회 실패 (인게임은 실패)
    ERROR_Guild_BigBoss_Not_Appear = 105, // 보스 몬스터 조회했을때 보스가 없는 상태 (인게임은 실패, 코인 반환 필요)
    ERROR_Guild_BigBoss_Not_Owner = 106,
    ERROR_Guild_BigBoss_Member_CoolTime = 107,

	ERROR_Can_Not_Item_Purchase_OS_Type = 108, // 플랫폼 구매가능상품 아님
	ERROR_Can_Not_Item_Purchase_DATE = 109, // 기간이 맞지 않음

    //군단축출
    ERROR_GuildExile_Not_RaidTime=110, //군단축출 가능시간이 아님

    ERROR_Not_Enough_Crystal = 111, // 크리스탈 부족

    ERROR_Not_Enough_Skill_Init_Count = 112, // 스킬 초기화 - 횟수 부족
    ERROR_Not_Exist_Init_Skill_Point = 113, // 스킬 초기화 - 초기화할 포인트 없음

    //군단 상자
    ERROR_GuildGiftBox_Cool_hat_two_hours= 114,// 군단상자 2시간마다 오픈가능

    ERROR_Invalid_Use_Skill_Point = 115, // 군단 레이드 - 숙련도 부스터 체크

    ERROR_Invalid_Item_Enchant_Repeat_Count = 116, // 아이템 강화 - 횟수가 잘못됨

    ERROR_Hero_UnHold_Not_Leader = 117, // 버릴 영웅이 리더임
    /// <summary>
    /// Value 119 is skipped between this member and the next. Casting 119 from a server reply gives
    /// an unnamed ErrorCode, which ToString shows as digits.
    /// </summary>
    ERROR_User_Is_Not_Same_Guild = 118, // 하트 보내기 - 길드 아님
    ERROR_Can_Not_Item_Purchase_OverCount = 120, // 아이템 구매 - 구매 가능 횟수 초과
    ERROR_Not_Exist_ComsumeType = 121, // 하트 요청 - 잘못된 ComsumeType

    ERROR_Max_daily_heart_Excess = 122, // 하트보내기 - 이미 가능한 횟수 초과
    ERROR_Is_same_buff_type = 123, // 길드아이템 효과 소모 - 이미 있는 버프는 체크
    ERROR_Is_guildbuff_one = 124, // 길드아이템 사용 - 길드버프아이템사용 중계
    ERROR_not_guildgift_box = 125, // 능력자 추천 실패 - 내가 가지고 있는 길드상자(입장권) 없음

    ERROR_Not_Enough_hero_or_Item_Inventory = 126,	//[생단필요] 아이템 & 영웅 공간 부족

    ERROR_Can_Not_Enter_Map = 127,// 입장 가능한 스테이지가 아님
    ERROR_Not_Same_Rental_Price = 128,//대여 가격이 맞지 않음

    ERROR_Not_Same_Leader_hero = 129,// 리더 기사 인덱스가 맞지 않음

    ERROR_Can_Not_BigBoss_Gold_OverCount = 130, // 군단 레이드 - 총 회수 초과에 의한 실패
    ERROR_GuildForum_user_is_not = 131,

    ERROR_Load_Fail_Help_Hero_Info = 132, // 도우미 정보 획득 실패

    ERROR_Guild_Raid_Member_CoolTime = 133, // 하트를 전송하고 쿨타임이 지나지 않았을때 에러


    //////////////////////////////////////////////////////////////////////////
    //친구 요청
    ERROR_My_Friend_Count_Already_Max = 134, // 내 친구(subor) 리스트 인원이 가득 찬 상태
    ERROR_Target_Friend_Count_Already_Max = 135, // 상대 친구(subor) 인원이 가득 찬 상태
    ERROR_Target_Friend_Standby_Accept_Count_Already_Max = 136, // 상대 친구(requestor) 신청 대기 리스트 인원이 가득 찬 상태
    ERROR_Not_Exist_Friend_Standby_Accept_List = 137, // 상대 친구(requestor) 신청 대기 리스트에 내가 없는 상태
    ERROR_Already_Exist_Friend_Request_List = 138,  // 친구 요청을 이미 요청하였음
    ERROR_Already_Exist_My_Friend_List = 139, // 내 친구 subor 리스트에 유저가 이미 있는 상태
    ERROR_Already_Exist_Your_Friend_List = 140, // 유저 친구 subor 리스트에 내가 이미 있는 상태
    ERROR_Not_Exist_My_Friend_List = 141, // 유저 친구 subor 리스트에 내(요청 유저)가 없는 상태
    //친구 요청
    ERROR_Already_Max_Daily_Friend_Del_Count = 142, // 친구 축출 하루 횟수 초과인 상태
    /// <summary>
    /// The comment ties this code to a one-character search term. The client can avoid the round
    /// trip by checking for that length before sending.
    /// </summary>
    ERROR_Friend_Search_Minimum_length = 143, // 친구 찾기 검색어 1글자인 상태

    ERROR_Not_Exist_Friend = 144, // 친구 리스트에 해당 대상이 없음
    ERROR_Can_Not_Visit_YourSelf = 145, // 나 자신을 친구찾기에서 찾는 경우
    ERROR_StoryMode_Helper_CoolTime = 146, // 스토리모드 도우미 - 쿨타임 체크 에러

    ERROR_Treasure_Dungeon_Invalid_Type = 147, // 보물던전 - 유효하지 않은 타입
    ERROR_Treasure_Dungeon_Not_Enough_Level = 148, // 보물던전 - 캐릭터레벨이 입장레벨조건을 안맞춤
    //////////////////////////////////////////////////////////////////////////
    //하트관련
    ERROR_Max_heart_Excess = 149, // 하트 최대 보유량 초과

	ERROR_Arena_not_user_group = 150,	// 플레이어 연합이 발견되지 않음
	ERROR_Arena_not_defence_party = 151,	// 방어팀 구성되어있지 않습니다.
	ERROR_Arena_not_grade = 152,	// 연합 등급이 낮습니다.
    ERROR_Arena_not_into = 153,//플레이어 연합 생성조건 맞지 않음

    ERROR_Hero_UnHold_Not_def_party = 154,  // 방어팀에 있는 영웅 버릴수 없음

    ERROR_Battle_Stone_Not_exists = 155,

	ERROR_BattleStone_Sub_fail = 156,

    ERROR_TimeOver_Arena_PartyRefresh = 157, // 아레나 파티 갈아 엎을 3시간 지났을때 체크
    ERROR_Arena_TargetUserDefPartyChange = 158, // 대상유저 방어파티 변경체크

    ERROR_Instructor_not_enterlevel = 159, // 길드 지도자 능력자 추천시 정보에 맞지않음

    // 하트지급 등등
    ERROR_Not_Exist_Heart_Message = 160, // 하트 정보가 존재하지 않음

    //////////////////////////////////////////////////////////////////////////
    //HeroWiki
    ERROR_Please_Try_Again_Later_HeroWiki = 161,
    ERROR_Please_Try_Again_Later_HeroWiki_Reply = 162,
    ERROR_Not_Exist_HeroWiki_Article = 163,
    ERROR_Not_Exist_HeroWiki_Reply_Article = 164,
    ERROR_Can_Not_HeroWiki_MySelf = 165,
    ERROR_Already_Vote_HeroWiki = 166,
	ERROR_HeroWiki_Block_User = 167,
	ERROR_Can_Not_HeroWiki_Min_Level = 168,
    ERROR_Minium_Size_HeroWiki = 169,
    //////////////////////////////////////////////////////////////////////////
    //다음 아이템/기사 검증값 입니다.

    ERROR_Is_Not_Evolution_Main_Hero         = 170, // 진화 시키기 - 재료 진화기사 인덱스중 진화기사가 아님
	ERROR_Is_Not_Evolution_Sub_Hero         = 171, // 진화 시키기 - 재료 진화기사 인덱스중 보조기사가 아님 (진화없는 기사임)
	//들어간 재료는..  라이트
	ERROR_Is_Not_Enchant_Main_Hero         = 172, // 기사 강화하기 - 강화성공시킬기사 인덱스가 강화기사가 아님
	ERROR_Is_Not_Enchant_Sub_Hero		= 173, // 기사 강화하기 - 재료기사 인덱스 재료기사가 aka_apply_type == AKA  아님
    ERROR_Is_Not_Awaken_Main_Hero          = 174, // 기사 각성하기 - 기사 인덱스 각성기사 아님
    /// <summary>
    /// Value 330 sits among the 170s in source order only. Its place in the numbering is with the
    /// 3xx codes near ERROR_RandomEvolution_Lottery_Create_Fail = 331.
    /// </summary>
    ERROR_Is_Not_RandomEvolution_Main_Hero = 330, // 통합 교체 - 기사 인덱스 각성기사 아님

    ERROR_Not_Available_Party_Hero      = 175, // 파티로 구성된 기사가 스킬 또는 아이템 장착이 가능하지 않음
    ERROR_Can_Not_Equip_Item_Hero       = 176, // 기사가 아이템 장착을 할 수 있는 기사가 아님
    ERROR_Can_Not_Use_Skill_Hero        = 177, // 기사가 스킬 사용할 수 있는 기사가 아님

    ERROR_Not_Duration_Event_SpellsBook = 178, // 기간되지 않는 이벤트참여

    ERROR_Not_Exist_TreasureShop_Product = 179,	// 보물상점 구매 - 해당 상품 없음
    ERROR_Already_Buy_TreasureShop_Product = 180,	// 보물상점 구매 - 이미 한도량 이상 구매
    ERROR_Invalid_Time_TreasureShop_Product = 181,	// 보물상점 구매 - 구매 가능 시간 체크
    ERROR_Invalid_ConsumeType_TreasureShop = 182, // 보물상점 구매 - 재료 타입 잘못됨
    //////////////////////////////////////////////////////////////////////////
    // 아이템 생성
    ERROR_Fail_Create_Item_With_Option = 183,  // 아이템 생성 실패
    ERROR_Invalid_Item_Type_Create_Item_With_Option = 184,  // 아이템 타입 잘못됨
    //////////////////////////////////////////////////////////////////////////
    ERROR_Can_Not_Expand_Anymore_Slot = 185,    //더이상 스킬 슬롯 확장 불가
    //////////////////////////////////////////////////////////////////////////

    ERROR_ArenaRevengeNot = 186,                     //아레나 복수할 대상이 아님
    //////////////////////////////////////////////////////////////////////////

    ERROR_Kavala_Level_Excess = 187, // 유저레벨이 일정하게 넘어가면 안되는경우

    //////////////////////////////////////////////////////////////////////////

    ERROR_Not_Enough_arenapoint = 188, // 아레나 포인트 차감이 0일때 체크

    //////////////////////////////////////////////////////////////////////////

    ERROR_GameKey_Refresh_Fail = 189, // 게임키 갱신 실패

    //////////////////////////////////////////////////////////////////////////
    ERROR_Maxium_Size_HeroWiki = 190, //공략 사이즈 큰지 체크
    ERROR_Already_Complain_HeroWiki = 191, //공략 신고 이미 한 유저인지 체크
    ERROR_BattleStone_Refresh_Fail = 192,//고대유물 정보 리프레시 실패
    ERROR_Change_NickName_Fail_LOGINDB = 193, //닉네임 변경 로긴db문제
    ERROR_Change_NickName_Fail_USERDB = 194,//닉네임 변경 유저db문제
    ERROR_Change_GuildName_Fail_SOCIALDB = 195,//군단 이름 변경 소셜db문제

    //////////////////////////////////////////////////////////////////////////
    //도감
    ERROR_NOT_FOUND_PICTORIAL_HERO_GROUP = 196,
    ERROR_NOT_ACQUIRED_PICTORIAL_HERO_GROUP = 197,
    ERROR_ALREADY_REWARD_PICTORIAL_HERO_GROUP = 198,
    ERROR_NOT_EXIST_GUILD_WAITING_USER = 199,
    //////////////////////////////////////////////////////////////////////////
    //채팅
    ERROR_ChatNotFindChannel = 200,			// 채팅 -> 채팅서버에서 채널 못찾음;
    ERROR_ChatNotEnterChannel = 201,		// 채팅 -> 채팅채널에 들어가있지 않은 유저임
    ERROR_ChatNotChannelInUser = 202,		// 채팅 -> 해당채팅 채널에 유저가 없음
    ERROR_ChatNotFindUser = 203,			// 채팅 -> 해당 채팅 채널에서 유저 찾을수 없음;
    ///////////////////////////////////////////////////////////////////////
    //연간 출석
    ERROR_NOT_FOUND_ACCOUNT_QUEST = 204,		// 연간출석 -> 유저의 연간 출석 정보가 없음
    ERROR_NOT_COMPLETE_QUEST_LEVEL = 205,		// 연간출석 -> 보상단계를 넘어감
    ERROR_INVALID_QUEST_REWARD_LEVEL = 206,		// 연간출석 -> 진행가능한 보상 단계가 아님

    //////////////////////////////////////////////////////
    //NPC수송선
    ERROR_INVAILD_DICE_TYPE = 207,		// 주사위돌리기 -> 정상적인 주사위 타입이 아님
    ERROR_INVAILD_POWER_GUAGE = 208,		// 주사위돌리기 -> 정상적인 파워게이지 수치가 아님
    ERROR_NOT_ENOUGH_DICE = 209,			// 주사위돌리기 -> 주사위 부족
    ERROR_ALREADY_BETTING_BLOCK = 210,			// 선수금베팅 -> 이미 베팅한 상태에서 또 베팅을 신청
    ERROR_INVALID_BETTING_STATE = 211,			// 베팅 -> 베팅이 가능 상태가 아님
    ERROR_CANT_BETTION_BLOCK = 212,			// 선수금베팅 -> 본인의 위치에 베팅이 불가능함
    ERROR_INVALID_DICE_COUNT = 213,			// 주사위 돌리기 -> 주사위 갯수 부족

    //////////////////////////////////////////////////////
    // 능력자 옵션 정보 찾기 실패
    ERROR_INVALID_ITEM_BONUS_OPTION = 214, // 해당 인덱스의 능력치 옵션정보가 존재하지 않음
                                           ///////////////////////////////////////////////////////
                                           // 튜토리얼 
    ERROR_ALREADY_REWARD_TUTORIAL = 215,		// 이미 튜토리얼 보상 받았음
    ERROR_INVALID_TUTORIAL_INDEX = 216,		// 해당 인덱스의 튜토리얼 보상정보가 존재하지 않음
    ///////////////////////////////////////////////////////
    // 컨텐츠 오픈 시간
    ERROR_NOT_OPEN_CONTENTS = 217,

    ///////////////////////////////////////////////////////
    // 출첵
    ERROR_ALREADY_ATTENDANCE = 218,

    ///////////////////////////////////////////////////////
    // 이벤트
    ERROR_NOT_FOUND_EXCUTE_EVENT     = 219,
    /// <summary>
    /// Values 221 to 229 are unassigned. Coupon codes start at 230.
    /// </summary>
    ERROR_ALREADY_COMPLETE_EVENT = 220,

    ///////////////////////////////////////////////////////
    // 쿠폰
    ERROR_INVALID_COUPON    = 230, // 유효하지 않은 쿠폰
    ERROR_USE_COUPON        = 231,  // 이미 사용한 코드 사용 불가
    ERROR_NOT_USE_TIME_COUPON = 232,  // 상용 기간 전 사용 불가
    ERROR_USE_END_COUPON        = 233,

    ERROR_NotYet_BigBoss_Summon_tCoolTime = 234,

    ERROR_INVALID_EVENT_TYPE           = 235,    // 정의되지 않은 이벤트

	ERROR_BLOCK = 236,

    ERROR_Not_Enough_ClearTicket = 237, // 소탕권 없음
    ERROR_ClearTicket_Sub_fail = 238,	// 소탕권 차감 실패

    

		//////////////////////////////////////////////////////
	// 비공개 테스트 
	ERROR_INVALID_BETA_KEY           = 300,    
	ERROR_ALREADY_USE_BETA_KEY           = 301,                                           

	// Secret Key
	ERROR_INVALID_SECRET_KEY           = 302,

	ERROR_INVALID_TABLE_VERSION        = 303, // 어뷰저 
	ERROR_Minium_Size_Nickname = 304,//닉네임  길이 정상적으로 정해준 길이보다 작은경우
    ERROR_Maxium_Size_Nickname = 305,//닉네임  길이 정상적으로 정해준 길이보다 큰경우
    ERROR_Minium_Size_Guild_Name = 306, //길드이름 최소길이가 정상적으로 정해준 길이보다 작은경우
	ERROR_Minium_Size_Guild_Board = 307,//길드 정상적으로 정해준 길이보다 작은경우
    ERROR_Maxium_Size_Guild_Board = 308, //길드 정상적으로 정해준 길이보다 큰경우
    ERROR_Minium_Size_Guild_Message = 309,//길드 건의사항 정상적으로 정해준 길이보다 작은경우
    ERROR_Maxium_Size_Guild_Message = 310,//길드 건의사항 정상적으로 정해준 길이보다 큰경우
    ERROR_Minium_Size_Guild_Greeting = 311,// 길드 소개 정상적으로 정해준 길이보다 작은경우
    ERROR_Maxium_Size_Guild_Greeting = 312,//길드 소개 정상적으로 정해준 길이보다 큰경우
	ERROR_Chat_Size = 313,// 채팅길이 검증
	ERROR_INCLUDE_SPACE = 314,// 닉네임, 길드이름에 공백이 포함되있는 경우

	//////////////////////////////////////////////////////
	// growth package
	ERROR_ALREADY_BUY_GROWTH_PACKAGE  = 315,
	ERROR_NOT_YET_BUY_GROWTH_PACKAGE  = 316,
	ERROR_NOT_ENOUGH_ACCOUNT_LEVEL  	= 317,
	ERROR_ALREADY_REWARD_GROWTH_PACKAGE  = 318,

    ERROR_RandomEvolution_Lottery_Create_Fail = 331, // 통합 교체 - 잘못된 진화기사 인덱스

	ERROR_Already_Buy_product_id = 332,
	ERROR_purchase_goods_send_fail = 333,	//상품전송 실패
	ERROR_purchase_not_goods = 334,			//구매하고자 했던 상품이 존재하지 않음
	ERROR_NoReady_Token = 335,				// 수신준비 완료상태가 아님(LOCK)
	ERROR_purchase_item_fail = 336,			// 잘못된 로긴계정
	ERROR_KAKAO_AUTH_FAIL = 337,			//카카오 계정 인증 실패
	ERROR_CAN_NOT_LEAVE_GUEST = 338,		// 게스트로 로그인된 유저 탈퇴하기 불가능
	ERROR_NOT_EXIST_ACCOUNT_LINK = 339,			// 카카오톡 연동된 계정이 없음
	ERROR_KAKAO_FRIEND_INVITE_COOLTIME = 340,		// 카카오 - 친구 초대 쿨타임 

	ERROR_KAKAO_FRIEND_DAILY_INVITE_COUNT_OVER = 341,	//카카오 - 친구 초대 횟수 초과
	ERROR_KAKAO_GROUP_DAILY_INVITE_COUNT_OVER = 342,	//카카오 - 군단 초대 횟수 초과
	ERROR_KAKAO_GROUP_INVITE_COOLTIME = 343,			// 카카오 - 군단 초대 쿨타임 

	ERROR_EXIST_ACCOUNT_LINK_LEAVE = 350,		//이미 연동해제가 되어있지 않음
	ERROR_NOT_EXIST_ACCOUNT_LINK_LEAVE = 351,	//연동해제되어있음- 즉 연동된 정보가 없음
	ERROR_NOT_BILLING_PURCHASE	= 352,	// 상점에서 가져온 구매내역이 오류(계정 문제)

	ERROR_KAKAO_EMOTION_NOT_TARGET_USER		= 353,	// 카카오 이모티콘 - 송신 대상이 아님	
	ERROR_KAKAO_EMOTION_ALREADY_GET			= 354,	// 카카오 이모티콘 - 이미 수신한 기간내 유저
	ERROR_KAKAO_EMOTION_END					= 355,	// 카카오 이모티콘 - 이벤트 끝난상태
																						

	ERROR_ALREADY_REWARD_STAGE_STAR = 356,	// 별 스테이지 - 이미 보상을 받음
	ERROR_NOT_ENOUGH_STAR_COUNT = 357,		// 별 스테이지 - 보상 가능한 별의 수가 부족

	ERROR_NOT_EXIST_HERO= 358,						// 기사 존재 하지 않음
	ERROR_NOT_ENOUGH_MATERIAL_HERO= 359,			// 기사 재료 부족
	ERROR_INVALID_MATERIAL_HERO_SEQ= 360,			// 잘못된 기사 식별자
	ERROR_LOCK_MATERIAL_HERO= 361,					// 이미 잠긴 기사
	ERROR_INVALID_MATERIAL_HERO= 362,				// 잘못된 기사
	ERROR_INVALID_FORMULA_INDEX= 363,				// 잘못된 스펠 조합 식별자
	ERROR_GuildJoin_Not_RaidClosing = 364,         //군단가입 가능한 시간 아님
    ERROR_GuildLeave_Not_RaidTime = 365,           //군단탈퇴 가능 시간 아님

	ERROR_KAKAO_RESTORE_NOT_GOODS = 366,			//카카오계정 연동 시 상태 체크

    ERROR_GuildHeartDonate_Not_RaidTime = 367,      //하트 보내기 가능 시간 아님


	ERROR_Arenabanpick_to_defparty_ = 368,    //진화, 강화, 각성으로 인한 오류 체크
	ERROR_Areanbanpick_to_Evolution = 369, //진화, 강화, 각성으로 인한 오류 체크
	ERROR_Areanbanpick_to_modestart = 370, //진화, 강화, 각성으로 인한 오류 체크

	ERROR_HeroDg_not_enter = 371,					//유령의 탑 32층 입장불가
    ERROR_Not_Sell_Hold_Item = 372, // 아이템 파괴 실패
    ERROR_Not_Random_Evolution_Hold_Hero = 373, // 통합교체 권한이 없는 홀드 기사임(신화,신전,ng)
    ERROR_Not_delete_hold_item = 374, // 아이템 파괴 실패 - 착용한 해당 아이템 삭제 불가

    ERROR_Exist_MaterialHero_Equip_hold_item = 375, // 스킬슬롯 제거 - 장착 중인 스킬 아이템 제거 불가

	ERROR_Max_gamekey_Excess = 376,			//게임 키 최대 초과

    ERROR_Not_Exist_Item_Slot_Group = 377,   // 아이템 슬롯 확장 - 확장 슬롯 인덱스가 지정한 것과 다름
    ERROR_Already_Use_Item_Slot_Group = 378, // 아이템 슬롯 확장 - 이미 확장된 슬롯임

	/// <summary>
	/// The name points to coupons, but the comment matches the one on ERROR_KAKAO_EMOTION_END. Go
	/// by the value, 379, when matching server replies.
	/// </summary>
	ERROR_USER_END_COUPON					= 379,	// 카카오 이모티콘 - 이벤트 끝난상태


    ERROR_NOT_EXIST_DLL_CODE                = 380,  // 게임 시작 - dll 파일 검증 에러
    ERROR_NOT_EXIST_STATISTICS_DATA         = 381,  // 게임 시작 - 게임 지표 데이터 초기화 에러

    ERROR_STATISTICS_DATA_INITIALIZING      = 382,  // 게임 시작 - 게임 지표 초기화 중

    ERROR_Hero_Combine_cooltime = 383, //유령의 탑

    ERROR_IS_NOT_EVENT_MAP = 384,                   // 이벤트 스테이지가 아님
    ERROR_NOT_OPEN_EVENT_MAP = 385,                 // 이벤트가 오픈되지 않음
    ERROR_CANNOT_USER_INSTANT_COMPLETE = 386,       // 즉시완료 사용 불가
    ERROR_CANNOT_CONTRACT_DEATHKNIGHT = 387,        // 죽음의기사 교환 불가
    ERROR_ALREADY_OWN_DEATHKNIGHT = 388,            // 해당 죽음의기사 소유중
    ERROR_NOT_ENOUGH_CURRENCY = 389,                // 재화 부족
    ERROR_INVALID_CURRENCY_TYPE = 390,              // 잘못된 재화
    ERROR_SAME_DEATHKNIGHT_MATERIAL_HERO = 391,     // 죽음의기사 재료는 같은 타입을 지닐 수 없음
    ERROR_NOT_FOUNT_DEATHKNIGHT_MATERIAL_HERO = 392,// 죽음의기사 재료 기사 없음
    ERROR_INVALID_CONDITION_DEATHKNIGHT_MATERIAL_HERO = 393,    // 죽음의기사 재료 기사 조건 불충분
    ERROR_INVALID_CONDITION_DAATHKNIGHT_HERO = 394,             // 죽음의기사 승급 조건 불충분
    ERROR_NOT_DEATHKNIGHT_HERO = 395,               // 죽음의기사가 아님
    ERROR_ALREADY_MAX_DEATHKNIGHT_FLOOR = 396,      // 최대층임
    ERROR_INVALID_MASTERY_HERO = 397,               // 통달 가능하지 않은 기사임
    ERROR_ALREADY_MAX_MASTERY = 398,                // 이미 통달함

    ERROR_Spell_Grant_Not_Same_Option = 400,        // 아이템 부여 - 동일한 옵션에 같은 조건의 장비만 합성 가능

	ERROR_Duplicate_Hero_Group_Index = 401,			// 영웅 그룹 인덱스 중복됨
	/// <summary>
	/// Values 399, 402 to 499 and the jump from 401 to 500 are gaps, not ranges. The next value has
	/// no numeric tie to the one before it.
	/// </summary>
	ERROR_Can_Not_GuildRaid_With_Member = 500,		// 아레나 수비덱에서 해당 영웅 인덱스 사용여부

	ERROR_Can_Not_Use_Hero = 501,	//기사 정보가 다름 , 회수하려는 기사가 방어 ,보물 던전 시 사용 됨

	ERROR_MAX_GUILD_LEAVE = 502,	//하루에 군단 탈퇴 최대 횟수
    ERROR_MAX_GUILD_LEAVE_MEMBER = 503,	//하루에 탈퇴 가능한 인원 초과

	//군단연구
	ERROR_ALREADY_EXIST_RESOURCE_RESEARCH = 504, //이미연구중
	ERROR_NOT_YET_RESOURCE_RESEARCH = 505, //연구중이아님
	ERROR_NOT_ENOUGH_EXP_POTION = 506, //경험의포션 부족
	ERROR_Can_Not_Compose_Hold_Hero = 507, // 홀드된 영웅은 조합할 수 없습니다.
	ERROR_Can_Not_Compose_Material_Hero_Type = 508, // 뉴 영웅 조합 - 잘못된 재료 영웅의 타입

	ERROR_Can_Not_Compose_Main_Hero_Type = 509, // 뉴 영웅 조합 - 잘못된 메인 영웅의 타입
	ERROR_Can_Not_Compose_Material_Hero_Grade = 510, // 뉴 영웅 조합 - 잘못된 재료 영웅의 등급 조건 부적합
	ERROR_Can_Not_Compose_Material_Hero_Level = 511, // 뉴 영웅 조합 - 잘못된 재료 영웅의 레벨 조건 부적합
	ERROR_Can_Not_Compose_main_Hero_Grade = 512, // 뉴 영웅 조합 - 메인 영웅의 등급 조건이 부적합
	ERROR_Can_Not_Compose_main_Hero_Level = 513, // 뉴 영웅 조합 - 잘못된 현재 레벨은 변경되지 않습니다.
	ERROR_Can_Not_Compose_main_Hero_Awaken_Level = 514, // 뉴 영웅 조합 - 메인 영웅의 각성 조건이 부적합
    ERROR_PersonalRaid_not_same_boss = 515, // 유효하지 않은 영웅
	ERROR_EXIST_Duplication_Hero = 516, // 중복 영웅 인덱스 발생

	ERROR_GUILD_MESSAGE_PUSH_COOLTIME = 517,		// 길드 관련

	ERROR_IS_NOT_EXIST_RESOURCE_RESEARCH = 518, //군단연구실 없음

	ERROR_ALREADY_COMPLETE_RESOURCE_RESEARCH = 519, //이미연구중입니다

//영웅창고 시스템 정의되지 않았던 에러 추가
    ERROR_HEROWAREHOUES_IN_NOT_HOLD = 520, //홀드된 영웅없음
    ERROR_HEROWAREHOUES_IN_NOT_GRADE = 521,	 //등급 부족
    ERROR_HEROWAREHOUES_IN_NOT_LEVEL = 522,  //레벨 부족
    ERROR_HEROWAREHOUES_IN_NOT_AWAKEN = 523,  //각성 부족
    ERROR_HEROWAREHOUES_OUT_NOT_HERO = 524,   //홀드된 영웅없음

    ERROR_SUMMON_POINT_NOT = 525, // 소환석판스킬 - 교환 포인트 부족

    ERROR_UNEQUIP_SEAL_ITEM = 526, // 아이템 봉인 (능력자 강제 해제됨)
    ERROR_NOT_EQUIP_ITEM = 527, // 아이템 봉인 - 착용중인 아이템 아님
    ERROR_NOT_SEAL_ITEM = 528, // 봉인 해제 - 봉인한 아이템 아님
    ERROR_ALREADY_SEAL_ITEM = 529, // 이미 봉인한 아이템
    ERROR_NOT_ENOUGH_UNSEAL_ITEM = 530, // 봉인해제 - 봉인 해제될 대상 아이템이 부족
    ERROR_CAN_NOT_UNSEAL_ITEM = 531, // 봉인 해제 - 봉인 해제될 대상 아이템은 단일 아이템이랑 불가
    ERROR_INVALID_MATERIAL_ITEM_COUNT = 532, // 아이템 강화 - 잘못된 재료아이템 개수

    ERROR_NOT_ENOUGH_GUILDRAID_RESTORE_COUNT = 533, // 군단 레이드 보상 - 복구 횟수 부족
    ERROR_BIGBOSS_SUMMON_BAN_STATE = 534, // 빅 보스 소환 - (또는 하트보내기) 불가

    ERROR_CANNOT_PRECEDE_INTANTCOMPLETE = 535, // 용병단 파견 - 선행 조건에서 즉시완료 사용 불가
    ERROR_NOT_ENOUGH_STAGE_STAR = 536, // 별 스테이지 - 별 부족 (별 스테이지 보상)

    ERROR_NOT_ENOUGH_ESSENCE = 537, // 정기 교환 - 보유한 정기 부족
    ERROR_INVALID_ESSENCE_TYPE = 538, // 정기 교환 - 정의되지 않은 정기 타입
    ERROR_INVALID_ESSENCE_CONVERT_COUNT = 539, // 정기 교환 - 유효하지 않은 교환 횟수

    //군단전//////////////////////////////
    ERROR_GUILDWAR_NOT_APPLYDAY = 550, // 군단전 - 신청가능한 요일이 아님
    ERROR_GUILDWAR_NOT_MEMBER_GRADE = 551, // 군단전 - 군단원이 가질수 있는 최고 등급
    ERROR_GUILDWAR_NOT_MEMBER_COUNT = 552, // 군단전 - 유리한 대전표 출현 군단원숫자 부족
    ERROR_GUILDWAR_NOT_LOAD_MEMBER = 553, // 군단전 - 군단원 정보를 로드하지 못함
    ERROR_GUILDWAR_MISS_GUARD_POSITION = 554, // 군단전 - 유리한 대전표에 위치한 군단원만 수성가능 등급
    ERROR_GUILDWAR_NOT_ING = 555, // 군단전 - 군단전 진행중이 아님
    ERROR_GUILDWAR_NOT_STAR = 556, // 군단전 - 별획득이 가능한 상태가 아님(작전 배치 중)
    ERROR_GUILDWAR_NOT_MY_PLAYED_COUNT = 557, // 군단전 - 공격가능 횟수 초과
    ERROR_GUILDWAR_NOT_TARGET = 558, // 군단전 - 공격 대상이 아님
    ERROR_GUILDWAR_ANOTHER_TARGET = 559, // 군단전 - 다른 대전표 상대임
    ERROR_GUILDWAR_BATTLETIME_OVER = 560, // 군단전 - 시간제한에 의한 실패
    ERROR_GUILDWAR_COPY_NOT_DEF_PARTY = 561, // 군단전 - 복사 불가능(작전 배치 중이지 않음)
    ERROR_GUILDWAR_NOT_JOIN_OR_EXIT_GUILD = 562, // 군단전 - 중간에 가입한 군단 //탈퇴
    ERROR_GUILDWAR_APPLYDAY_DO_NOT_EXIT_ATTAER = 563, // 군단전 - 신청요일인데 해당 정보가 존재하지 않음
    ERROR_GUILDWAR_TO_TARGET_MANY_ATTACK = 564, // 군단전 - 대상 세트 최대 공격 초과
    ERROR_ALREADY_APPLY_TAKE_STAR = 565, // 군단전 - 길드 버프로 인한 이미 별을 먹은 상황
    ERROR_GUILDWAR_NOT_APPLY_GUILD = 566, // 군단전 - 신청가능 군단 아님
    ERROR_GUILDWAR_OVER_ATTACK_PER_GUILD = 567, // 군단전 - 가이드 공격시 횟수 초과
    ERROR_GUILDWAR_NOT_GUARD_MEMBER = 568, // 군단전 - 수성 가능한 유저 아님

    ERROR_PersonalRaid_CanNotLevel_enter = 600, // 개인레이드 - 입장가능 캐릭터 레벨 아님
    ERROR_PersonalRaid_CanNotTime_enter = 601, // 개인레이드 - 입장가능 시간 아님
    ERROR_PersonalRaid_CanNotData_enter = 602, // 개인레이드 - 입장가능한 데이터타입 아님
    ERROR_PersonalRaid_CanNotItem_enter = 603, // 개인레이드 - 입장가능한 재료 부족
    ERROR_PersonalRaid_shortage = 604,

	//윈이너즈컵///////////////////////
	ERROR_WINNERSCUP_INVALID_WORLD_INDEX = 650,			// 유효하지 않은 대회 인덱스임
	ERROR_WINNERSCUP_NOT_APPLYDAY = 651,            //  신청기간이 아님
	ERROR_WINNERSCUP_ALREADY_APPLY = 652,            //  이미 신청한 유저
	ERROR_WINNERSCUP_NOT_FOUND_ARENA_LEAGUE = 653,            //  유저리그가 존재하지 않음
	ERROR_WINNERSCUP_NOT_APPLY_USER = 654,            //  신청 유저가 아님
	ERROR_WINNERSCUP_NOT_MATCH_ROUND = 655,            //  경기를 할 수 없는 라운드
	ERROR_WINNERSCUP_INVALID_ROUND_INDEX = 656,            //  라운드 번호가 이상함
	ERROR_WINNERSCUP_NOT_FOUND_ROUND_INFO = 657,            //  라운드 정보가 없음
	ERROR_WINNERSCUP_NOT_FOUND_DEF_PARTY = 658,            //  방어 영웅 정보 없음
	ERROR_WINNERSCUP_NOT_FOUND_BANPICK = 659,            //  밴픽 정보 없음
	ERROR_WINNERSCUP_INVALID_ROUND = 660,            //  유효하지 않은 라운드
	ERROR_WINNERSCUP_INVALID_TARGET = 661,            //  유효하지 않은 타겟
	ERROR_WINNERSCUP_CANNOT_ATTACK_TARGET = 662,            //  공격불가 타겟
	ERROR_WINNERSCUP_INCLUDE_BANPICK_HERO = 663,            //  금지된 영웅이 포함됨
	ERROR_WINNERSCUP_INVALID_LAST_ROUND = 664,            //  잘못된 순서의 공격요청
	ERROR_WINNERSCUP_CHANGE_TARGET_PARTY = 665,            //  대상 군단원 방어 덱 변경됨
	ERROR_GUILDRAID_MAX_KILL = 666,			//군단레이드 몬스터 많이 죽임00 몬스터 30반이상 일경우
	ERROR_MAX_EXPAND_KAVALA_SLOT = 667, // 카발라 최대 확장수량
	ERROR_INVALID_KAVAKA_SLOT = 668, // 잘못된 카발라 슬롯 정보
	ERROR_INVALID_KAVAKA_CATEGORY = 669, // 잘못된 카발라 분류

	ERROR_CONTENT_SWITCHING_LOCK = 670,	// 컨텐츠 전환 잠시 막기 활성화
	ERROR_INVALID_HERO_GROUP_INDEX = 671,	//유효하지 않은 영웅 그룹 인덱스
	//////////////////////////////////////////////////////
    // 각성 던전
	ERROR_MAX_AWAKEN_DUNGEON_CLEAR_COUNT = 672,	//각성던전 - 클리어 횟수가 모두 초과됨
	ERROR_NOT_FOUND_AWAKEN_DUNGEON_CLEAR_COUNT = 673,	//각성 던전 - 잘못된 클리어 횟수 찾기 오류
	ERROR_REMAIN_AWAKEN_DUNGEON_CLEAR_COUNT = 674,	//각성 던전 - 리셋횟수가 남아있어서 그대로 사용
    //////////////////////////////////////////////////////
    ERROR_ALEADY_MAX_AWAKEN_DUNGEON_RESET_COUNT = 675,	//각성 던전 - 리셋횟수 모두 사용됨

    ERROR_Not_Enough_AsPoint = 676,	//업적 - 획득한 업적 포인트 부족
    //////////////////////////////////////////////////////
    ERROR_OVER_MAX_SLOT_NAME = 677,	//카발라- 글자수 12자
    //////////////////////////////////////////////////////
    ERROR_INVALID_DEFENSE_MODE = 678, // 기사 20인 - 지정된 방어모드가 아님

    ///////////////////////////////////////////////////////
    // 카발라
    ERROR_ALREADY_INIT_KAVALA_SLOT = 679,           // 카발라 - 확장 슬롯 초기화됨
    ERROR_ALREADY_INIT_REINFORCE = 680,           // 카발라 - 강화 레벨 초기화됨
    ERROR_NOT_FOUND_STORAGE_ITEM = 681,           // 영구창고 - 찾을수 없는 아이템
    ERROR_OVER_MAX_CREATE_STORAGE_ITEM = 682,           // 영구창고 - 확장 슬롯 초기화됨
                                                        //////////////////////////////////////////////////////
    ERROR_Not_Max_Item_Enchant = 683,

	// 제련
    ERROR_NOT_ENOUGHT_SMELT_POINT           = 684, // 제련 포인트 부족
    ERROR_NOT_FOUND_SMELT_OPTION            = 685, // 제련 옵션 없음
    ERROR_NOT_FOUND_SEMLT_OPTION_GRADE = 686, // 제련 옵션 없음
    ERROR_MAX_SMELT_OPTION_GRADE = 687, // 제련 옵션 최대

	ERROR_INVALID_TEAM_INDEX = 688, // 군단전 - 잘못된 군단전 구분 수
	ERROR_ALREADY_GUILDWAR_APPLY_MEMBER = 689, // 군단전 - 군단원 변경 제한임
	ERROR_INVALID_GUILDWAR_TEAM_COUNT = 690, // 군단전 - 잘못된 군단전 세트 팀 수
	ERROR_INVALID_MATCH_TARGET = 691, // 군단전 - 잘못된 대상 군단
	ERROR_DUNGEON_COLOSSEUM_CLOSE = 692,

    ///////////////////////////////////////////////////////
    // add event
    ERROR_ALREADY_RECEIVE_EVENT     = 800,

	///////////////////////////////////////////////////////
	// auth
	ERROR_AUTH_ALREADY_LINKED     = 901,
	ERROR_AUTH_ACCOUNT_CREATE_FAIL     = 902,
	ERROR_AUTH_GENERAL_EXCEPTION     = 903,
	ERROR_AUTH_FACEBOOK_ERROR     = 904,
	ERROR_AUTH_GAMECENTER_ERROR     = 905,
	ERROR_AUTH_NOT_SUPPORTED_LINK_TYPE     = 906,
	ERROR_AUTH_SEQ_MISMATCH     = 907,
	ERROR_AUTH_ACCOUNT_EXIST     = 908,
	ERROR_AUTH_VERIFY_FAIL     = 909,
	ERROR_AUTH_WARNING_OVERWRITE     = 910,
	ERROR_AUTH_NOT_FOUND_GUEST_ACCOUNT       = 911,
	ERROR_AUTH_ALREADY_CREATE_MEMBERSHIP     = 912,
    ERROR_AUTH_NOT_MATCH_MEMBERSHIP     = 913,

	///////////////////////////////////////////////////////
	// event web
    ERROR_EVENT_WEB_START           = 7000,
    ERROR_INVALID_HTTP_PROTOCOL     = 7001,   // error code http return protocol
    ERROR_INVALID_TOKEN             = 7002,   // error code
    ERROR_DISMATCH_QUIZ_ANSWER      = 7003,   // error code
    ERROR_BEFORE_EVENT              = 7004,   // error code
    ERROR_CLOSE_EVENT               = 7005,   // error code
	ERROR_CREATE_TOKEN_FAIL					= 7006,		// 토큰 생성 실패
	ERROR_ALREADY_GET_REWARD_ATTENDANCE		= 7007,		// 이미 출석 보상 받았음
	

	//event web은 server golang이라 genPublic 되지 않으니 수동으로 추가
	ERROR_INVALID_EVENT_ID           = 7008, // 잘못된 이벤트	
	ERROR_INVALID_EVENT_CONDITION_ID = 7009, // 잘못된 이벤트 조건 
	ERROR_NOT_COMPLETE_EVENT         = 7010, // 완료되지 않은 이벤트
	ERROR_INVALID_EVENT_REWARD_STEP  = 7011, // 이벤트 스텝 오류
	ERROR_ALREADY_GET_REWARD_EVENT   = 7012, // 이미 이벤트 보상 완료
	ERROR_NOT_COMPLETE_CONDITION     = 7013, // 완료되지 않은 이벤트 컨디션
	ERROR_INVALID_EVENT_STATE		 = 7014, //완료가 안되거나 없는 컨디션정보[이벤트 스텝각 체크 오류]
	ERROR_ALREADY_MAX_COUNT = 7015, // 달성 횟수 완료됨
	/// <summary>
	/// This is an end marker, not a reply. Any new event-web code must have a value below 7100 to
	/// be caught by a range test.
	/// </summary>
	ERROR_EVENT_WEB_END             = 7100,

	//////////////////////////////////////////////////////
	// app shutdown
    ERROR_APP_SHUTDOWN_START        = 8000,
    ERROR_APP_SHUTDOWN_INVALID_AD_ID= 8001,
    ERROR_SpeedHack_Check           = 8002,

    ERROR_APP_SHUTDOWN_DISCONNECT_BY_ACCOUNT_BLOCK = 8003,
    ERROR_DAMAGE_HACK_CHECK         = 8004,
    ERROR_DPS_HACK_CHECK            = 8005,
    ERROR_SHUTDOWN_Dll_Code         = 8006,

    /// <summary>
    /// This is an end marker only. Nothing in the shown code sends 8999 as an actual reply.
    /// </summary>
    ERROR_APP_SHUTDOWN_END          = 8999,

	///////////////////////////////////////////////////////
    // restart
    ERROR_Restart_Start             = 9000,
    ERROR_Restart_New_Data_File     = 9001,
    ERROR_Restart_Server_Kick       = 9002,
    ERROR_Restart_Run_Kakao_Unlink  = 9003,
    ERROR_Restart_hero_overlap     = 9004,
    ERROR_Restart_Account_Changed   = 9005,
	/// <summary>
	/// This is an end marker. The scenario codes that follow start at 10001, outside this range, so
	/// a restart range test never catches them.
	/// </summary>
	ERROR_Restart_End               = 9999,

	///////////////////////////////////////////////////////
	// scenario
	ERROR_SCENARIO_Not_Enough_Hero		= 10001,	// 시나리오실패 -  기사 부족
	ERROR_SCENARIO_Not_Enough_Item		= 10002,	// 시나리오실패 - 아이템 부족
	ERROR_SCENARIO_Not_Open_Story_Map = 10003,	// 시나리오실패 - 오픈된 맵이 아님
	ERROR_SCENARIO_Not_Enough_SpellsBook = 10004, // 시나리오실패 - 스펠북 부족
	ERROR_SCENARIO_Not_Enough_SoulStone = 10005, // 시나리오실패 - 영혼의보석 부족
	ERROR_SCENARIO_Not_Enough_Grant_Spell_Item = 10006, // 시나리오실패 - 부여 아이템 부족
	ERROR_SCENARIO_Not_Exist_Goal_SpellIndex_SpellCombine = 10007, // 시나리오실패 - 목표스펜인덱스로 해당 부여조합식 없음
	ERROR_SCENARIO_Not_Exist_Spell_Item = 10008, // 시나리오실패 - 잘못된 스펜 인덱스에 해당하는 아이템 없음
	ERROR_SCENARIO_Not_Exist_User = 10009, // 시나리오실패 - 존재하지 않는 유저
	#endregion
}

// struct
public struct FriendInfo_Simple
{
    /// <summary>
    /// This is a user identifier kept as a 64-bit long. Narrowing it to int can overflow.
    /// </summary>
    public long uid;            // userUID
    /// <summary>
    /// This is kept apart from uid. The two are different keys and cannot be swapped for each
    /// other.
    /// </summary>
    public int db_index;        // 유저 DB Index

    ///////////////////////////////////
    // 표시 정보                      //
    public string nickName;		// 닉네임
    public int AccountLevel;	// 유저 레벨
    /// <summary>
    /// The heroIndex, heroGrade, heroLevel, heroUpgrade and heroDeathKnightLevel fields describe
    /// one hero together. Set them as a set.
    /// </summary>
    public int heroIndex;		// 위치에 설정된 기사 인덱스
    public int heroGrade;		// 기사 등급
    public int heroLevel;		// 기사 레벨
    public int heroUpgrade;		// 기사 진화단계
    public int heroDeathKnightLevel;	// 기사 죽음의 기사 승급
}
#region Variables

/// <summary>
/// This class holds compile-time constants for the login service. Because they are const, their
/// values are copied into every assembly that uses them, so changing one means rebuilding those
/// callers.
/// </summary>
internal static class GLinkConfig
{
    #region Class Variables

    /// <summary>
    /// Neo ID에서 발급받은 키.
    /// 'Neo ID > Dev Center > Content management > Native App'에서 확인 가능.
    /// </summary>
    public const string NeoIdConsumerKey = "YOUR_NEO_ID_CONSUMER_KEY";

    /// <summary>
    /// ICL에서 발급받은 커뮤니티 id 
    /// 'GercLog_생성_규칙_정리.xlsx' 참고
    /// </summary>
    public const int CommunityId = 0;
    public const string Language = "";

    #endregion
}
#endregion
#region Variables

/// <summary>
/// achievement/leaderboard 에 대한 gpgs id 를 상수로 모아 놓은 class
/// </summary>
public static class GPGSIds
{
	#region Variables

	/// <summary>achievement_test1</summary>
	public const string achievement_test1 = "YOUR_ACHIEVEMENT_ID";
	#endregion
}
#endregion
#region Delegate Methods

/// <summary>
/// This is the callback type for handing over a single GameObject. The callee receives the
/// reference and does not own a copy.
/// </summary>
public delegate void GameObjectDelegate(UnityEngine.GameObject Go);
#endregion
#region Delegate Methods

/// <summary>Delegated for getting trigger events from a path.</summary>
///	<param name="p">Pointer to the Path object from which this delegated is called</param>
/// <param name="currentPosition">The current position of the object hooked up to the GCN. The return value should be based on this position.</param>
/// <returns> A piece of the path near the current position</returns>
public delegate Vector3[] GetNextTargetDelegate(Pathfinding.Path p, Vector3 currentPosition);
#endregion
#region Enums

/// <summary>
/// The different kinds of heuristics.
/// See A*#Heuristic_Opt for more information
/// </summary>
public enum Heuristic
{
	/// <summary>
	/// Manhattan sums the axis distances. From (0,0) to (3,4) it gives 7.
	/// </summary>
	Manhattan,
	/// <summary>
	/// DiagonalManhattan lets diagonal steps count toward the distance, so its value lies between
	/// Manhattan and Euclidean.
	/// </summary>
	DiagonalManhattan,
	/// <summary>
	/// Euclidean is the straight-line distance. From (0,0) to (3,4) it gives 5.
	/// </summary>
	Euclidean,
	/// <summary>
	/// None turns the H score off, so the search is guided by G cost alone.
	/// </summary>
	None
}
#endregion
#region Enumerations

/// <summary>
/// Debug mode for graphs.
/// What to visualize when drawing gizmos in the Unity Editor.
/// Nothing<br/>
/// Graph areas, can be set using SingleNode.area<br/>
/// G score, The cost of a path from the start of the path<br/>
/// H score, The euclidean distance from the node to the end of the path<br/>
/// F score, The sum of the G and H score<br/>
/// Penalty score, Extra movement cost for moving through a specific node<br/>
/// Connections, Neighbours of the nodes<br/>
/// </summary>
public enum GraphDebugMode
{
	/// <summary>
	/// Member order sets the underlying values, from Areas = 0 up to Tags = 6. Serialized settings
	/// store these numbers, so adding a member anywhere but the end shifts the stored choices.
	/// </summary>
	Areas,
	G,
	H,
	/// <summary>
	/// F is the sum of G and H. For example, G = 10 and H = 4 gives F = 14.
	/// </summary>
	F,
	Penalty,
	Connections,
	/// <summary>
	/// Tags shows the node tags. It was added last and keeps the ordinals of the earlier members
	/// unchanged.
	/// </summary>
	Tags
}
#endregion
