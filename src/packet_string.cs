/*
 * Defines short numeric wire keys for packet fields and builds a table that maps each key back to
 * a readable field name. Each static readonly string holds a decimal key such as "19". The array
 * templates hold patterns such as "1001_{0}", which are filled with a 1-based index. InitString
 * must run once before any lookup: it creates the packetstring dictionary (numeric key to readable
 * name) and fills it from the fields and from loops over the templates. GetPacketStringKey scans
 * that same dictionary in the other direction, from readable name to numeric key, and returns
 * unknown names unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
/// <summary>
/// Every member is static, so the class is one registry shared by the whole process. The key fields
/// are fixed when the type is initialised, and the packetstring table, once built, is the same
/// object for every caller. The fields are static readonly rather than const, so code in another
/// assembly reads their current values at run time instead of copies fixed when that code was
/// compiled.
/// </summary>
public class packet_string
{
    /// <summary>
    /// Stays null until InitString runs, and InitString treats that null as its only sign that the
    /// table still has to be built. Keys are the numeric strings from the fields below and values
    /// are the readable names. The field is public and not readonly. Assigning null to it lets a
    /// later InitString call rebuild the table. Assigning any other dictionary makes InitString
    /// skip building, and both forward lookups and GetPacketStringKey then read that dictionary
    /// instead.
    /// </summary>
    public static Dictionary<string, string> packetstring;
    /// <summary>
    /// Keys are compared as text, never as numbers. packetstring uses the default ordinal,
    /// case-sensitive string comparison, so "1" and "01" are different keys and only the exact text
    /// stored here matches. Any field that InitString adds must have a value no other added field
    /// uses, because Dictionary.Add throws ArgumentException on a repeated key.
    /// </summary>
    public static readonly string user_seq                          = "1";
    public static readonly string db_index                          = "2";
 
    /// <summary>
    /// The plain keys form one decimal sequence that need not be contiguous or follow source order.
    /// Further down, 265 and 266 are never assigned, and constellation_buff holds "790" while the
    /// lines after it hold "781" to "789". When choosing a number for a new field, search the whole
    /// file rather than the nearby lines, because a clash only shows up when InitString runs.
    /// </summary>
    public static readonly string world_index                       = "3";
    public static readonly string select_user_seq                   = "4";
    public static readonly string select_db_index                   = "5";
    public static readonly string result                            = "6";
    public static readonly string sub_result                        = "7";
    public static readonly string index                             = "8";
    public static readonly string nickname                          = "9";
    public static readonly string auth_seq                          = "10";
 
    /// <summary>
    /// guild_name here is key "12" with readable name "guild_name", while guildname further down is
    /// key "115" with readable name "guildname". GetPacketStringKey matches exact text, so the
    /// underscore alone decides which of the two keys a name resolves to.
    /// </summary>
    public static readonly string guild_seq                         = "11";
    public static readonly string guild_name                        = "12";
    public static readonly string giftbox_cooltime                  = "13";
    public static readonly string map_index
     
         = "14";
    /// <summary>
    /// HeroInfo ("15") and hero_info ("31") are separate keys whose readable names differ in case
    /// and in the underscore; ItemInfo ("61") and item_info ("60") are the same kind of pair.
    /// Reverse lookup is case-sensitive, so GetPacketStringKey("HeroInfo") yields "15", while
    /// GetPacketStringKey("heroinfo") matches neither and is returned unchanged.
    /// </summary>
    public static readonly string HeroInfo                          = "15";
    public static readonly string helper                            = "16";

    public static readonly string level                             = "17";
    public static readonly string exp                               = "18";
    public static readonly string gold                              = "19";
    /// <summary>
    /// add_gold ("20") is one of several keys related to gold, each with its own readable name:
    /// gold ("19"), add_gold ("20"), addgold ("486"), now_gold ("382"), after_gold ("240") and
    /// lucky_gold ("148"). GetPacketStringKey("add_gold") yields "20" and
    /// GetPacketStringKey("addgold") yields "486", so the exact spelling chosen by a caller selects
    /// the key.
    /// </summary>
    public static readonly string add_gold                          = "20";
    /// <summary>
    /// crystal ("21") has spelling-near relatives elsewhere: now_crystal ("42"), addcrystal
    /// ("487"), crystal_info ("464"), Kavala_reset_crystal ("141"), megaphone_crystal ("645") and
    /// promotion_crystal ("936"). Each is added to packetstring separately, and none is derived
    /// from another.
    /// </summary>
    public static readonly string crystal                           = "21";
    public static readonly string game_key                          = "22";
    public static readonly string heart                             = "23";

    /// <summary>
    /// levelup keeps key "24" here, but InitString adds it inside the battle-setting group rather
    /// than with keys 1 to 78. The position of an Add call has no effect on lookups by numeric key,
    /// so the key still resolves to "levelup" once InitString has passed that call.
    /// </summary>
    public static readonly string levelup                           = "24";
    public static readonly string arena_point                       = "25";
    public static readonly string raid_point                        = "26";
    public static readonly string check_point                       = "27";
    /// <summary>
    /// battle_stone ("28") and battle_stone_max ("29") have separately numbered relatives further
    /// down: battle_stone_time ("459"), battle_stone_info ("461") and battle_stone_charge_time
    /// ("463"). Each of these is an independent key with its own Add call, and none is computed
    /// from "28".
    /// </summary>
    public static readonly string battle_stone                      = "28";
    public static readonly string battle_stone_max                  = "29";

    public static readonly string clear_arena                       = "30";
    public static readonly string hero_info                         = "31";
    public static readonly string hero_now_exp                      = "32";
    public static readonly string hero_now_level                    = "33";
    public static readonly string first_item_type                   = "34";
    public static readonly string first_item_info                   = "35";
    public static readonly string bigboss_appear                    = "36";
    public static readonly string hero_expand_count                 = "37";
    public static readonly string item_add_inven                    = "38";
    public static readonly string hero_skill_init_count             = "39";
    /// <summary>
    /// now_account_exp ("40") and now_account_level ("41") are distinct from account_exp ("146"),
    /// exp ("18"), after_exp ("255") and hero_now_exp ("32"). A reverse lookup needs the full
    /// readable name: GetPacketStringKey("account_exp") gives "146", not "40".
    /// </summary>
    public static readonly string now_account_exp                   = "40";
    public static readonly string now_account_level                 = "41";

    /// <summary>
    /// now_key ("43") is separate from key ("149"), game_key ("22"), addkey ("485"), decline_key
    /// ("145") and total_key_count ("832"). The field named key holds the readable name "key", so
    /// GetPacketStringKey("key") returns "149".
    /// </summary>
    public static readonly string now_crystal                       = "42";
    public static readonly string now_key                           = "43";
    /// <summary>
    /// Lucky ("44") and lucky ("803") differ only in the case of the first letter. Both the
    /// dictionary keys and GetPacketStringKey compare case-sensitively, so "Lucky" resolves to "44"
    /// and "lucky" to "803". Renaming either field's readable name to match the other would make
    /// the reverse lookup return whichever pair the scan meets first.
    /// </summary>
    public static readonly string Lucky                             = "44";
    public static readonly string bmsg                              = "45";
    public static readonly string msg_idx                           = "46";
    public static readonly string bfmsg                             = "47";
    public static readonly string fmsg_idx                          = "48";
    /// <summary>
    /// hero_seq ("49") is a single key. The indexed form array_hero_seq_ ("1004_{0}") is registered
    /// by InitString for indices 1 to 10 only, producing keys "1004_1" through "1004_10" with names
    /// "array_hero_seq_1" through "array_hero_seq_10".
    /// </summary>
    public static readonly string hero_seq                          = "49";
    /// <summary>
    /// hero_index ("50") has an indexed counterpart, array_hero_index_ ("1005_{0}"), registered for
    /// indices 1 to 5 only. "1005_5" maps to "array_hero_index_5", but there is no entry for a
    /// sixth index.
    /// </summary>
    public static readonly string hero_index                        = "50";
    public static readonly string hero_level                        = "51";
    public static readonly string hero_grade                        = "52";

    public static readonly string hold                              = "53";
    public static readonly string skill_point                       = "54";
    /// <summary>
    /// ultimateskill_level ("55") is separate from after_ultimateskill_level ("280"). The indexed
    /// array_skill_level_ template ("1000_{0}") is registered for indices 1 and 2 only, as "1000_1"
    /// and "1000_2".
    /// </summary>
    public static readonly string ultimateskill_level               = "55";
    /// <summary>
    /// grade ("56") is the plain readable name "grade". It differs from hero_grade ("52"),
    /// stone_grade ("83"), arena_grade ("116"), league_grade ("123"), user_grade ("227"),
    /// after_grade ("259") and the other keys ending in _grade, each its own entry.
    /// </summary>
    public static readonly string grade                             = "56";
    public static readonly string trans                             = "57";
    public static readonly string party_slot                        = "58";
    public static readonly string item_type                         = "59";
    public static readonly string item_info                         = "60";
    public static readonly string ItemInfo                          = "61";
    /// <summary>
    /// item_seq ("62") is one key. array_item_seq_ ("1017_{0}") is registered for indices 1 to 10.
    /// array_del_item_seq_ ("1007_{0}") is registered for 1 to 5, and its two-index form
    /// ("1009_{0}_{1}") for every pair from 1_1 to 5_8.
    /// </summary>
    public static readonly string item_seq                          = "62";
    /// <summary>
    /// item_index ("63") sits beside three other shapes of the same name. item_index1 to
    /// item_index5 are plain keys "287" to "291". array_item_index_ ("1010_{0}") is registered for
    /// indices 1 to 5, as "1010_1" to "1010_5". A caller must use the exact form: "item_index1"
    /// gives "287" and "array_item_index_1" gives "1010_1".
    /// </summary>
    public static readonly string item_index                        = "63";
    public static readonly string buff_index                        = "64";

    public static readonly string delete_time                       = "65";
    public static readonly string item_enchant                      = "66";
    public static readonly string is_equip                          = "67";
    public static readonly string spell_seq                         = "68";
    public static readonly string spell_index                       = "69";
    public static readonly string spell_count                       = "70";
    /// <summary>
    /// spellbook_type ("71") and spellbook_count ("72") differ by one letter from spellsbook_type
    /// ("357") and spellsbook_count ("358"), and spellsbook ("356") has no unpluralised twin.
    /// GetPacketStringKey("spellbook_type") and GetPacketStringKey("spellsbook_type") therefore
    /// resolve to different keys.
    /// </summary>
    public static readonly string spellbook_type                    = "71";
    public static readonly string spellbook_count                   = "72";
    /// <summary>
    /// option_type_main ("73") is unrelated in number to the four numbered option pairs
    /// optiontype_1..4 and optionvalue_1..4 ("782" to "789"). It is also unrelated to the indexed
    /// templates array_option_type_ ("1002_{0}") and array_option_value_ ("1003_{0}"), which are
    /// registered for indices 1 to 4.
    /// </summary>
    public static readonly string option_type_main                  = "73";
    public static readonly string protocol                          = "74";
    public static readonly string head                              = "75";

    public static readonly string time                              = "76";
    public static readonly string packet_num                        = "77";
    public static readonly string body                              = "78";
    /// <summary>
    /// Kavala ("79") is registered under the capitalised name "Kavala", while kavala_class,
    /// kavala_type, kavala_index, kavala_level, kavala_slot, kavala_data and kavala_expand_cost use
    /// lower case. Kavala_reset_crystal ("141") is capitalised too. GetPacketStringKey("kavala")
    /// matches none of these and returns "kavala" unchanged.
    /// </summary>
    public static readonly string Kavala                            = "79";
    public static readonly string kavala_class                      = "80";
    public static readonly string kavala_type                       = "81";
    /// <summary>
    /// constellation ("82") is the bare name. use_constellation ("241"), awaken_stone_constellation
    /// ("402"), sameconstellation ("781") and constellation_buff ("790") are separate keys. The
    /// indexed array_constellation_ ("1022_{0}") is registered for indices 1 to 5.
    /// </summary>
    public static readonly string constellation                     = "82";
    public static readonly string stone_grade                       = "83";
    public static readonly string add_count                         = "84";
    public static readonly string total_count                       = "85";
 
    public static readonly string hero_group_id                     = "86";
    public static readonly string os_type                           = "87";
    public static readonly string shop_info                         = "88";
    /// <summary>
    /// product_id ("89") is one of four product keys with unrelated numbers: product_info ("296"),
    /// product_list ("428") and product_slot ("433") are declared far below. Each needs its own Add
    /// call for reverse lookup to work.
    /// </summary>
    public static readonly string product_id                        = "89";
    public static readonly string during_day                        = "90";
    public static readonly string max_count                         = "91";

    public static readonly string buy_count                         = "92";
    public static readonly string original_price                    = "93";
    public static readonly string discount_price                    = "94";
    /// <summary>
    /// bfree ("95") and free ("465") are different keys with different readable names, and free is
    /// paired with paid ("466"). A lookup of "bfree" returns "95" and a lookup of "free" returns
    /// "465".
    /// </summary>
    public static readonly string bfree                             = "95";
    /// <summary>
    /// cooltime ("96") is the bare name. Many other keys add a prefix: giftbox_cooltime ("13"),
    /// storymode_cooltime ("114"), heart_cooltime ("220"), sendheart_cooltime ("384"),
    /// bigboss_summon_cooltime ("535") and others. heart_cool_time ("192") spells it with an extra
    /// underscore and is a separate entry again.
    /// </summary>
    public static readonly string cooltime                          = "96";
    public static readonly string guild_heart                       = "97";

    /// <summary>
    /// BuffInfo ("98") uses a capitalised readable name, unlike buff_index ("64"), buff_type
    /// ("423"), buff_class ("424"), buff_name ("584"), buff_value ("875") and event_buff_info
    /// ("583"). Because matching is case-sensitive, "buffinfo" and "buff_info" are not found.
    /// </summary>
    public static readonly string BuffInfo                          = "98";
    public static readonly string boss_status                       = "99";
    public static readonly string boss_zone                         = "100";
    public static readonly string boss_index                        = "101";
    public static readonly string start_time                        = "102";
    public static readonly string owner_seq                         = "103";

    public static readonly string owner_nickname                    = "104";
    /// <summary>
    /// big_boss_ready_time ("105") and big_boss_open_time ("106") split the word with underscores,
    /// as does big_boss_summon ("556"). bigboss_appear, bigbossmode, bigboss_summon_cooltime,
    /// bigboss_push, bigboss_open_notification and bigboss_summon_ban write it as one word. Each
    /// spelling is a distinct readable name.
    /// </summary>
    public static readonly string big_boss_ready_time               = "105";
    public static readonly string big_boss_open_time                = "106";
    /// <summary>
    /// leader_hero_seq to leader_hero_level ("107" to "110") are consecutive. leader_hero_deckpoint
    /// ("118"), leader_hero_trans ("506"), leader_hero_ev ("915"), leader_seq ("184") and
    /// member_leader_hero_seq/index ("202", "203") are numbered elsewhere. The numbers carry no
    /// grouping that code could rely on.
    /// </summary>
    public static readonly string leader_hero_seq                   = "107";
    public static readonly string leader_hero_index                 = "108";
    public static readonly string leader_hero_grade                 = "109";
    public static readonly string leader_hero_level                 = "110";
    public static readonly string login_time                        = "111";
    public static readonly string recv_heart_time                   = "112";
    public static readonly string send_heart_time                   = "113";
    /// <summary>
    /// storymode_cooltime ("114") and storymod_cooltime ("392") are both registered, each under its
    /// own spelling. A reverse lookup returns whichever key belongs to the exact text supplied, so
    /// "storymod_cooltime" yields "392", not "114".
    /// </summary>
    public static readonly string storymode_cooltime                = "114";

    public static readonly string guildname                         = "115";
    public static readonly string arena_grade                       = "116";
    public static readonly string guildraid_grade                   = "117";
    public static readonly string leader_hero_deckpoint             = "118";
    public static readonly string friend_list                       = "119";
    /// <summary>
    /// target_user_seq ("120") and target_user_db_index ("121") are distinct from target_seq
    /// ("153") and target_db_index ("154"). Both pairs are registered, so the short and long names
    /// each resolve to their own keys.
    /// </summary>
    public static readonly string target_user_seq                   = "120";
    public static readonly string target_user_db_index              = "121";
    public static readonly string AccountInfo                       = "122";
    public static readonly string league_grade                      = "123";
    public static readonly string league_point                      = "124";
    public static readonly string attack_point                      = "125";
    public static readonly string defence_point                     = "126";

    /// <summary>
    /// status ("127") is the bare name; status_info ("751"), boss_status ("99"), event_status
    /// ("5030") and my_league_status ("299") are separate entries. Only the exact text "status"
    /// maps back to "127".
    /// </summary>
    public static readonly string status                            = "127";
    public static readonly string hero                              = "128";
    public static readonly string item                              = "129";
    public static readonly string party                             = "130";
    public static readonly string formation                         = "131";
    public static readonly string ban_pick                          = "132";
    /// <summary>
    /// ver ("133") is separate from version ("620"), table_version ("561") and app_version ("563").
    /// Each has its own Add call, and GetPacketStringKey("ver") returns "133" without touching the
    /// longer names.
    /// </summary>
    public static readonly string ver                               = "133";
    /// <summary>
    /// helper_seq to helper_check_point ("134" to "137") have indexed counterparts. These are
    /// array_helper_seq_, array_helper_db_index_, array_helper_hero_seq_ and
    /// array_helper_check_point_ ("1012_{0}" to "1015_{0}"), all registered for indices 1 to 3
    /// only. For example, "1013_3" maps to "array_helper_db_index_3".
    /// </summary>
    public static readonly string helper_seq                        = "134";
    public static readonly string helper_db_index                   = "135";
    public static readonly string helper_hero_seq                   = "136";

    public static readonly string helper_check_point                = "137";
    public static readonly string helper_info                       = "138";
    public static readonly string my_tdg_info                       = "139";
    public static readonly string is_dg_clear                       = "140";
    public static readonly string Kavala_reset_crystal              = "141";
    /// <summary>
    /// policy ("142") and policy_ip ("143") are consecutive, but policy_port is "269", far below.
    /// Nothing groups them by number, so a caller that needs all three must look each up
    /// separately.
    /// </summary>
    public static readonly string policy                            = "142";
    public static readonly string policy_ip                         = "143";
    public static readonly string friend_tdg_info                   = "144";
    public static readonly string decline_key                       = "145";
    public static readonly string account_exp                       = "146";
    public static readonly string first_item_index                  = "147";
    public static readonly string lucky_gold                        = "148";

    public static readonly string key                               = "149";
    public static readonly string treasuredungeon                   = "150";
    public static readonly string info                              = "151";
    public static readonly string robby_time                        = "152";
    public static readonly string target_seq                        = "153";
    public static readonly string target_db_index                   = "154";
    public static readonly string arena                             = "155";
    public static readonly string bonlyweb                          = "156";
    public static readonly string streakkill                        = "157";
    public static readonly string killcount                         = "158";
    /// <summary>
    /// iswin ("159") has no underscore, unlike the many is_ keys such as is_ok ("221"), is_success
    /// ("261") and is_friend ("589"). It is also distinct from win ("182").
    /// GetPacketStringKey("is_win") finds no match and returns "is_win".
    /// </summary>
    public static readonly string iswin                             = "159";
    public static readonly string old_grade                         = "160";

    public static readonly string now_grade                         = "161";
    public static readonly string now_trophy                        = "162";
    public static readonly string add_trophy                        = "163";
    public static readonly string kill_bonus_gold                   = "164";
    public static readonly string now_arena_point                   = "165";
    public static readonly string link_type                         = "166";
    public static readonly string platform_seq                      = "167";
    public static readonly string login_token                       = "168";
    /// <summary>
    /// svr_info to tcp_port ("169" to "173") are consecutive plain keys. url ("542"), link_url
    /// ("5004"), img_url ("5005"), market_url ("562") and event_page_url ("5018") are separate
    /// entries, so web_url and url resolve to different keys.
    /// </summary>
    public static readonly string svr_info                          = "169";
    public static readonly string world_name                        = "170";
    public static readonly string web_url                           = "171";

    public static readonly string tcp_url                           = "172";
    public static readonly string tcp_port                          = "173";
    public static readonly string is_exist                          = "174";
    public static readonly string awakenlist                        = "175";
    public static readonly string awakenmode                        = "176";
    public static readonly string after_leader_seq                  = "177";
    public static readonly string after_hero_hold                   = "178";
    public static readonly string record                            = "179";
    public static readonly string revenge                           = "180";
    public static readonly string record_time                       = "181";
    public static readonly string win                               = "182";

    /// <summary>
    /// banpick_hero_index ("183") differs from ban_pick ("132"), which has an underscore, and from
    /// current_banpick ("735") and next_banpick ("736"). Reverse lookup needs the exact spelling of
    /// each.
    /// </summary>
    public static readonly string banpick_hero_index                = "183";
    public static readonly string leader_seq                        = "184";
    public static readonly string decide                            = "185";
    public static readonly string friend_info                       = "186";
    public static readonly string wait_time                         = "187";
    public static readonly string search_name                       = "188";
    public static readonly string search_list                       = "189";
    public static readonly string modify_list                       = "190";
    public static readonly string after_heart                       = "191";
    /// <summary>
    /// heart_cool_time ("192") and heart_cooltime ("220") are both registered.
    /// GetPacketStringKey("heart_cool_time") yields "192" and GetPacketStringKey("heart_cooltime")
    /// yields "220".
    /// </summary>
    public static readonly string heart_cool_time                   = "192";
    public static readonly string recommend_list                    = "193";
    public static readonly string waiter_list                       = "194";
    public static readonly string gift                              = "195";

    /// <summary>
    /// member_info to member_rental_hero_price ("197" to "206") are consecutive. member ("333"),
    /// member_count ("304"), member_seq0 ("232"), guildmember_seq ("208") and membership_user_seq
    /// ("932") are numbered elsewhere and registered on their own.
    /// </summary>
    public static readonly string bigbossmode                       = "196";
    public static readonly string member_info                       = "197";
    public static readonly string member_user_seq                   = "198";
    public static readonly string member_db_index                   = "199";
    public static readonly string member_nickname                   = "200";
    public static readonly string member_isCoolTime                 = "201";
    public static readonly string member_leader_hero_seq            = "202";
    public static readonly string member_leader_hero_index          = "203";
    public static readonly string member_rental_hero_grade          = "204";
    public static readonly string member_rental_hero_level          = "205";
    public static readonly string member_rental_hero_price          = "206";
    public static readonly string after_guild_heart                 = "207";
    public static readonly string guildmember_seq                   = "208";
    public static readonly string guildmember_db_index              = "209";
    public static readonly string helper_rental_price               = "210";

    /// <summary>
    /// The forum keys write_index, page, forum, write_time, text and forum_text run from "211" to
    /// "216". guild_text ("230"), question_text ("5006") and content ("444") are separate keys with
    /// their own readable names.
    /// </summary>
    public static readonly string write_index                       = "211";
    public static readonly string page                              = "212";
    public static readonly string forum                             = "213";
    public static readonly string write_time                        = "214";
    public static readonly string text                              = "215";
    public static readonly string forum_text                        = "216";
    public static readonly string notice                            = "217";
    public static readonly string now_user_heart                    = "218";
    public static readonly string now_guild_heart                   = "219";
    public static readonly string heart_cooltime                    = "220";
    public static readonly string is_ok                             = "221";
    public static readonly string is_auto                           = "222";
    /// <summary>
    /// mark_pattern, mark_bg and mark_outline are "223" to "225", while mark_color is "272". The
    /// four are registered individually, and only their exact names resolve.
    /// </summary>
    public static readonly string mark_pattern                      = "223";
    public static readonly string mark_bg                           = "224";
    public static readonly string mark_outline                      = "225";
    public static readonly string guild_greetings                   = "226";
    public static readonly string user_grade                        = "227";
    public static readonly string target_grade                      = "228";
    public static readonly string change_grade                      = "229";
    public static readonly string guild_text                        = "230";
    public static readonly string greetings                         = "231";
    /// <summary>
    /// member_seq0 ("232") includes the digit in its readable name, "member_seq0". No other
    /// member_seqN key is declared, and the name is not produced by any of the indexed loops.
    /// </summary>
    public static readonly string member_seq0                       = "232";
    public static readonly string retry                             = "233";
    public static readonly string score                             = "234";
    public static readonly string rank                              = "235";
    /// <summary>
    /// mamber_count ("236") and member_count ("304") are two different keys whose readable names
    /// differ in one vowel. guild_member_cnt ("314"), max_member_count ("367") and
    /// join_member_count ("368") are further separate entries.
    /// </summary>
    public static readonly string mamber_count                      = "236";
    public static readonly string now_played_count                  = "237";
    public static readonly string now_boss_hp                       = "238";
    public static readonly string reward_type                       = "239";
    public static readonly string after_gold                        = "240";
    public static readonly string use_constellation                 = "241";
    public static readonly string after_stone_l                     = "242";
    public static readonly string after_stone_m                     = "243";
    public static readonly string after_stone_h                     = "244";
    public static readonly string after_hero_index                  = "245";
    public static readonly string after_hero_skill_point            = "246";
    public static readonly string heromode                          = "247";
    public static readonly string herodg_list                       = "248";
    public static readonly string day                               = "249";
    public static readonly string type                              = "250";
    public static readonly string character                         = "251";
    public static readonly string difficulty                        = "252";
    public static readonly string opentype                          = "253";
    public static readonly string target_hero                       = "254";
    /// <summary>
    /// after_trans_level ("257") and after_trans_lv ("260") are both registered under their own
    /// spellings. A reverse lookup of either returns its own key, so the two names are not
    /// interchangeable.
    /// </summary>
    public static readonly string after_exp                         = "255";
    public static readonly string after_level                       = "256";
    public static readonly string after_trans_level                 = "257";
    public static readonly string after_skill_point                 = "258";
    public static readonly string after_grade                       = "259";
    public static readonly string after_trans_lv                    = "260";
    public static readonly string is_success                        = "261";
    public static readonly string repeat_count                      = "262";
    public static readonly string real_repeat_count                 = "263";
    public static readonly string after_item_enchant                = "264";
    /// <summary>
    /// kavala_index takes "267", skipping "265" and "266". Those two numbers are free, but using
    /// one for a new field still needs a check of the whole file, since nothing enforces the
    /// ordering.
    /// </summary>
    public static readonly string kavala_index                      = "267";
    public static readonly string kavala_level                      = "268";

    /// <summary>
    /// policy_port ("269") continues after the kavala pair. It belongs with policy ("142") and
    /// policy_ip ("143") only by name; the numbering does not reflect that.
    /// </summary>
    public static readonly string policy_port                       = "269";
    public static readonly string message_heart_count               = "270";
    public static readonly string message_count                     = "271";
    public static readonly string mark_color                        = "272";
    public static readonly string coupon                            = "273";
    public static readonly string max_boss_hp                       = "274";
    /// <summary>
    /// equip_slot ("275") is one key. equip_slot_list ("652") and the indexed array_equip_slot_
    /// ("1020_{0}"), registered for indices 1 to 8, are separate entries.
    /// </summary>
    public static readonly string equip_slot                        = "275";
    public static readonly string delete_item                       = "276";
    public static readonly string unequip_item_seq                  = "277";
    public static readonly string unequip_slot                      = "278";
    public static readonly string skill_slot                        = "279";
    public static readonly string after_ultimateskill_level         = "280";
    public static readonly string use_skill_point                   = "281";
    public static readonly string after_skill_init_count            = "282";
    public static readonly string after_skill_level                 = "283";
    public static readonly string clear_level                       = "284";
    public static readonly string instructor                        = "285";
    public static readonly string enterlevel                        = "286";
    /// <summary>
    /// item_index1 to item_index5 ("287" to "291") are five plain keys whose readable names end in
    /// a digit with no underscore. They are not generated by a loop, so each has its own Add call.
    /// They are unrelated to array_item_index_, whose names use an underscore before the index.
    /// </summary>
    public static readonly string item_index1                       = "287";
    public static readonly string item_index2                       = "288";
    public static readonly string item_index3                       = "289";
    public static readonly string item_index4                       = "290";
    public static readonly string item_index5                       = "291";
    public static readonly string consume_type                      = "292";
    public static readonly string after_value                       = "293";
    public static readonly string recvitem_type                     = "294";
    public static readonly string recvitem_info                     = "295";
    public static readonly string product_info                      = "296";
    public static readonly string my_best_point                     = "297";
    public static readonly string my_best_grade                     = "298";
    public static readonly string my_league_status                  = "299";
    public static readonly string my_league_grade                   = "300";
    public static readonly string league                            = "301";
    public static readonly string find_info                         = "302";
    public static readonly string lastweek_raid_point               = "303";
    public static readonly string member_count                      = "304";
    public static readonly string history_type                      = "305";
    /// <summary>
    /// value1 to value3 ("306" to "308") end in a bare digit, like item_index1. They are ordinary
    /// keys added one by one, not indexed entries.
    /// </summary>
    public static readonly string value1                            = "306";
    public static readonly string value2                            = "307";
    public static readonly string value3                            = "308";
    public static readonly string make_time                         = "309";
    public static readonly string heart_list                        = "310";
    public static readonly string history                           = "311";
    public static readonly string guild_info                        = "312";
    public static readonly string lastweek_raid_raking              = "313";
    public static readonly string guild_member_cnt                  = "314";
    /// <summary>
    /// platinum, silver, bronze, copper and iron run from "315" to "319". Each is added separately
    /// with a readable name equal to the field name.
    /// </summary>
    public static readonly string platinum                          = "315";
    public static readonly string silver                            = "316";
    public static readonly string bronze                            = "317";
    public static readonly string copper                            = "318";
    public static readonly string iron                              = "319";
    public static readonly string rental_hero_price                 = "320";
    public static readonly string arena_rank                        = "321";
    public static readonly string guild_rank                        = "322";
    public static readonly string week_heart                        = "323";
    public static readonly string guild_raid_point                  = "324";
    public static readonly string guild_raid_played                 = "325";
    public static readonly string last_login_time                   = "326";
    public static readonly string is_myguild                        = "327";
    /// <summary>
    /// colltime_bigboss ("328") and colltime_guildraid ("329") use the readable spelling
    /// "colltime", so GetPacketStringKey("cooltime_bigboss") does not match and returns its input
    /// unchanged.
    /// </summary>
    public static readonly string colltime_bigboss                  = "328";
    public static readonly string colltime_guildraid                = "329";
    public static readonly string bossinfo                          = "330";
    public static readonly string mini_rank                         = "331";
    public static readonly string kill_rank                         = "332";
    public static readonly string member                            = "333";
    public static readonly string rotation                          = "334";
    public static readonly string now_rotation_map                  = "335";
    public static readonly string hp                                = "336";
    public static readonly string week_raid_point                   = "337";
    public static readonly string boss_kill_count                   = "338";
    public static readonly string user_name                         = "339";
    public static readonly string waituser                          = "340";
    public static readonly string bheart                            = "341";
    public static readonly string message                           = "342";
    public static readonly string message_list                      = "343";
    public static readonly string message_index                     = "344";
    public static readonly string category                          = "345";
    public static readonly string sub_value                         = "346";
    /// <summary>
    /// vaild_time ("347") and valid_time ("570") are both registered under their own spellings. A
    /// lookup of "vaild_time" returns "347" and a lookup of "valid_time" returns "570".
    /// </summary>
    public static readonly string vaild_time                        = "347";
    public static readonly string msg                               = "348";
    public static readonly string send_nickname                     = "349";
    public static readonly string send_hero_index                   = "350";
    public static readonly string pictorialbook                     = "351";
    public static readonly string awaken_state                      = "352";
    public static readonly string soulstone                         = "353";
    public static readonly string soulstone_cnt                     = "354";
    public static readonly string spell                             = "355";
    public static readonly string spellsbook                        = "356";
    public static readonly string spellsbook_type                   = "357";
    public static readonly string spellsbook_count                  = "358";
    /// <summary>
    /// last_stage_M ("359"), last_stage_H ("360") and last_stage ("361") sit apart from
    /// last_stage_low, last_stage_Middle and last_stage_High ("398" to "400") and from
    /// last_stage_Hell ("799"). Because matching is case-sensitive, "last_stage_m" finds none of
    /// them.
    /// </summary>
    public static readonly string last_stage_M                      = "359";
    public static readonly string last_stage_H                      = "360";
    public static readonly string last_stage                        = "361";
    public static readonly string data                              = "362";
    public static readonly string guild_table                       = "363";
    public static readonly string guild_heart_table                = "364";
    public static readonly string create_level                      = "365";
    public static readonly string join_level                        = "366";
    public static readonly string max_member_count                  = "367";
    public static readonly string join_member_count                 = "368";
    public static readonly string heart_give_count                  = "369";
    public static readonly string guild_raid_sum_count              = "370";
    public static readonly string heart_cost                        = "371";
    public static readonly string message_reward                    = "372";
    public static readonly string raid_boss_table                   = "373";
    public static readonly string number                            = "374";
    public static readonly string friend_table                      = "375";
    public static readonly string friend_max                        = "376";
    public static readonly string accept_max                        = "377";
    public static readonly string request_max                       = "378";
    public static readonly string dailydelete_max                   = "379";
    public static readonly string hero_list                         = "380";
    public static readonly string item_list                         = "381";
    public static readonly string now_gold                          = "382";
    public static readonly string selfget_heart                     = "383";
    public static readonly string sendheart_cooltime                = "384";
    public static readonly string treasuredungeon_table             = "385";
    public static readonly string entrance_level                    = "386";
    /// <summary>
    /// refresh takes "390" after entrance_level at "386", leaving "387" to "389" unassigned. No
    /// code here refers to a key by its position, so the gap has no effect on lookups.
    /// </summary>
    public static readonly string refresh                           = "390";
    public static readonly string match                             = "391";
    public static readonly string storymod_cooltime                 = "392";
    public static readonly string bonus_point                       = "393";

    public static readonly string refresh_time                      = "394";
    /// <summary>
    /// world_num ("395") is distinct from world_index ("3") and world_name ("170").
    /// GetPacketStringKey("world_num") yields "395".
    /// </summary>
    public static readonly string world_num                         = "395";
    public static readonly string UserData                          = "396";

    public static readonly string AccountInvenInfo                  = "397";
    public static readonly string last_stage_low                    = "398";
    public static readonly string last_stage_Middle                 = "399";
    public static readonly string last_stage_High                   = "400";
    public static readonly string AwakenStoneInfo                   = "401";
    /// <summary>
    /// awaken_stone_constellation through awaken_stone_High ("402" to "405") mix lower and upper
    /// case in their readable names. So "awaken_stone_middle" is not found, and only
    /// "awaken_stone_Middle" resolves to "404".
    /// </summary>
    public static readonly string awaken_stone_constellation        = "402";
    public static readonly string awaken_stone_low                  = "403";
    public static readonly string awaken_stone_Middle               = "404";
    public static readonly string awaken_stone_High                 = "405";
    public static readonly string push_token                        = "406";
    public static readonly string goal_spell_index                  = "407";
    public static readonly string after_goal_spell_count            = "408";
    public static readonly string material_info                     = "409";
    public static readonly string after_spell_cnt                   = "410";
    public static readonly string material_spell_index              = "411";
    public static readonly string grant_spell_index                 = "412";
    public static readonly string grant_spell_count                 = "413";
    public static readonly string now_spell_type                    = "414";
    public static readonly string now_spell_count                   = "415";
    public static readonly string recvitem                          = "416";
    public static readonly string item_count                        = "417";
    public static readonly string storymode                         = "418";
    public static readonly string helper_type                       = "419";
    public static readonly string new_hero                          = "420";
    public static readonly string after_soul_stone                  = "421";
    public static readonly string user_info                         = "422";
    public static readonly string buff_type                         = "423";
    public static readonly string buff_class                        = "424";
    public static readonly string token                             = "425";
    public static readonly string point                             = "426";
    public static readonly string init_time                         = "427";
    public static readonly string product_list                      = "428";
    public static readonly string defence_index                     = "429";
    public static readonly string new_message                       = "430";
    /// <summary>
    /// Event ("431") is registered with the capitalised readable name "Event".
    /// GetPacketStringKey("event") finds no pair and returns "event". The lower-case event_ keys,
    /// such as event_id ("540") and event_info ("546"), are separate entries.
    /// </summary>
    public static readonly string Event                             = "431";
    public static readonly string week                              = "432";
    public static readonly string product_slot                      = "433";
    public static readonly string is_sell                           = "434";
    public static readonly string price                             = "435";
    public static readonly string is_manual                         = "436";



    /// <summary>
    /// daily_heart ("437") comes after three blank lines and continues the sequence directly from
    /// is_manual ("436"). It is one of several heart keys, along with heart ("23"), guild_heart
    /// ("97"), week_heart ("323") and selfget_heart ("383"), each registered independently.
    /// </summary>
    public static readonly string daily_heart                       = "437";
    public static readonly string count                             = "438";
    public static readonly string mode_type                         = "439";
    public static readonly string sort_type                         = "440";
    public static readonly string wiki_seq                          = "441";
    public static readonly string good_cnt                          = "442";
    public static readonly string bad_cnt                           = "443";
    public static readonly string content                           = "444";
    public static readonly string reply_seq                         = "445";
    public static readonly string wiki_list                         = "446";
    public static readonly string wiki_info                         = "447";
    public static readonly string lang_type                         = "448";
    public static readonly string wiki_table                        = "449";
    public static readonly string min_level                         = "450";
    public static readonly string view_count                        = "451";
    public static readonly string comment_cnt                       = "452";
    public static readonly string vote_type                         = "453";
    public static readonly string complain_type                     = "454";
    public static readonly string complain_seq                      = "455";
    public static readonly string complain_reason                   = "456";
    public static readonly string default_table                     = "457";

    /// <summary>
    /// The game_key and battle_stone time, info and charge_time keys alternate from "458" to "463".
    /// crystal_info ("464") follows them. All seven are added individually in InitString.
    /// </summary>
    public static readonly string game_key_time                     = "458";
    public static readonly string battle_stone_time                 = "459";
    public static readonly string game_key_info                     = "460";
    public static readonly string battle_stone_info                 = "461";
    public static readonly string game_key_charge_time              = "462";
    public static readonly string battle_stone_charge_time          = "463";
    public static readonly string crystal_info                      = "464";

    /// <summary>
    /// free ("465") and paid ("466") are a consecutive pair with short readable names. They are
    /// separate from bfree ("95"), so the lookup for "free" returns only "465".
    /// </summary>
    public static readonly string free                              = "465";
    public static readonly string paid                              = "466";

    public static readonly string change_name                       = "467";

    public static readonly string pictorial_reward                  = "468";
    public static readonly string reward                            = "469";
    public static readonly string quest                             = "470";
    public static readonly string quest_index                       = "471";
    public static readonly string quest_level                       = "472";
    public static readonly string quest_reward                      = "473";
    public static readonly string qualification                     = "474";
    public static readonly string quest_category                    = "475";
    /// <summary>
    /// quest_complete takes "477", so "476" is never assigned between quest_category ("475") and
    /// this field.
    /// </summary>
    public static readonly string quest_complete                    = "477";
    public static readonly string quest_reset                       = "478";
    public static readonly string daily_quest_update_time           = "479";
    public static readonly string weekly_quest_update_time          = "480";
    public static readonly string reward_item                       = "481";
    public static readonly string extraction_result                 = "482";
    public static readonly string arena_mpregen                     = "483";
    public static readonly string quest_list                        = "484";

    /// <summary>
    /// addkey, addgold and addcrystal ("485" to "487") have no underscore after "add". They differ
    /// from add_gold ("20"), add_count ("84"), add_trophy ("163") and add_as_point ("866"), so
    /// "add_key" is not found.
    /// </summary>
    public static readonly string addkey                            = "485";

    public static readonly string addgold                           = "486";

    public static readonly string addcrystal                        = "487";
    public static readonly string guildraid_starttime               = "488";
    public static readonly string guildraid_endtime                 = "489";


    /// <summary>
    /// dice_info holds "490", but InitString registers it under the readable name "destiny_info",
    /// not "dice_info". GetPacketStringKey("destiny_info") therefore returns "490", while
    /// GetPacketStringKey("dice_info") finds no pair and returns "dice_info" unchanged. destiny
    /// ("498") is registered separately as "destiny".
    /// </summary>
    public static readonly string dice_info                         = "490";
    public static readonly string position                          = "491";
    public static readonly string normal_dice                       = "492";
    public static readonly string odd_dice                          = "493";
    public static readonly string even_dice                         = "494";
    public static readonly string block_info                        = "495";
    public static readonly string arrived_state                     = "496";
    public static readonly string betting_rate                      = "497";
    public static readonly string destiny                           = "498";
    public static readonly string dice_type                         = "499";
    /// <summary>
    /// power_guage ("500") is registered under the spelling "power_guage", so only that exact text
    /// resolves to "500". dice_spot ("501") follows it in the numbering.
    /// </summary>
    public static readonly string power_guage                       = "500";
    public static readonly string dice_spot                         = "501";
    public static readonly string start_pass_reward                 = "502";
    public static readonly string block_reward                      = "503";
    public static readonly string betting_type                      = "504";
    public static readonly string roll_result                       = "505";
    public static readonly string leader_hero_trans                 = "506";

    public static readonly string slot_per_expand_count             = "507";

    public static readonly string market_type                       = "508";

    /// <summary>
    /// Keys "509" to "519" cover attack counts, hit and evasion values, arena damage timing,
    /// synastry_table and battle_setting. InitString adds them in reverse source order, which has
    /// no effect on lookups by key.
    /// </summary>
    public static readonly string player_attack_count               = "509";
    public static readonly string attack_damage_up                  = "510";
    public static readonly string attack_hit_rating_debuff          = "511";
    public static readonly string attack_hit_rating                 = "512";
    public static readonly string attacked_damage_down              = "513";
    public static readonly string attacked_resist_debuff            = "514";
    public static readonly string attacked_evasion                  = "515";
    public static readonly string arena_damagetime                  = "516";
    public static readonly string arena_damageup                    = "517";
    public static readonly string synastry_table                    = "518";
    public static readonly string battle_setting                    = "519";

    /// <summary>
    /// The battle-statistics keys from "520" to "534" use camelCase readable names such as
    /// "maxDamage" and "battleTotalTime". GetPacketStringKey("max_damage") matches none of them and
    /// comes back unchanged, while "maxDamage" yields "521".
    /// </summary>
    public static readonly string normalCount                       = "520";
    public static readonly string maxDamage                         = "521";
    public static readonly string avgDamage                         = "522";

    public static readonly string skillCount                        = "523";
    public static readonly string maxSkillDamage                    = "524";
    public static readonly string maxSkillDamageName                = "525";
    public static readonly string avgSkillDamage                    = "526";

    public static readonly string healCount                         = "527";
    public static readonly string maxHeal                           = "528";
    public static readonly string avgHeal                           = "529";
    public static readonly string sumHeal                           = "530";
    public static readonly string sumDamage                         = "531";
    public static readonly string sumSkillDamage                    = "532";

    public static readonly string battleTimeSpan                    = "533";
    public static readonly string battleTotalTime                   = "534";

    public static readonly string bigboss_summon_cooltime           = "535";

    public static readonly string tutorial                          = "536";

    public static readonly string arrive_reward                     = "537";

    /// <summary>
    /// attendance_count ("538") and last_attendance_time ("539") are separate from attendance
    /// ("597") and attendance_continue_count ("876"). Each has its own Add call.
    /// </summary>
    public static readonly string attendance_count                  = "538";
    public static readonly string last_attendance_time              = "539";
    public static readonly string event_id                          = "540";
    public static readonly string event_name                        = "541";
    public static readonly string url                               = "542";
    public static readonly string end_time                          = "543";
    public static readonly string event_step                        = "544";

    public static readonly string event_use_time                    = "545";
    public static readonly string event_info                        = "546";
    public static readonly string event_value                       = "547";
    public static readonly string event_type                        = "548";

    public static readonly string block_type                        = "549";
    public static readonly string block_time                        = "550";
    public static readonly string reason_type                       = "551";

    public static readonly string msg_idx_list                      = "552";
    public static readonly string ad_id                             = "553";

    public static readonly string beta_key                          = "554";

    public static readonly string clear_ticket                      = "555";

    public static readonly string big_boss_summon                   = "556";

    public static readonly string options                           = "557";

    public static readonly string bigboss_push                      = "558";
    public static readonly string secret_key_normal                 = "559";
    public static readonly string secret_key_zen                    = "560";
    public static readonly string table_version                     = "561";
    public static readonly string market_url                        = "562";
    public static readonly string app_version                       = "563";

    public static readonly string event_subtype                     = "564";
    public static readonly string growth_package                    = "565";
    public static readonly string item_name                         = "566";

    public static readonly string win_point                         = "567";
    public static readonly string lose_point                        = "568";

    /// <summary>
    /// simulration ("569") is registered under that exact spelling, so a reverse lookup must use
    /// "simulration" to get "569".
    /// </summary>
    public static readonly string simulration                       = "569";
    public static readonly string valid_time                        = "570";
    public static readonly string recv_time                         = "571";

    public static readonly string oncemore                          = "572";
    public static readonly string connectpackage_reward_index       = "573";
    public static readonly string random_evolution                  = "574";
    public static readonly string after_skill_1_level               = "575";
    public static readonly string after_skill_2_level               = "576";
    public static readonly string package_name                      = "577";
    public static readonly string purchase_token                    = "578";
    public static readonly string order_id                          = "579";

    public static readonly string event_count                       = "580";
    public static readonly string enchantstone_count                = "581";
    public static readonly string event_itemdrop_info               = "582";
    public static readonly string event_buff_info                   = "583";
    public static readonly string buff_name                         = "584";
    public static readonly string use_enchantstone                  = "585";
    public static readonly string stage_star_status                 = "586";
    public static readonly string stage_star_reward                 = "587";
    public static readonly string star_count                        = "588";
    public static readonly string is_friend                         = "589";
    public static readonly string kakao_info                        = "590";
    public static readonly string stage_star                        = "591";
    public static readonly string connect_package_table             = "592";
    public static readonly string stage_star_table                  = "593";
    /// <summary>
    /// developerPayload ("594") is the only readable name in this stretch written in camelCase.
    /// Reverse lookup is case-sensitive, so "developerpayload" is not found.
    /// </summary>
    public static readonly string developerPayload                  = "594";
    public static readonly string access_token                      = "595";
    public static readonly string isfriendwar                       = "596";
    public static readonly string attendance                        = "597";
    public static readonly string invite_reward                     = "598";
    public static readonly string mission_reward                    = "599";
    public static readonly string after_enchantstone_count          = "600";
    public static readonly string friend_invite_count               = "601";
    public static readonly string friend_daily_invite_count         = "602";
    public static readonly string group_daily_invite_count          = "603";
    public static readonly string signature                         = "604";
    public static readonly string purchase_info                     = "605";
    public static readonly string environment                       = "606";
    public static readonly string pod                               = "607";
    public static readonly string signing_status                    = "608";
    public static readonly string BattleReport                      = "609";

    public static readonly string kakao_friend_invite_cooltime      = "610";
    public static readonly string kakao_group_invite_cooltime       = "611";
    public static readonly string group_list                        = "612";
    public static readonly string hub_name                          = "613";

    public static readonly string azure_connecting                  = "614";
    public static readonly string redfresca_info                    = "615";

    public static readonly string action                            = "616";
    public static readonly string cycle_time                        = "617";
    public static readonly string target_list                       = "618";
    public static readonly string has_toolbar                       = "619";
    public static readonly string version                           = "620";
    public static readonly string mileage                           = "621";
    public static readonly string banner_list                       = "622";
    public static readonly string tag                               = "623";
    public static readonly string azure_info                        = "624";
    public static readonly string not_today                         = "625";
    public static readonly string order_token                       = "626";

    /// <summary>
    /// device_id ("627") and device_unique_id ("673") are different keys with their own readable
    /// names. Neither is derived from the other.
    /// </summary>
    public static readonly string device_id                         = "627";
    public static readonly string waiting_user_count                = "628";
    public static readonly string formula_index                     = "629";

    public static readonly string hero_dg_enter                     = "630";

    public static readonly string open_map_index                    = "631";
    public static readonly string hero_time                         = "632";
    public static readonly string hero_maxlevel_table               = "633";
    public static readonly string enemy_total_hp                    = "634";
    public static readonly string hero_trans_maxlevel               = "635";
    public static readonly string hero_trans_table                  = "636";
    public static readonly string battle_hero_index                 = "637";

    public static readonly string max_attack_power                  = "638";
    public static readonly string min_normal_damage                 = "639";
    public static readonly string is_set                            = "640";
    public static readonly string message_key_count                 = "641";
    /// <summary>
    /// sumDamaged ("642") differs from sumDamage ("531") by one trailing letter. Both are
    /// registered, so "sumDamaged" yields "642" and "sumDamage" yields "531".
    /// </summary>
    public static readonly string sumDamaged                        = "642";
    public static readonly string megaphone_table                   = "643";
    public static readonly string megaphone_level                   = "644";
    public static readonly string megaphone_crystal                 = "645";
    public static readonly string item_slot_group                   = "646";
    public static readonly string is_use                            = "647";
    public static readonly string spell_value                       = "648";
    public static readonly string delete_item_num                   = "649";
    public static readonly string item_slot_group_cnt               = "650";
    public static readonly string is_check                          = "651";

    public static readonly string equip_slot_list                   = "652";
    public static readonly string floor                             = "653";
    public static readonly string top_def_hero_index                = "654";
    public static readonly string top_def_value                     = "655";
    public static readonly string pure_attack                       = "656";
    public static readonly string pure_def                          = "657";
    public static readonly string hero_equip_slot_table             = "658";
    public static readonly string percent_rank                      = "659";
    public static readonly string personalraid                      = "660";
    public static readonly string dll_code                          = "661";
    public static readonly string last_time                         = "662";
    public static readonly string last_floor                        = "663";
    public static readonly string hero_combline_info                = "664";
    public static readonly string statistics                        = "665";
    /// <summary>
    /// per holds "666" with no padding before the value. The alignment of the source has no effect:
    /// the key is exactly the three characters inside the quotes.
    /// </summary>
    public static readonly string per = "666";

    public static readonly string item_set_index                    = "667";
    public static readonly string bigboss_open_notification         = "668";
    public static readonly string item_expand_count                 = "669";
    public static readonly string storage_info                      = "670";
    public static readonly string storage_id                        = "671";
    public static readonly string storage_pw                        = "672";
    public static readonly string device_unique_id                  = "673";
    public static readonly string guild_leave_count                 = "674";
    public static readonly string guild_leave_reset_time            = "675";
    public static readonly string reward_count                      = "676";
    public static readonly string exp_potion                        = "677";
    public static readonly string pre_fix                           = "678";
    public static readonly string resource_research_info            = "679";
    public static readonly string material_grade                    = "680";
    public static readonly string option_id                         = "681";
    /// <summary>
    /// compose_info takes "682". The next declared key, guildwar_lobby, holds "700", so "683" to
    /// "699" are unassigned.
    /// </summary>
    public static readonly string compose_info                      = "682";

    //길포전
    public static readonly string guildwar_lobby                    = "700";
    /// <summary>
    /// The guildwar keys run from "700" to "734". guildwar_limit is not in this range; it holds
    /// "906", yet InitString adds it among the guildwar entries, since grouping of Add calls
    /// follows topic rather than number.
    /// </summary>
    public static readonly string last_att_count                    = "701";
    public static readonly string take_it_star                      = "702";
    public static readonly string take_leave_star                   = "703";
    public static readonly string is_elite                          = "704";
    public static readonly string special                           = "705";
    public static readonly string attack_guild_seq                  = "706";
    public static readonly string defence_guild_seq                 = "707";
    /// <summary>
    /// attck_user_nickname ("708") is registered under the spelling "attck_user_nickname". A lookup
    /// of "attack_user_nickname" finds no pair, while defence_user_nickname ("709") uses its full
    /// spelling.
    /// </summary>
    public static readonly string attck_user_nickname               = "708";
    public static readonly string defence_user_nickname             = "709";
    public static readonly string log                               = "710";
    public static readonly string guild_add_point                   = "711";
    public static readonly string predict                           = "712";
    public static readonly string guildwar_point                    = "713"; // 길포전 포인트 순위
    public static readonly string guildwar_rank                     = "714"; // 길포전 성 순위
    /// <summary>
    /// elite_guard ("715") and normal_guard ("716") are separate from is_elite ("704"). star
    /// ("717") is the bare name, while guildwar_star ("732"), star_count ("588"), stage_star
    /// ("591") and take_it_star ("702") are their own keys.
    /// </summary>
    public static readonly string elite_guard                       = "715";
    public static readonly string normal_guard                      = "716";
    public static readonly string star                              = "717";
    public static readonly string is_leader                         = "718";
    public static readonly string reward_point_rank                 = "719";
    public static readonly string reward_point_collection           = "720";
    public static readonly string apply_start_time                  = "721";
    public static readonly string apply_end_time                    = "722";
    public static readonly string guildwar_start_time               = "723";
    public static readonly string guildwar_end_time                 = "724";
    public static readonly string is_bot                            = "725";
    public static readonly string is_research                       = "726";
    public static readonly string guildwar_summon_delay             = "727";
    public static readonly string guildwar_summon_manatime          = "728";
    public static readonly string guildwar_summon_slow              = "729";
    public static readonly string guildwar_die_mana                 = "730";
    public static readonly string guild_message_push                = "731";
    public static readonly string guildwar_star                     = "732";
    public static readonly string guildwar_join                     = "733";
    public static readonly string summon_point                      = "734";

    public static readonly string current_banpick                   = "735";
    public static readonly string next_banpick                      = "736";


    /// <summary>
    /// The winnerscup keys run from "737" to "756". is_enable_winners_cup ("764") splits the word
    /// into "winners_cup", so lookups must match that spelling to get "764".
    /// </summary>
    public static readonly string winnerscup_grade                  = "737";
    public static readonly string winnerscup_grade_index            = "738";
    public static readonly string round_16_group                    = "739";
    public static readonly string round_8_match                     = "740";
    public static readonly string round_semi_final_match            = "741";
    public static readonly string last_round                        = "742";
    public static readonly string round_16_rank                     = "743";
    public static readonly string round_16_point                    = "744";
    public static readonly string round_8_point                     = "745";
    public static readonly string round_semi_final_point            = "746";
    public static readonly string round_final_point                 = "747";
    public static readonly string round_info                        = "748";
    public static readonly string round                             = "749";
    public static readonly string is_matching                       = "750";
    public static readonly string status_info                       = "751";
    public static readonly string winnerscup_table                  = "752";
    public static readonly string winnerscup_time                   = "753";
    /// <summary>
    /// grade_5 ("754") is declared before grade_4 ("755"). Both are ordinary plain keys, and the
    /// digit in the name has no link to the key number.
    /// </summary>
    public static readonly string grade_5                           = "754";
    public static readonly string grade_4                           = "755";
    public static readonly string winnerscup                        = "756";

    public static readonly string before_point                      = "757";
    public static readonly string after_point                       = "758";
    public static readonly string complete_round                    = "759";
    /// <summary>
    /// attacker ("760") and defender ("761") are ordinary readable names. They are separate from
    /// attack_point ("125"), defence_point ("126") and the attack_ and defence_ team keys in the
    /// 900s.
    /// </summary>
    public static readonly string attacker                          = "760";
    public static readonly string defender                          = "761";
    public static readonly string round_param                       = "762";
    public static readonly string is_user_target                    = "763";
    public static readonly string is_enable_winners_cup             = "764";
    public static readonly string rank_point                        = "765";

    public static readonly string is_recent_guildforum              = "766";
    public static readonly string kavala_slot                       = "767";
    public static readonly string kavala_data                       = "768";
    public static readonly string kavala_expand_cost                = "769";

    public static readonly string guild_join_record                 = "770";
    public static readonly string bigboss_summon_ban                = "771";

    public static readonly string hard_mode_level                   = "772";

    /// <summary>
    /// i_take_it_star ("773") is a separate key from take_it_star ("702"). Reverse lookup of
    /// "take_it_star" returns "702", and the "i_" prefix is needed to reach "773".
    /// </summary>
    public static readonly string i_take_it_star                    = "773";

    public static readonly string unseal_item                       = "774";
    public static readonly string seal                              = "775";
    public static readonly string enable_unseal                     = "776";

    public static readonly string guild_raid_exercise_played       = "777";
    public static readonly string item_transmutation                 = "778";
    public static readonly string guild_raid_maxplay                = "779";
    public static readonly string guild_raid_exercise_maxplay       = "780";

    /// <summary>
    /// constellation_buff holds "790", while the eight following declarations hold "781" to "789".
    /// So the highest value in this block is declared first. The order of declarations does not
    /// affect the values, and each value is still added once in InitString.
    /// </summary>
    public static readonly string constellation_buff                = "790";
    public static readonly string sameconstellation                 = "781";
    /// <summary>
    /// optiontype_1 to optionvalue_4 ("782" to "789") are eight plain keys, added one by one in
    /// InitString. They are distinct from array_option_type_ ("1002_{0}") and array_option_value_
    /// ("1003_{0}"), whose generated names are "array_option_type_1" and so on.
    /// </summary>
    public static readonly string optiontype_1                      = "782";
    public static readonly string optionvalue_1                     = "783";
    public static readonly string optiontype_2                      = "784";
    public static readonly string optionvalue_2                     = "785";
    public static readonly string optiontype_3                      = "786";
    public static readonly string optionvalue_3                     = "787";
    public static readonly string optiontype_4                      = "788";
    public static readonly string optionvalue_4                     = "789";

    public static readonly string splash_info                       = "791";
    public static readonly string quest_update                      = "792";

    public static readonly string arcanum                           = "793";
    public static readonly string low_essence                       = "794";
    public static readonly string middle_essence                    = "795";
    public static readonly string high_essence                      = "796";

    public static readonly string deathknight_floor                 = "797";
    public static readonly string leader_deathknight_floor          = "798";
    public static readonly string last_stage_Hell                   = "799";
    public static readonly string precede_item_type                 = "800";
    public static readonly string precede_item_info                 = "801";
    public static readonly string express_mastery                   = "802";
    /// <summary>
    /// lucky holds "803" and is added with readable name "lucky". Lucky ("44") is a separate key,
    /// and the two collide in neither direction, because both keys and names are compared
    /// case-sensitively.
    /// </summary>
    public static readonly string lucky                             = "803";

    /// <summary>
    /// slot_1 to slot_3, stat1 to stat5 and after_stat1 to after_stat5 ("804" to "816") are plain
    /// keys. They are separate from the generated entries array_stat_ ("1024_1" to "1024_5"),
    /// array_after_stat_ ("1025_1" to "1025_5") and array_stat_slot_ ("1026_1" to "1026_3").
    /// </summary>
    public static readonly string slot_1                            = "804";
    public static readonly string slot_2                            = "805";
    public static readonly string slot_3                            = "806";
    public static readonly string stat1                             = "807";
    public static readonly string stat2                             = "808";
    public static readonly string stat3                             = "809";
    public static readonly string stat4                             = "810";
    public static readonly string stat5                             = "811";
    public static readonly string after_stat1                       = "812";
    public static readonly string after_stat2                       = "813";
    public static readonly string after_stat3                       = "814";
    public static readonly string after_stat4                       = "815";
    public static readonly string after_stat5                       = "816";

    public static readonly string before_arcanum                       = "817";
    public static readonly string after_arcanum                     = "818";

    /// <summary>
    /// low_essence_covert_count and low_essence_covert_cost ("819", "820") are registered with
    /// "covert" in their names. middle_essence_convert_count and middle_essence_convert_cost
    /// ("821", "822") use "convert". So "low_essence_convert_count" finds no pair and is returned
    /// unchanged.
    /// </summary>
    public static readonly string low_essence_covert_count          = "819";
    public static readonly string low_essence_covert_cost           = "820";
    public static readonly string middle_essence_convert_count      = "821";
    public static readonly string middle_essence_convert_cost       = "822";
    /// <summary>
    /// source_ and dest_ essence and convert keys run from "823" to "828". Each source key is added
    /// beside its dest twin in InitString, but the numbering pairs them only by adjacency.
    /// </summary>
    public static readonly string source_essence_type               = "823";
    public static readonly string dest_essence_type                 = "824";
    public static readonly string source_essence_count              = "825";
    public static readonly string dest_essence_count                = "826";
    public static readonly string source_convert_count              = "827";
    public static readonly string dest_convert_count                = "828";

    public static readonly string reward_string                     = "829";
    public static readonly string is_kill                           = "830";
    public static readonly string defence_count                     = "831";
    public static readonly string total_key_count                   = "832";

    public static readonly string is_deathknight                    = "833";
    public static readonly string reward_deathknight                = "834";
    public static readonly string item_enchant_type                 = "835";

    /// <summary>
    /// The mission keys run from "836" to "852". mission_group_set_index ("857"),
    /// mission_group_list ("858"), mission_result ("859") and mission_read ("877") are declared
    /// later. mission_reward ("599") is far earlier and unrelated in number.
    /// </summary>
    public static readonly string mission_list                          = "836";
    public static readonly string mission_index                         = "837";
    public static readonly string mission_type                          = "838";
    public static readonly string mission_group_index                   = "839";
    public static readonly string mission_value                         = "840";
    public static readonly string mission_group_type                    = "841";
    public static readonly string mission_group_type_value              = "842";
    public static readonly string mission_group_mission_type            = "843";
    public static readonly string mission_progress                      = "844";
    public static readonly string mission_reward_index                  = "845";
    public static readonly string mission_qualification                 = "846";
    public static readonly string mission_pre_group_index               = "847";
    public static readonly string mission_pre_mission_index             = "848";
    public static readonly string mission_completed_time                = "849";
    public static readonly string mission_expired_time                  = "850";
    public static readonly string mission_activated_time                = "851";
    public static readonly string mission_rewarded                      = "852";

    public static readonly string personal_boss_play_list               = "853";
    public static readonly string clear_count                           = "854";
    public static readonly string max_clear_count                       = "855";
    public static readonly string is_newrecord                          = "856";

    public static readonly string mission_group_set_index               = "857";
    public static readonly string mission_group_list                    = "858";

    public static readonly string mission_result                        = "859";

    public static readonly string guild_raid_exercise_open              = "860";


    public static readonly string is_lock                               = "861";

    public static readonly string contents_switch                       = "862";

    public static readonly string reset_count                           = "863";

    public static readonly string clear_info                           = "864";

    public static readonly string as_point                              = "865";
    public static readonly string add_as_point                          = "866";

    /// <summary>
    /// reinforce_index, reinforce_level and reinforce_class take "867" to "869". reinforce ("870")
    /// and slot_name ("871") follow. Each is a separate key.
    /// </summary>
    public static readonly string reinforce_index                       = "867";
    public static readonly string reinforce_level                       = "868";
    public static readonly string reinforce_class                       = "869";

    public static readonly string reinforce                             = "870";
    public static readonly string slot_name                             = "871";

    public static readonly string arena_slot                            = "872";
    public static readonly string winnerscup_slot                       = "873";
    public static readonly string guildwar_slot                         = "874";

    public static readonly string buff_value                            = "875";

    public static readonly string attendance_continue_count             = "876";

    public static readonly string mission_read                          = "877";

    public static readonly string hero_dg_enter_refresh                 = "878";

    // platform login state

    public static readonly string authinfo_is_gsp                       = "901";
    /// <summary>
    /// The authinfo keys run from "901" to "904". Nothing is declared between "878"
    /// (hero_dg_enter_refresh) and "901", so "879" to "900" are unassigned.
    /// </summary>
    public static readonly string authinfo_playerid                     = "902";
    public static readonly string authinfo_gcinfo                       = "903";
    public static readonly string authinfo_accesscode                   = "904";

    public static readonly string platform_link                         = "905";

    /// <summary>
    /// guildwar_limit ("906") uses the guildwar prefix but a number outside "700" to "734". Code
    /// that treats keys in the 700s as guildwar data would miss it.
    /// </summary>
    public static readonly string guildwar_limit                        = "906";
    public static readonly string grade_point                           = "907";
    public static readonly string grade_point_reward                    = "908";

    public static readonly string use_item_storage                    = "909";
    public static readonly string item_storage                        = "910";

    public static readonly string smelt_point                         = "911";
    public static readonly string hero_ev                             = "912";
    public static readonly string smelt_option_type                   = "913";
    public static readonly string smelt_option_value                  = "914";

    /// <summary>
    /// leader_hero_ev ("915") and after_ev ("916") follow hero_ev ("912") with two unrelated keys
    /// in between. Each resolves only from its own readable name.
    /// </summary>
    public static readonly string leader_hero_ev                      = "915";
    public static readonly string after_ev                            = "916";

    /// <summary>
    /// The team keys run from "917" to "925". attack_team_index and defence_team_index are separate
    /// from attack_point ("125"), defence_point ("126") and defence_index ("429").
    /// </summary>
    public static readonly string my_team                             = "917";
    public static readonly string team_index                          = "918";
    public static readonly string target_team_index                   = "919";
    public static readonly string attack_team_index                   = "920";
    public static readonly string defence_team_index                  = "921";
    public static readonly string team                                = "922";
    public static readonly string first_group                         = "923";
    public static readonly string second_group                        = "924";
    public static readonly string collectors                          = "925";

    public static readonly string herochallenge_enter                 = "926";
    public static readonly string herochallenge_maxplay               = "927";
    public static readonly string herochallenge_myrank                = "928";
    /// <summary>
    /// The keys from "929" to "937" are written without column padding, which changes nothing,
    /// since only the quoted value is stored. account_first_reward ("937") is the highest plain
    /// key. "938" to "999" are unassigned before the indexed templates begin at "1000_".
    /// </summary>
    public static readonly string facebook_id = "929";
    public static readonly string membership_code = "930";
    public static readonly string invite_date = "931";
    public static readonly string membership_user_seq = "932";
    /// <summary>
    /// reset_time ("933") and reset_type ("934") are separate from reset_count ("863"), quest_reset
    /// ("478"), refresh_time ("394") and init_time ("427"). Each matches only its own readable
    /// name.
    /// </summary>
    public static readonly string reset_time = "933";
    public static readonly string reset_type = "934";

    public static readonly string register = "935";
    public static readonly string promotion_crystal = "936";
    public static readonly string account_first_reward = "937";
    

    // array key

    public static readonly string array_skill_level_                    = "1000_{0}";
    /// <summary>
    /// The templates are passed to StringBuilder.AppendFormat in InitString, which replaces {0}
    /// with a 1-based index: "1001_{0}" with 3 becomes "1001_3". Plain keys contain no underscore,
    /// while every generated key does, so a generated key can never equal a plain key. The
    /// unformatted template strings are never added to packetstring themselves.
    /// </summary>
    public static readonly string array_slot_                           = "1001_{0}";
    public static readonly string array_option_type_                    = "1002_{0}";
    public static readonly string array_option_value_                   = "1003_{0}";
    public static readonly string array_hero_seq_                       = "1004_{0}";
    public static readonly string array_hero_index_                     = "1005_{0}";
    public static readonly string array_dungeon_init_day_               = "1006_{0}";
    public static readonly string array_del_item_seq_                   = "1007_{0}";
    public static readonly string array_del_hero_seq_                   = "1008_{0}";
    /// <summary>
    /// This template has two placeholders. InitString fills {0} from 1 to 5 and {1} from 1 to 8,
    /// giving 40 keys from "1009_1_1" to "1009_5_8". The underscore between the indices keeps pairs
    /// such as (1, 12) and (11, 2) distinct, although with these bounds neither can occur.
    /// </summary>
    public static readonly string array_toarray_del_item_seq_           = "1009_{0}_{1}";
    public static readonly string array_item_index_                     = "1010_{0}";
    public static readonly string array_area_                           = "1011_{0}";
    public static readonly string array_helper_seq_                     = "1012_{0}";
    public static readonly string array_helper_db_index_                = "1013_{0}";
    public static readonly string array_helper_hero_seq_                = "1014_{0}";
    public static readonly string array_helper_check_point_             = "1015_{0}";
    public static readonly string array_dg_type_level_                  = "1016_{0}";
    public static readonly string array_item_seq_                       = "1017_{0}";
    public static readonly string array_extraction_result_              = "1018_{0}";
    /// <summary>
    /// Registered for indices 1 to 20 in InitString, as "1019_1" to "1019_20". A twenty-first index
    /// would have no entry, so its name passed to GetPacketStringKey would come back unchanged.
    /// </summary>
    public static readonly string array_kakao_friend_id_                = "1019_{0}";
    public static readonly string array_equip_slot_                     = "1020_{0}";
    public static readonly string array_is_bot_                         = "1021_{0}";
    public static readonly string array_constellation_                  = "1022_{0}";
    public static readonly string array_dg_type_max_level_              = "1023_{0}";
    public static readonly string array_stat_                           = "1024_{0}";
    public static readonly string array_after_stat_                     = "1025_{0}";
    public static readonly string array_stat_slot_                      = "1026_{0}";
    /// <summary>
    /// Registered for indices 1 to 20, as "1027_1" to "1027_20". It is the highest template prefix;
    /// "1000_" to "1027_" are each used by exactly one template.
    /// </summary>
    public static readonly string array_facebook_friend_id_             = "1027_{0}";

    //event key
    public static readonly string event_token                           = "5001";
    /// <summary>
    /// The event keys run from "5001" to "5041" with no gap. They use four digits, so they cannot
    /// clash with the plain keys ("1" to "937") or the underscored template keys.
    /// </summary>
    public static readonly string event_token_info                      = "5002";
    public static readonly string event_list                            = "5003";
    public static readonly string link_url                              = "5004";
    public static readonly string img_url                               = "5005";
    public static readonly string question_text                         = "5006";
    public static readonly string answer                                = "5007";
    public static readonly string event_banner_id                       = "5008";
    public static readonly string event_detail                          = "5009";
    public static readonly string condition_type                        = "5010";
    public static readonly string display_reward_name                   = "5011";
    public static readonly string display_reward_value                  = "5012";
    public static readonly string event_quest_type                      = "5013";
    public static readonly string event_quest_count                     = "5014";
    public static readonly string event_condition_id                    = "5015";
    public static readonly string condition_value                       = "5016";
    public static readonly string complete_count                        = "5017";
    public static readonly string event_page_url                        = "5018";
    public static readonly string is_recv                               = "5019";
    public static readonly string question_img                          = "5020";
    public static readonly string quiz_img                              = "5021";
    public static readonly string use_key_count                         = "5022";
    public static readonly string use_gold_count                        = "5023";
    public static readonly string recv_condition_type                   = "5024";
    public static readonly string conditions                            = "5025";
    public static readonly string use_count                             = "5026";
    public static readonly string is_apply                              = "5027";
    public static readonly string complete_reward                       = "5028";
    public static readonly string randombox_open                        = "5029";
    public static readonly string event_status                          = "5030";
    public static readonly string discount_rate                         = "5031";
    public static readonly string reward_event_condition_id             = "5032";

    /// <summary>
    /// The event image and combine keys "5033" to "5040" follow the rest of the event range
    /// directly. InitString adds them in scattered places rather than together, which does not
    /// affect lookups.
    /// </summary>
    public static readonly string event_image_id                        = "5033";
    public static readonly string image_type                            = "5034";
    public static readonly string image_info                            = "5035";
    public static readonly string highlight_info                        = "5036";
    public static readonly string combine_index                         = "5037";
    public static readonly string combine_slot                          = "5038";
    public static readonly string combine_event_info                    = "5039";
    public static readonly string item_param                            = "5040";
    
    /// <summary>
    /// burningtime_event_info ("5041") is the highest event key. It is added in InitString between
    /// the option pairs and splash_info, not with the other 5000-range keys.
    /// </summary>
    public static readonly string burningtime_event_info                = "5041";

    /// <summary>
    /// Reverse lookup that turns a readable field name back into its numeric key. It scans every
    /// entry, so each call costs time in proportion to the size of the table. If two keys map to
    /// the same name, the first one in enumeration order wins.
    /// </summary>
    public static string GetPacketStringKey(string key)
    {
        // FirstOrDefault walks packetstring pair by pair and stops at the first pair whose value
        // equals key by ordinal, case-sensitive comparison. With no match it returns
        // default(KeyValuePair<string,string>), whose Key is null. packetstring must already be
        // built: before InitString runs the field is null, and Enumerable.FirstOrDefault throws
        // ArgumentNullException on a null source. Example: key "gold" finds the pair ("19",
        // "gold"), so keyResult becomes "19".
        string keyResult = packetstring.FirstOrDefault(x => x.Value == key).Key;
        // A null Key can only mean no match, because Dictionary never stores a null key, so this
        // test separates found from not found without a second scan. Every Add in InitString
        // stores a non-null name, so a null argument never matches and GetPacketStringKey(null)
        // returns null.
        if (keyResult == null)
        {
            // Unknown names are returned unchanged, so the result alone does not show whether a
            // lookup failed. GetPacketStringKey("array_slot_6") returns "array_slot_6", because
            // the slot loop registers only indices 1 to 5. A numeric key also falls through:
            // GetPacketStringKey("19") returns "19", since "19" is a key, not a readable name.
            return key;
        }
        // On a match the numeric key is returned. "array_toarray_del_item_seq_3_8" yields
        // "1009_3_8", and "maxDamage" yields "521".
        return keyResult;
    }


    /// <summary>
    /// Builds the numeric-key-to-name table in two stages. First, hundreds of plain keys are added
    /// one by one, each field's current value paired with a readable name. Then loops generate the
    /// indexed keys from the "NNNN_{0}" templates. Calls after the first return at once and add
    /// nothing, so entries added to this method only appear in a process whose packetstring is
    /// still null when it calls here.
    /// </summary>
    public static void InitString()
    {        
        // The check looks only at whether the field is null. Once packetstring holds any
        // dictionary, including one assigned by other code, the method returns without inspecting
        // its contents.
        if (packetstring != null)
        {
            return;
        }
        // The new dictionary is stored in the field before any Add. If an Add throws
        // ArgumentException on a repeated key, the field is left non-null, holding only the
        // entries added before the failure. Every later InitString call then returns at the check
        // above instead of retrying. Forward lookups of keys whose Add came after the failing one
        // would then find nothing.
        packetstring = new Dictionary<string, string>();
        // The order of the Add calls does not affect lookups by key. Each call passes the field's
        // current value as the key, so changing a number in the declarations above changes the
        // stored key with no edit here. A readable name becomes reachable through
        // GetPacketStringKey only if it has its own Add call.
        packetstring.Add(summon_point                                                   , "summon_point");

        packetstring.Add(guildwar_star                                                  , "guildwar_star");
        packetstring.Add(guildwar_join                                                  , "guildwar_join");
        packetstring.Add(guild_message_push                                             , "guild_message_push");
        packetstring.Add(guildwar_die_mana                                              , "guildwar_die_mana");

        // guildwar_limit ("906") is added here among the guildwar keys from the 700s. Adds are
        // grouped by topic rather than by number, so searching this method by number range will
        // not find every key of a feature.
        packetstring.Add(guildwar_limit                                                 , "guildwar_limit");
        packetstring.Add(guildwar_summon_slow                                           , "guildwar_summon_slow");
        packetstring.Add(guildwar_summon_manatime                                       , "guildwar_summon_manatime");
        packetstring.Add(guildwar_summon_delay                                          , "guildwar_summon_delay");

        packetstring.Add(is_bot                                                         , "is_bot");
        packetstring.Add(apply_start_time                                               , "apply_start_time");
        packetstring.Add(apply_end_time                                                 , "apply_end_time");
        packetstring.Add(guildwar_start_time                                            , "guildwar_start_time");
        packetstring.Add(guildwar_end_time                                              , "guildwar_end_time");

        packetstring.Add(reward_point_collection                                        , "reward_point_collection");
        packetstring.Add(reward_point_rank                                              , "reward_point_rank");

        packetstring.Add(compose_info                                                   , "compose_info");
        packetstring.Add(option_id                                                      , "option_id");
        packetstring.Add(material_grade                                                 , "material_grade");

        packetstring.Add(is_leader                                                      , "is_leader");
        packetstring.Add(normal_guard                                                   , "normal_guard");
        packetstring.Add(elite_guard                                                    , "elite_guard");
        packetstring.Add(guildwar_rank                                                  , "guildwar_rank");
        packetstring.Add(guildwar_point                                                 , "guildwar_point");
        packetstring.Add(guild_add_point                                                , "guild_add_point");
        packetstring.Add(log                                                            , "log");
        packetstring.Add(defence_user_nickname                                          , "defence_user_nickname");
        packetstring.Add(attck_user_nickname                                            , "attck_user_nickname");
        packetstring.Add(defence_guild_seq                                              , "defence_guild_seq");
        packetstring.Add(attack_guild_seq                                               , "attack_guild_seq");
        packetstring.Add(special                                                        , "special");
        packetstring.Add(star                                                           , "star");
        packetstring.Add(is_elite                                                       , "is_elite");
        packetstring.Add(take_leave_star                                                , "take_leave_star");
        packetstring.Add(take_it_star                                                   , "take_it_star");

        packetstring.Add(guildwar_lobby                                                 , "guildwar_lobby");
        packetstring.Add(last_att_count                                                 , "last_att_count");

        packetstring.Add(resource_research_info                                         , "resource_research_info");

        packetstring.Add(pre_fix                                                        , "pre_fix");
        packetstring.Add(exp_potion                                                     , "exp_potion");
        packetstring.Add(storage_pw                                                     , "storage_pw");

        packetstring.Add(storage_id                                                     , "storage_id");
        packetstring.Add(storage_info                                                   , "storage_info");

        packetstring.Add(bigboss_open_notification                                      , "bigboss_open_notification");

        packetstring.Add(item_set_index                                                 , "item_set_index");

        //statistics
        packetstring.Add(per                                                            , "per");
        packetstring.Add(statistics                                                     , "statistics");
        packetstring.Add(last_time                                                      , "last_time");
        packetstring.Add(last_floor                                                     , "last_floor");
        packetstring.Add(dll_code                                                       , "dll_code");
        packetstring.Add(percent_rank                                                   , "percent_rank");
        packetstring.Add(personalraid                                                   , "personalraid");

        // pvp
        packetstring.Add(floor                                                          , "floor");
        packetstring.Add(pure_def                                                       , "pure_def");
        packetstring.Add(pure_attack                                                    , "pure_attack");
        packetstring.Add(top_def_value                                                  , "top_def_value");
        packetstring.Add(top_def_hero_index                                             , "top_def_hero_index");

        packetstring.Add(is_check                                                       , "is_check");

        packetstring.Add(spell_value                                                    , "spell_value");

        // Adds sumDamaged ("642") here, apart from sumDamage ("531") in the battle-statistics
        // group below. Keeping both readable names distinct is what lets each resolve to its own
        // key.
        packetstring.Add(sumDamaged                                                     , "sumDamaged");

        packetstring.Add(message_key_count                                              , "message_key_count");

        packetstring.Add(min_normal_damage                                              , "min_normal_damage");

        packetstring.Add(max_attack_power                                               , "max_attack_power");

        packetstring.Add(battle_hero_index                                              , "battle_hero_index");

        packetstring.Add(enemy_total_hp                                                 , "enemy_total_hp");

        packetstring.Add(hero_time                                                      , "hero_time");

        packetstring.Add(open_map_index                                                 , "open_map_index");

        packetstring.Add(hero_dg_enter                                                  , "hero_dg_enter");

        packetstring.Add(device_id                                                      , "device_id");

        packetstring.Add(order_token                                                    , "order_token");

        packetstring.Add(not_today                                                      , "not_today");

        packetstring.Add(azure_info                                                     , "azure_info");
        packetstring.Add(tag                                                            , "tag");

        packetstring.Add(banner_list                                                    , "banner_list");
        packetstring.Add(mileage                                                        , "mileage");
        packetstring.Add(version                                                        , "version");
        packetstring.Add(has_toolbar                                                    , "has_toolbar");
        packetstring.Add(target_list                                                    , "target_list");
        packetstring.Add(cycle_time                                                     , "cycle_time");
        packetstring.Add(action                                                         , "action");

        packetstring.Add(hub_name                                                       , "hub_name");

        packetstring.Add(azure_connecting                                               , "azure_connecting");

        packetstring.Add(redfresca_info                                                 , "redfresca_info");

        packetstring.Add(group_list                                                     , "group_list");

        packetstring.Add(kakao_group_invite_cooltime                                    , "kakao_group_invite_cooltime");
        packetstring.Add(kakao_friend_invite_cooltime                                   , "kakao_friend_invite_cooltime");

        // BattleReport ("609") is stored with its capitalised name. Reverse lookup of
        // "battlereport" or "battle_report" returns the input unchanged.
        packetstring.Add(BattleReport                                                   , "BattleReport");

        packetstring.Add(signature                                                      , "signature");

        packetstring.Add(purchase_info                                                  , "purchase_info");

        packetstring.Add(environment                                                    , "environment");

        packetstring.Add(pod                                                            , "pod");

        packetstring.Add(signing_status                                                 , "signing_status");

        packetstring.Add(group_daily_invite_count                                       , "group_daily_invite_count");
        packetstring.Add(friend_daily_invite_count                                      , "friend_daily_invite_count");
        packetstring.Add(friend_invite_count                                            , "friend_invite_count");

        packetstring.Add(mission_reward                                                 , "mission_reward");

        packetstring.Add(invite_reward                                                  , "invite_reward");

        packetstring.Add(isfriendwar                                                    , "isfriendwar");

        packetstring.Add(access_token                                                   , "access_token");

        packetstring.Add(developerPayload                                               , "developerPayload");

        packetstring.Add(stage_star_table                                               , "stage_star_table");
        packetstring.Add(connect_package_table                                          , "connect_package_table");

        packetstring.Add(stage_star                                                     , "stage_star");

        packetstring.Add(kakao_info                                                     , "kakao_info");
        packetstring.Add(is_friend                                                      , "is_friend");
        packetstring.Add(star_count                                                     , "star_count");
        packetstring.Add(stage_star_reward                                              , "stage_star_reward");
        packetstring.Add(stage_star_status                                              , "stage_star_status");

        packetstring.Add(market_type                                                    , "market_type");

        packetstring.Add(package_name                                                   , "package_name");
        packetstring.Add(purchase_token                                                 , "purchase_token");
        packetstring.Add(order_id                                                       , "order_id");

        packetstring.Add(after_skill_2_level                                            , "after_skill_2_level");
        packetstring.Add(after_skill_1_level                                            , "after_skill_1_level");

        packetstring.Add(random_evolution                                               , "random_evolution");

        packetstring.Add(connectpackage_reward_index                                    , "connectpackage_reward_index");

        packetstring.Add(oncemore                                                       , "oncemore");

        packetstring.Add(recv_time                                                      , "recv_time");
        packetstring.Add(valid_time                                                     , "valid_time");

        packetstring.Add(simulration                                                    , "simulration");

        packetstring.Add(win_point                                                      , "win_point");
        packetstring.Add(lose_point                                                     , "lose_point");

        packetstring.Add(growth_package                                                 , "growth_package");

        packetstring.Add(market_url                                                     , "market_url");

        packetstring.Add(app_version                                                    , "app_version");

        packetstring.Add(secret_key_normal                                              , "secret_key_normal");

        packetstring.Add(secret_key_zen                                                 , "secret_key_zen");

        packetstring.Add(table_version                                                  , "table_version");

        packetstring.Add(ad_id                                                          , "ad_id");

        packetstring.Add(beta_key                                                       , "beta_key");

        packetstring.Add(reason_type                                                    , "reason_type");
        packetstring.Add(block_time                                                     , "block_time");
        packetstring.Add(block_type                                                     , "block_type");

        // The camelCase battle-statistics names are added here together, from battleTimeSpan
        // ("533") to sumSkillDamage ("532"). Their stored names keep the camel case exactly, so
        // GetPacketStringKey("healCount") yields "527".
        packetstring.Add(battleTimeSpan                                                 , "battleTimeSpan");
        packetstring.Add(battleTotalTime                                                , "battleTotalTime");
        packetstring.Add(normalCount                                                    , "normalCount");
        packetstring.Add(maxDamage                                                      , "maxDamage");
        packetstring.Add(avgDamage                                                      , "avgDamage");
        packetstring.Add(skillCount                                                     , "skillCount");
        packetstring.Add(maxSkillDamage                                                 , "maxSkillDamage");
        packetstring.Add(maxSkillDamageName                                             , "maxSkillDamageName");
        packetstring.Add(avgSkillDamage                                                 , "avgSkillDamage");
        packetstring.Add(healCount                                                      , "healCount");
        packetstring.Add(maxHeal                                                        , "maxHeal");
        packetstring.Add(avgHeal                                                        , "avgHeal");
        packetstring.Add(sumHeal                                                        , "sumHeal");
        packetstring.Add(sumDamage                                                      , "sumDamage");
        packetstring.Add(sumSkillDamage                                                 , "sumSkillDamage");

        packetstring.Add(slot_per_expand_count                                          , "slot_per_expand_count");
        packetstring.Add(battle_setting                                                 , "battle_setting");
        packetstring.Add(synastry_table                                                 , "synastry_table");
        packetstring.Add(arena_damageup                                                 , "arena_damageup");
        packetstring.Add(arena_damagetime                                               , "arena_damagetime");
        packetstring.Add(attacked_evasion                                               , "attacked_evasion");
        packetstring.Add(attacked_resist_debuff                                         , "attacked_resist_debuff");
        packetstring.Add(attacked_damage_down                                           , "attacked_damage_down");
        packetstring.Add(attack_hit_rating                                              , "attack_hit_rating");
        packetstring.Add(attack_hit_rating_debuff                                       , "attack_hit_rating_debuff");
        packetstring.Add(player_attack_count                                            , "player_attack_count");
        packetstring.Add(attack_damage_up                                               , "attack_damage_up");
        packetstring.Add(leader_hero_trans                                              , "leader_hero_trans");
        packetstring.Add(max_boss_hp                                                    , "max_boss_hp");
        packetstring.Add(guildraid_starttime                                            , "guildraid_starttime");
        packetstring.Add(guildraid_endtime                                              , "guildraid_endtime");
        // levelup ("24") is added here, among much higher keys. The group of keys 1 to 78 further
        // down leaves it out, so moving this call into that group without deleting it here would
        // make Dictionary.Add throw on the repeated key.
        packetstring.Add(levelup                                                        , "levelup");
        packetstring.Add(addkey                                                         , "addkey");
        packetstring.Add(addgold                                                        , "addgold");
        packetstring.Add(addcrystal                                                     , "addcrystal");
        packetstring.Add(arena_mpregen                                                  , "arena_mpregen");
        packetstring.Add(coupon                                                         , "coupon");
        packetstring.Add(mark_color                                                     , "mark_color");
        packetstring.Add(change_name                                                    , "change_name");
        packetstring.Add(message_heart_count                                            , "message_heart_count");
        packetstring.Add(message_count                                                  , "message_count");
        packetstring.Add(paid                                                           , "paid");
        packetstring.Add(free                                                           , "free");
        packetstring.Add(crystal_info                                                   , "crystal_info");
        packetstring.Add(policy                                                         , "policy");
        packetstring.Add(policy_ip                                                      , "policy_ip");
        packetstring.Add(policy_port                                                    , "policy_port");
        packetstring.Add(battle_stone_charge_time                                       , "battle_stone_charge_time");
        packetstring.Add(game_key_charge_time                                           , "game_key_charge_time");
        packetstring.Add(battle_stone_info                                              , "battle_stone_info");
        packetstring.Add(game_key_info                                                  , "game_key_info");
        packetstring.Add(battle_stone_time                                              , "battle_stone_time");
        packetstring.Add(game_key_time                                                  , "game_key_time");
        packetstring.Add(default_table                                                  , "default_table");
        packetstring.Add(Kavala_reset_crystal                                           , "Kavala_reset_crystal");
        packetstring.Add(complain_reason                                                , "complain_reason");
        packetstring.Add(complain_seq                                                   , "complain_seq");
        packetstring.Add(complain_type                                                  , "complain_type");
        packetstring.Add(vote_type                                                      , "vote_type");
        packetstring.Add(comment_cnt                                                    , "comment_cnt");
        packetstring.Add(view_count                                                     , "view_count");
        packetstring.Add(min_level                                                      , "min_level");
        packetstring.Add(wiki_table                                                     , "wiki_table");
        packetstring.Add(lang_type                                                      , "lang_type");
        packetstring.Add(wiki_info                                                      , "wiki_info");
        packetstring.Add(wiki_list                                                      , "wiki_list");
        packetstring.Add(reply_seq                                                      , "reply_seq");
        packetstring.Add(wiki_seq                                                       , "wiki_seq");
        packetstring.Add(good_cnt                                                       , "good_cnt");
        packetstring.Add(bad_cnt                                                        , "bad_cnt");
        packetstring.Add(content                                                        , "content");
        packetstring.Add(sort_type                                                      , "sort_type");
        // The spaces before the closing parenthesis in this group sit outside the string literals,
        // so the stored names carry no padding. "Kavala" is stored as those six characters, and an
        // exact reverse lookup of "Kavala" still matches.
        packetstring.Add(Kavala                                                         , "Kavala"             );
        packetstring.Add(kavala_index                                                   , "kavala_index"       );
        packetstring.Add(kavala_level                                                   , "kavala_level"       );
        packetstring.Add(kavala_class                                                   , "kavala_class"       );
        packetstring.Add(kavala_type                                                    , "kavala_type"        );
        packetstring.Add(constellation                                                  , "constellation"      );
        packetstring.Add(stone_grade                                                    , "stone_grade"        );
        packetstring.Add(add_count                                                      , "add_count"          );
        packetstring.Add(total_count                                                    , "total_count"        );
        // count ("438") is added in the middle of the Kavala and shop group. It is the bare name;
        // add_count, total_count, buy_count, max_count and the other _count keys are separate
        // entries.
        packetstring.Add(count                                                          , "count"          );
        packetstring.Add(daily_heart                                                    , "daily_heart");
        packetstring.Add(use_constellation                                              , "use_constellation"  );
        packetstring.Add(hero_group_id                                                  , "hero_group_id"      );
        packetstring.Add(os_type                                                        , "os_type"            );
        packetstring.Add(shop_info                                                      , "shop_info"          );
        packetstring.Add(product_id                                                     , "product_id"         );
        packetstring.Add(during_day                                                     , "during_day"         );
        packetstring.Add(product_list                                                   , "product_list"       );
        packetstring.Add(init_time                                                      , "init_time"       );
        packetstring.Add(max_count                                                      , "max_count"          );
        packetstring.Add(buy_count                                                      , "buy_count"          );
        packetstring.Add(original_price                                                 , "original_price"     );
        packetstring.Add(discount_price                                                 , "discount_price"     );
        packetstring.Add(bfree                                                          , "bfree"              );
        packetstring.Add(cooltime                                                       , "cooltime"           );
        packetstring.Add(guild_heart                                                    , "guild_heart"        );
        packetstring.Add(BuffInfo                                                       , "BuffInfo"           );
        packetstring.Add(boss_status                                                    , "boss_status"        );
        packetstring.Add(boss_zone                                                      , "boss_zone"          );
        packetstring.Add(boss_index                                                     , "boss_index"         );
        packetstring.Add(start_time                                                     , "start_time"         );
        packetstring.Add(owner_seq                                                      , "owner_seq"          );
        packetstring.Add(owner_nickname                                                 , "owner_nickname"     );
        packetstring.Add(big_boss_ready_time                                            , "big_boss_ready_time" );
        packetstring.Add(big_boss_open_time                                             , "big_boss_open_time" );
        packetstring.Add(leader_hero_seq                                                , "leader_hero_seq"    );
        packetstring.Add(leader_hero_index                                              , "leader_hero_index"  );
        packetstring.Add(leader_hero_grade                                              , "leader_hero_grade"  );
        packetstring.Add(leader_hero_level                                              , "leader_hero_level"  );
        packetstring.Add(login_time                                                     , "login_time"         );
        packetstring.Add(recv_heart_time                                                , "recv_heart_time"    );
        packetstring.Add(send_heart_time                                                , "send_heart_time"    );
        packetstring.Add(storymode_cooltime                                             , "storymode_cooltime" );
        packetstring.Add(guildname                                                      , "guildname"          );
        packetstring.Add(arena_grade                                                    , "arena_grade"        );
        packetstring.Add(guildraid_grade                                                , "guildraid_grade"    );
        packetstring.Add(leader_hero_deckpoint                                          , "leader_hero_deckpoint");
        packetstring.Add(friend_list                                                    , "friend_list"        );
        packetstring.Add(target_user_seq                                                , "target_user_seq"    );
        packetstring.Add(target_user_db_index                                           , "target_user_db_index");
        packetstring.Add(AccountInfo                                                    , "AccountInfo"        );
        packetstring.Add(league_grade                                                   , "league_grade"       );
        packetstring.Add(league_point                                                   , "league_point"       );
        packetstring.Add(attack_point                                                   , "attack_point"       );
        packetstring.Add(defence_point                                                  , "defence_point"      );
        packetstring.Add(status                                                         , "status"             );
        packetstring.Add(hero                                                           , "hero"               );
        packetstring.Add(item                                                           , "item"               );
        packetstring.Add(party                                                          , "party"              );
        packetstring.Add(formation                                                      , "formation"          );
        packetstring.Add(ban_pick                                                       , "ban_pick"           );
        packetstring.Add(ver                                                            , "ver"                );
        packetstring.Add(helper_seq                                                     , "helper_seq"         );
        packetstring.Add(helper_db_index                                                , "helper_db_index"    );
        packetstring.Add(helper_hero_seq                                                , "helper_hero_seq"    );
        packetstring.Add(helper_check_point                                             , "helper_check_point" );
        packetstring.Add(helper_info                                                    , "helper_info"        );
        packetstring.Add(my_tdg_info                                                    , "my_tdg_info"        );
        packetstring.Add(is_dg_clear                                                    , "is_dg_clear"        );
        packetstring.Add(friend_tdg_info                                                , "friend_tdg_info"    );
        packetstring.Add(decline_key                                                    , "decline_key"        );
        packetstring.Add(account_exp                                                    , "account_exp"        );
        packetstring.Add(first_item_index                                               , "first_item_index"   );
        packetstring.Add(lucky_gold                                                     , "lucky_gold"         );
        packetstring.Add(key                                                            , "key"                );
        packetstring.Add(treasuredungeon                                                , "treasuredungeon"    );
        packetstring.Add(info                                                           , "info"               );
        packetstring.Add(robby_time                                                     , "robby_time"         );
        packetstring.Add(target_seq                                                     , "target_seq"         );
        packetstring.Add(target_db_index                                                , "target_db_index"    );
        packetstring.Add(arena                                                          , "arena"              );
        packetstring.Add(bonlyweb                                                       , "bonlyweb"           );
        packetstring.Add(streakkill                                                     , "streakkill"         );
        packetstring.Add(killcount                                                      , "killcount"          );
        packetstring.Add(iswin                                                          , "iswin"              );
        packetstring.Add(old_grade                                                      , "old_grade"          );
        packetstring.Add(now_grade                                                      , "now_grade"          );
        packetstring.Add(now_trophy                                                     , "now_trophy"         );
        packetstring.Add(add_trophy                                                     , "add_trophy"         );
        packetstring.Add(kill_bonus_gold                                                , "kill_bonus_gold"    );
        packetstring.Add(now_arena_point                                                , "now_arena_point"    );
        packetstring.Add(link_type                                                      , "link_type"          );
        packetstring.Add(platform_seq                                                   , "platform_seq"       );
        packetstring.Add(login_token                                                    , "login_token"        );
        packetstring.Add(svr_info                                                       , "svr_info"           );
        packetstring.Add(world_name                                                     , "world_name"         );
        packetstring.Add(web_url                                                        , "web_url"            );
        packetstring.Add(tcp_url                                                        , "tcp_url"            );
        packetstring.Add(tcp_port                                                       , "tcp_port"           );
        packetstring.Add(is_exist                                                       , "is_exist"           );
        packetstring.Add(awakenlist                                                     , "awakenlist"         );
        packetstring.Add(awakenmode                                                     , "awakenmode"         );
        packetstring.Add(after_leader_seq                                               , "after_leader_seq"   );
        packetstring.Add(after_hero_hold                                                , "after_hero_hold"    );
        packetstring.Add(record                                                         , "record"             );
        packetstring.Add(revenge                                                        , "revenge"            );
        packetstring.Add(record_time                                                    , "record_time"        );
        packetstring.Add(win                                                            , "win"                );
        packetstring.Add(banpick_hero_index                                             , "banpick_hero_index" );
        packetstring.Add(leader_seq                                                     , "leader_seq"         );
        packetstring.Add(decide                                                         , "decide"             );
        packetstring.Add(friend_info                                                    , "friend_info"        );
        packetstring.Add(wait_time                                                      , "wait_time"          );
        packetstring.Add(search_name                                                    , "search_name"        );
        packetstring.Add(search_list                                                    , "search_list"        );
        packetstring.Add(modify_list                                                    , "modify_list"        );
        packetstring.Add(after_heart                                                    , "after_heart"        );
        packetstring.Add(heart_cool_time                                                , "heart_cool_time"    );
        packetstring.Add(recommend_list                                                 , "recommend_list"     );
        packetstring.Add(waiter_list                                                    , "waiter_list"        );
        packetstring.Add(gift                                                           , "gift"               );
        packetstring.Add(bigbossmode                                                    , "bigbossmode"        );
        packetstring.Add(member_info                                                    , "member_info"        );
        packetstring.Add(member_user_seq                                                , "member_user_seq"    );
        packetstring.Add(member_db_index                                                , "member_db_index"    );
        packetstring.Add(member_nickname                                                , "member_nickname"    );
        packetstring.Add(member_isCoolTime                                              , "member_isCoolTime"  );
        packetstring.Add(member_leader_hero_seq                                         , "member_leader_hero_seq");
        packetstring.Add(member_leader_hero_index                                       , "member_leader_hero_index");
        packetstring.Add(member_rental_hero_grade                                       , "member_rental_hero_grade");
        packetstring.Add(member_rental_hero_level                                       , "member_rental_hero_level");
        packetstring.Add(member_rental_hero_price                                       , "member_rental_hero_price");
        packetstring.Add(after_guild_heart                                              , "after_guild_heart"  );
        packetstring.Add(guildmember_seq                                                , "guildmember_seq"    );
        packetstring.Add(guildmember_db_index                                           , "guildmember_db_index" );
        packetstring.Add(helper_rental_price                                            , "helper_rental_price");
        packetstring.Add(write_index                                                    , "write_index"        );
        packetstring.Add(page                                                           , "page"               );
        packetstring.Add(forum                                                          , "forum"              );
        packetstring.Add(write_time                                                     , "write_time"         );
        packetstring.Add(text                                                           , "text"               );
        packetstring.Add(forum_text                                                     , "forum_text"         );
        packetstring.Add(notice                                                         , "notice"             );
        packetstring.Add(now_user_heart                                                 , "now_user_heart"     );
        packetstring.Add(now_guild_heart                                                , "now_guild_heart"    );
        packetstring.Add(heart_cooltime                                                 , "heart_cooltime"     );
        packetstring.Add(is_ok                                                          , "is_ok"              );
        packetstring.Add(is_auto                                                        , "is_auto"            );
        packetstring.Add(mark_pattern                                                   , "mark_pattern"       );
        packetstring.Add(mark_bg                                                        , "mark_bg"            );
        packetstring.Add(mark_outline                                                   , "mark_outline"       );
        packetstring.Add(guild_greetings                                                 , "guild_greetings"     );
        packetstring.Add(user_grade                                                     , "user_grade"         );
        packetstring.Add(target_grade                                                   , "target_grade"       );
        packetstring.Add(change_grade                                                   , "change_grade"       );
        packetstring.Add(guild_text                                                     , "guild_text"         );
        packetstring.Add(greetings                                                      , "greetings"          );
        packetstring.Add(member_seq0                                                    , "member_seq0"        );
        packetstring.Add(retry                                                          , "retry"              );
        packetstring.Add(score                                                          , "score"              );
        packetstring.Add(rank                                                           , "rank"               );
        packetstring.Add(mamber_count                                                   , "mamber_count"       );
        packetstring.Add(now_played_count                                               , "now_played_count"   );
        packetstring.Add(now_boss_hp                                                    , "now_boss_hp"        );
        packetstring.Add(reward_type                                                    , "reward_type"        );
        packetstring.Add(after_gold                                                     , "after_gold"         );
        packetstring.Add(after_stone_l                                                  , "after_stone_l"      );
        packetstring.Add(after_stone_m                                                  , "after_stone_m"      );
        packetstring.Add(after_stone_h                                                  , "after_stone_h"      );
        packetstring.Add(after_hero_index                                               , "after_hero_index"   );
        packetstring.Add(after_hero_skill_point                                         , "after_hero_skill_point");
        packetstring.Add(heromode                                                       , "heromode"           );
        packetstring.Add(herodg_list                                                    , "herodg_list"        );
        packetstring.Add(day                                                            , "day"                );
        packetstring.Add(type                                                           , "type"               );
        packetstring.Add(character                                                      , "character"          );
        packetstring.Add(difficulty                                                     , "difficulty"         );
        packetstring.Add(opentype                                                       , "opentype"           );
        packetstring.Add(target_hero                                                    , "target_hero"        );
        packetstring.Add(after_exp                                                      , "after_exp"          );
        packetstring.Add(after_level                                                    , "after_level"        );
        packetstring.Add(after_trans_level                                              , "after_trans_level"  );
        packetstring.Add(after_skill_point                                              , "after_skill_point"  );
        packetstring.Add(after_grade                                                    , "after_grade"        );
        packetstring.Add(after_trans_lv                                                 , "after_trans_lv"     );
        packetstring.Add(is_success                                                     , "is_success"         );
        packetstring.Add(repeat_count                                                   , "repeat_count"       );
        packetstring.Add(real_repeat_count                                              , "real_repeat_count"  );
        packetstring.Add(after_item_enchant                                             , "after_item_enchant" );
        packetstring.Add(equip_slot                                                     , "equip_slot"         );
        packetstring.Add(delete_item                                                    , "delete_item"        );
        packetstring.Add(unequip_item_seq                                               , "unequip_item_seq"   );
        packetstring.Add(unequip_slot                                                   , "unequip_slot"       );
        packetstring.Add(skill_slot                                                     , "skill_slot"         );
        packetstring.Add(after_ultimateskill_level                                      , "after_ultimateskill_level");
        packetstring.Add(use_skill_point                                                , "use_skill_point"    );
        packetstring.Add(after_skill_init_count                                         , "after_skill_init_count");
        packetstring.Add(after_skill_level                                              , "after_skill_level"  );
        packetstring.Add(clear_level                                                    , "clear_level"        );
        packetstring.Add(instructor                                                     , "instructor"         );
        packetstring.Add(enterlevel                                                     , "enterlevel"         );
        packetstring.Add(item_index1                                                    , "item_index1"        );
        packetstring.Add(item_index2                                                    , "item_index2"        );
        packetstring.Add(item_index3                                                    , "item_index3"        );
        packetstring.Add(item_index4                                                    , "item_index4"        );
        packetstring.Add(item_index5                                                    , "item_index5"        );
        packetstring.Add(consume_type                                                   , "consume_type"       );
        packetstring.Add(after_value                                                    , "after_value"        );
        packetstring.Add(recvitem_type                                                  , "recvitem_type"      );
        packetstring.Add(recvitem_info                                                  , "recvitem_info"      );
        packetstring.Add(product_info                                                   , "product_info"       );
        packetstring.Add(my_best_point                                                  , "my_best_point"      );
        packetstring.Add(my_best_grade                                                  , "my_best_grade"      );
        packetstring.Add(my_league_status                                               , "my_league_status"   );
        packetstring.Add(my_league_grade                                                , "my_league_grade"    );
        packetstring.Add(league                                                         , "league"             );
        packetstring.Add(find_info                                                      , "find_info"          );
        packetstring.Add(lastweek_raid_point                                            , "lastweek_raid_point" );
        packetstring.Add(member_count                                                   , "member_count"       );
        packetstring.Add(history_type                                                   , "history_type"       );
        packetstring.Add(value1                                                         , "value1"             );
        packetstring.Add(value2                                                         , "value2"             );
        packetstring.Add(value3                                                         , "value3"             );
        packetstring.Add(make_time                                                      , "make_time"          );
        packetstring.Add(heart_list                                                     , "heart_list"         );
        packetstring.Add(history                                                        , "history"            );
        packetstring.Add(guild_info                                                     , "guild_info"         );
        packetstring.Add(lastweek_raid_raking                                           , "lastweek_raid_raking");
        packetstring.Add(guild_member_cnt                                               , "guild_member_cnt"   );
        packetstring.Add(platinum                                                       , "platinum"           );
        packetstring.Add(silver                                                         , "silver"             );
        packetstring.Add(bronze                                                         , "bronze"             );
        packetstring.Add(copper                                                         , "copper"             );
        packetstring.Add(iron                                                           , "iron"               );
        packetstring.Add(rental_hero_price                                              , "rental_hero_price"  );
        packetstring.Add(arena_rank                                                     , "arena_rank"         );
        packetstring.Add(guild_rank                                                     , "guild_rank"         );
        packetstring.Add(week_heart                                                     , "week_heart"         );
        packetstring.Add(guild_raid_point                                               , "guild_raid_point"  );
        packetstring.Add(guild_raid_played                                              , "guild_raid_played"  );
        packetstring.Add(last_login_time                                                , "last_login_time"    );
        packetstring.Add(is_myguild                                                     , "is_myguild"         );
        packetstring.Add(colltime_bigboss                                               , "colltime_bigboss"   );
        packetstring.Add(colltime_guildraid                                             , "colltime_guildraid" );
        packetstring.Add(bossinfo                                                       , "bossinfo"           );
        packetstring.Add(mini_rank                                                      , "mini_rank"          );
        packetstring.Add(kill_rank                                                      , "kill_rank"          );
        packetstring.Add(member                                                         , "member"             );
        packetstring.Add(rotation                                                       , "rotation"           );
        packetstring.Add(now_rotation_map                                               , "now_rotation_map"   );
        packetstring.Add(hp                                                             , "hp"                 );
        packetstring.Add(week_raid_point                                                , "week_raid_point"    );
        packetstring.Add(boss_kill_count                                                , "boss_kill_count"    );
        packetstring.Add(user_name                                                      , "user_name"          );
        packetstring.Add(waituser                                                       , "waituser"           );
        packetstring.Add(bheart                                                         , "bheart"             );
        packetstring.Add(message                                                        , "message"            );
        packetstring.Add(message_list                                                   , "message_list"       );
        packetstring.Add(message_index                                                  , "message_index"      );
        packetstring.Add(category                                                       , "category"           );
        packetstring.Add(sub_value                                                      , "sub_value"          );
        packetstring.Add(vaild_time                                                     , "vaild_time"         );
        packetstring.Add(msg                                                            , "msg"                );
        packetstring.Add(send_nickname                                                  , "send_nickname"      );
        packetstring.Add(send_hero_index                                                , "send_hero_index"    );
        packetstring.Add(pictorialbook                                                  , "pictorialbook"      );
        packetstring.Add(awaken_state                                                   , "awaken_state"       );
        packetstring.Add(soulstone                                                      , "soulstone"          );
        packetstring.Add(soulstone_cnt                                                  , "soulstone_cnt"      );
        packetstring.Add(spell                                                          , "spell"              );
        packetstring.Add(spellsbook                                                     , "spellsbook"         );
        packetstring.Add(spellsbook_type                                                , "spellsbook_type"    );
        packetstring.Add(spellsbook_count                                               , "spellsbook_count"   );
        packetstring.Add(last_stage_M                                                   , "last_stage_M"       );
        packetstring.Add(last_stage_H                                                   , "last_stage_H"       );
        packetstring.Add(last_stage                                                     , "last_stage"         );
        packetstring.Add(data                                                           , "data"               );
        packetstring.Add(guild_table                                                    , "guild_table"        );
        packetstring.Add(guild_heart_table                                              , "guild_heart_table"  );
        packetstring.Add(create_level                                                   , "create_level"       );
        packetstring.Add(join_level                                                     , "join_level"         );
        packetstring.Add(max_member_count                                               , "max_member_count"   );
        packetstring.Add(join_member_count                                              , "join_member_count"  );
        packetstring.Add(heart_give_count                                               , "heart_give_count"   );
        packetstring.Add(guild_raid_sum_count                                           , "guild_raid_sum_count" );
        packetstring.Add(heart_cost                                                     , "heart_cost"         );
        packetstring.Add(message_reward                                                 , "message_reward"     );
        packetstring.Add(raid_boss_table                                                , "raid_boss_table"    );
        packetstring.Add(number                                                         , "number"             );
        packetstring.Add(friend_table                                                   , "friend_table"       );
        packetstring.Add(friend_max                                                     , "friend_max"         );
        packetstring.Add(accept_max                                                     , "accept_max"         );
        packetstring.Add(request_max                                                    , "request_max"        );
        packetstring.Add(dailydelete_max                                                , "dailydelete_max"    );
        packetstring.Add(selfget_heart                                                  , "selfget_heart"      );
        packetstring.Add(sendheart_cooltime                                             , "sendheart_cooltime" );
        packetstring.Add(treasuredungeon_table                                          , "treasuredungeon_table");
        packetstring.Add(entrance_level                                                 , "entrance_level"     );
        packetstring.Add(refresh                                                        , "refresh"            );
        packetstring.Add(match                                                          , "match"              );
        packetstring.Add(storymod_cooltime                                              , "storymod_cooltime"  );
        packetstring.Add(bonus_point                                                    , "bonus_point"        );
        packetstring.Add(refresh_time                                                   , "refresh_time"       );
        packetstring.Add(world_num                                                      , "world_num"          );
        packetstring.Add(UserData                                                       , "UserData"           );
        packetstring.Add(AccountInvenInfo                                               , "AccountInvenInfo"   );
        packetstring.Add(last_stage_low                                                 , "last_stage_low"     );
        packetstring.Add(last_stage_Middle                                              , "last_stage_Middle"  );
        packetstring.Add(last_stage_High                                                , "last_stage_High"    );
        packetstring.Add(AwakenStoneInfo                                                , "AwakenStoneInfo"    );
        packetstring.Add(awaken_stone_constellation                                     , "awaken_stone_constellation");
        packetstring.Add(awaken_stone_low                                               , "awaken_stone_low"   );
        packetstring.Add(awaken_stone_Middle                                            , "awaken_stone_Middle");
        packetstring.Add(awaken_stone_High                                              , "awaken_stone_High"  );
        packetstring.Add(push_token                                                     , "push_token"         );
        packetstring.Add(goal_spell_index                                               , "goal_spell_index"   );
        packetstring.Add(after_goal_spell_count                                         , "after_goal_spell_count");
        packetstring.Add(material_info                                                  , "material_info"      );
        packetstring.Add(after_spell_cnt                                                , "after_spell_cnt"    );
        packetstring.Add(material_spell_index                                           , "material_spell_index");
        packetstring.Add(grant_spell_index                                              , "grant_spell_index"  );
        packetstring.Add(grant_spell_count                                              , "grant_spell_count"  );
        packetstring.Add(now_spell_type                                                 , "now_spell_type"     );
        packetstring.Add(now_spell_count                                                , "now_spell_count"    );
        packetstring.Add(recvitem                                                       , "recvitem"           );
        packetstring.Add(item_count                                                     , "item_count"         );
        packetstring.Add(storymode                                                      , "storymode"          );
        packetstring.Add(helper_type                                                    , "helper_type"        );
        packetstring.Add(new_hero                                                       , "new_hero"           );
        packetstring.Add(after_soul_stone                                               , "after_soul_stone"   );
        packetstring.Add(user_info                                                      , "user_info"          );
        packetstring.Add(hero_list                                                      , "hero_list"          );
        packetstring.Add(item_list                                                      , "item_list"          );
        packetstring.Add(now_gold                                                       , "now_gold"           );
        packetstring.Add(buff_type                                                      , "buff_type"          );
        packetstring.Add(buff_class                                                     , "buff_class"         );
        packetstring.Add(token                                                          , "token"              );
        packetstring.Add(point                                                          , "point"              );
        packetstring.Add(defence_index                                                  , "defence_index"      );
        packetstring.Add(new_message                                                    , "new_message"        );
        packetstring.Add(Event                                                          , "Event"              );
        packetstring.Add(week                                                           , "week"               );
        packetstring.Add(product_slot                                                   , "product_slot"       );
        packetstring.Add(is_sell                                                        , "is_sell"            );
        packetstring.Add(price                                                          , "price"              );
        packetstring.Add(is_manual                                                      , "is_manual"          );
        // Keys "1" to "78" are added here, after most of the higher keys, except levelup ("24"),
        // which was added earlier. Their position in the method has no bearing on how they are
        // looked up by key.
        packetstring.Add(user_seq              , "user_seq");
        packetstring.Add(db_index              , "db_index");
        packetstring.Add(world_index           , "world_index");
        packetstring.Add(select_user_seq       , "select_user_seq");
        packetstring.Add(select_db_index       , "select_db_index");
        packetstring.Add(result                , "result");
        packetstring.Add(sub_result            , "sub_result");
        packetstring.Add(index                 , "index");
        packetstring.Add(nickname              , "nickname");
        packetstring.Add(auth_seq              , "auth_seq");
        packetstring.Add(guild_seq             , "guild_seq");
        packetstring.Add(guild_name            , "guild_name");
        packetstring.Add(giftbox_cooltime      , "giftbox_cooltime");
        packetstring.Add(map_index             , "map_index");
        packetstring.Add(HeroInfo              , "HeroInfo");
        packetstring.Add(helper                , "helper");
        packetstring.Add(level                 , "level");
        packetstring.Add(exp                   , "exp");
        packetstring.Add(gold                  , "gold");
        packetstring.Add(add_gold              , "add_gold");
        packetstring.Add(crystal               , "crystal");
        packetstring.Add(game_key              , "game_key");
        packetstring.Add(heart                 , "heart");
        packetstring.Add(arena_point           , "arena_point");
        packetstring.Add(raid_point            , "raid_point");
        packetstring.Add(check_point           , "check_point");
        packetstring.Add(battle_stone          , "battle_stone");
        packetstring.Add(battle_stone_max      , "battle_stone_max");
        packetstring.Add(clear_arena           , "clear_arena");
        packetstring.Add(hero_info             , "hero_info");
        packetstring.Add(hero_now_exp          , "hero_now_exp");
        packetstring.Add(hero_now_level        , "hero_now_level");
        packetstring.Add(first_item_type       , "first_item_type");
        packetstring.Add(first_item_info       , "first_item_info");
        packetstring.Add(bigboss_appear        , "bigboss_appear");
        packetstring.Add(hero_expand_count     , "hero_expand_count");
        packetstring.Add(item_add_inven        , "item_add_inven");
        packetstring.Add(hero_skill_init_count , "hero_skill_init_count");
        packetstring.Add(now_account_exp       , "now_account_exp");
        packetstring.Add(now_account_level     , "now_account_level");
        packetstring.Add(now_crystal           , "now_crystal");
        packetstring.Add(now_key               , "now_key");
        packetstring.Add(Lucky                 , "Lucky");
        packetstring.Add(bmsg                  , "bmsg");
        packetstring.Add(msg_idx               , "msg_idx");
        packetstring.Add(bfmsg                 , "bfmsg");
        packetstring.Add(fmsg_idx              , "fmsg_idx");
        packetstring.Add(hero_seq              , "hero_seq");
        packetstring.Add(hero_index            , "hero_index");
        packetstring.Add(hero_level            , "hero_level");
        packetstring.Add(hero_grade            , "hero_grade");
        packetstring.Add(hold                  , "hold");
        packetstring.Add(skill_point           , "skill_point");
        packetstring.Add(ultimateskill_level   , "ultimateskill_level");
        packetstring.Add(grade                 , "grade");
        packetstring.Add(trans                 , "trans");
        packetstring.Add(party_slot            , "party_slot");
        packetstring.Add(item_type             , "item_type");
        packetstring.Add(item_info             , "item_info");
        packetstring.Add(ItemInfo              , "ItemInfo");
        packetstring.Add(item_seq              , "item_seq");
        packetstring.Add(item_index            , "item_index");
        packetstring.Add(buff_index            , "buff_index");
        packetstring.Add(delete_time           , "delete_time");
        packetstring.Add(item_enchant          , "item_enchant");
        packetstring.Add(is_equip              , "is_equip");
        packetstring.Add(spell_seq             , "spell_seq");
        packetstring.Add(spell_index           , "spell_index");
        packetstring.Add(spell_count           , "spell_count");
        packetstring.Add(spellbook_type        , "spellbook_type");
        packetstring.Add(spellbook_count       , "spellbook_count");
        packetstring.Add(option_type_main      , "option_type_main");
        packetstring.Add(protocol              , "protocol");
        packetstring.Add(head                  , "head");
        packetstring.Add(time                  , "time");
        packetstring.Add(packet_num            , "packet_num");
        packetstring.Add(body                  , "body");
        // mode_type ("439") is appended right after body ("78"), starting a run of quest and
        // reward keys in the 400s. Grouping here follows nearby topics rather than ascending
        // numbers.
        packetstring.Add(mode_type             , "mode_type");
        packetstring.Add(pictorial_reward      , "pictorial_reward");
        packetstring.Add(reward                , "reward");
        packetstring.Add(quest                 , "quest");
        packetstring.Add(quest_index           , "quest_index");
        packetstring.Add(quest_level           , "quest_level");
        packetstring.Add(quest_reward          , "quest_reward");
        packetstring.Add(qualification         , "qualification");
        packetstring.Add(quest_category        , "quest_category");
        packetstring.Add(quest_complete        , "quest_complete");
        packetstring.Add(quest_reset           , "quest_reset");
        packetstring.Add(daily_quest_update_time , "daily_quest_update_time");
        packetstring.Add(weekly_quest_update_time , "weekly_quest_update_time");
        packetstring.Add(reward_item           , "reward_item");
        packetstring.Add(extraction_result     , "extraction_result");

        packetstring.Add(quest_list            , "quest_list");
        // dice_info's key "490" is stored with the readable name "destiny_info". destiny ("498") a
        // few lines down is stored as "destiny", so the two names stay distinct and neither Add
        // clashes. Reverse lookup of "dice_info" finds nothing.
        packetstring.Add(dice_info, "destiny_info");
        packetstring.Add(position, "position");
        packetstring.Add(normal_dice, "normal_dice");
        packetstring.Add(odd_dice, "odd_dice");
        packetstring.Add(even_dice, "even_dice");
        packetstring.Add(block_info, "block_info");
        packetstring.Add(arrived_state, "arrived_state");
        packetstring.Add(betting_rate, "betting_rate");
        packetstring.Add(destiny, "destiny");
        packetstring.Add(dice_type, "dice_type");
        packetstring.Add(power_guage, "power_guage");
        packetstring.Add(start_pass_reward, "start_pass_reward");
        packetstring.Add(block_reward, "block_reward");
        packetstring.Add(betting_type, "betting_type");
        packetstring.Add(roll_result, "roll_result");

        packetstring.Add(bigboss_summon_cooltime, "bigboss_summon_cooltime");

        packetstring.Add(tutorial, "tutorial");

        packetstring.Add(arrive_reward, "arrive_reward");

        packetstring.Add(attendance_count, "attendance_count");
        packetstring.Add(last_attendance_time, "last_attendance_time");
        packetstring.Add(event_id, "event_id");
        packetstring.Add(event_name, "event_name");
        packetstring.Add(url, "url");
        packetstring.Add(end_time, "end_time");
        packetstring.Add(event_step, "event_step");
        packetstring.Add(event_use_time, "event_use_time");
        packetstring.Add(event_info, "event_info");
        packetstring.Add(event_value, "event_value");
        packetstring.Add(event_type, "event_type");

        packetstring.Add(msg_idx_list, "msg_idx_list");

        packetstring.Add(clear_ticket, "clear_ticket");

        packetstring.Add(big_boss_summon, "big_boss_summon");

        packetstring.Add(options, "options");

        packetstring.Add(bigboss_push, "bigboss_push");

        // The 5000-range event keys begin here with event_token. From "5001" to "5020" they are
        // added in ascending order. The later event keys up to "5041" are added in other places
        // further down.
        packetstring.Add(event_token, "event_token");
        packetstring.Add(event_token_info, "event_token_info");
        packetstring.Add(event_list, "event_list");
        packetstring.Add(link_url, "link_url");
        packetstring.Add(img_url, "img_url");
        packetstring.Add(question_text, "question_text");
        packetstring.Add(answer, "answer");
        packetstring.Add(event_banner_id, "event_banner_id");
        packetstring.Add(event_detail, "event_detail");
        packetstring.Add(condition_type, "condition_type");
        packetstring.Add(display_reward_name, "display_reward_name");
        packetstring.Add(display_reward_value, "display_reward_value");
        packetstring.Add(event_quest_type, "event_quest_type");
        packetstring.Add(event_quest_count, "event_quest_count");
        packetstring.Add(event_condition_id, "event_condition_id");
        packetstring.Add(condition_value, "condition_value");
        packetstring.Add(complete_count, "complete_count");
        packetstring.Add(event_page_url, "event_page_url");
        packetstring.Add(is_recv, "is_recv");
        packetstring.Add(question_img, "question_img");
        packetstring.Add(quiz_img, "quiz_img");
        packetstring.Add(event_subtype                                          , "event_subtype");
        packetstring.Add(item_name                                              , "item_name");
        packetstring.Add(use_key_count                                          , "use_key_count");
        packetstring.Add(use_gold_count                                         , "use_gold_count");
        packetstring.Add(recv_condition_type                                    , "recv_condition_type");
        packetstring.Add(conditions                                             , "conditions");
        packetstring.Add(use_count                                              , "use_count");
        packetstring.Add(is_apply                                               , "is_apply");
        packetstring.Add(complete_reward                                        , "complete_reward");
        packetstring.Add(randombox_open                                         , "randombox_open");
        packetstring.Add(event_count                                            , "event_count");
        packetstring.Add(enchantstone_count                                     , "enchantstone_count");
        packetstring.Add(event_itemdrop_info                                    , "event_itemdrop_info");
        packetstring.Add(event_buff_info                                        , "event_buff_info");
        packetstring.Add(buff_name                                              , "buff_name");
        packetstring.Add(use_enchantstone                                       , "use_enchantstone");
        packetstring.Add(event_status                                           , "event_status");
        packetstring.Add(attendance                                             , "attendance");
        packetstring.Add(discount_rate                                          , "discount_rate");
        packetstring.Add(reward_event_condition_id                              , "reward_event_condition_id");
        packetstring.Add(after_enchantstone_count                               , "after_enchantstone_count");
        packetstring.Add(event_image_id                                         , "event_image_id");
        packetstring.Add(image_type                                             , "image_type");
        packetstring.Add(image_info                                             , "image_info");
        packetstring.Add(waiting_user_count                                     , "waiting_user_count");


        // formula_index ("629"), hero_maxlevel_table ("633"), hero_trans_maxlevel ("635") and
        // hero_trans_table ("636") are each added once. They follow waiting_user_count ("628")
        // without regard to number order.
        packetstring.Add(formula_index                                          , "formula_index");

        packetstring.Add(hero_maxlevel_table                                    , "hero_maxlevel_table");

        packetstring.Add(hero_trans_maxlevel                                    , "hero_trans_maxlevel");

        packetstring.Add(hero_trans_table                                       , "hero_trans_table");

        // set

        packetstring.Add(is_set                                                 , "is_set");


        // 확성기
        packetstring.Add(megaphone_table                                        , "megaphone_table");
        packetstring.Add(megaphone_level                                        , "megaphone_level");
        packetstring.Add(megaphone_crystal                                      , "megaphone_crystal");


        // item_slot_group ("646") and item_slot_group_cnt ("650") are added separately, with
        // delete_item_num ("649") and is_use ("647") in between. Each Add uses the field's own
        // value as the key.
        packetstring.Add(item_slot_group                                        , "item_slot_group");
        packetstring.Add(is_use                                                 , "is_use");

        packetstring.Add(delete_item_num                                        , "delete_item_num");

        packetstring.Add(item_slot_group_cnt                                    , "item_slot_group_cnt");

        packetstring.Add(equip_slot_list                                        , "equip_slot_list");

        packetstring.Add(hero_equip_slot_table                                  , "hero_equip_slot_table");

        packetstring.Add(hero_combline_info                                     , "hero_combline_info");

        packetstring.Add(item_expand_count                                      , "item_expand_count");

        packetstring.Add(device_unique_id                                       , "device_unique_id");
        
        packetstring.Add(guild_leave_count                                      , "guild_leave_count");
        packetstring.Add(guild_leave_reset_time                                 , "guild_leave_reset_time");

        packetstring.Add(highlight_info                                         , "highlight_info");
        packetstring.Add(reward_count                                           , "reward_count");

        packetstring.Add(combine_event_info                                     , "combine_event_info");

        packetstring.Add(combine_index                                          , "combine_index");
        packetstring.Add(combine_slot                                           , "combine_slot");
        
        packetstring.Add(item_param                                             , "item_param");

        packetstring.Add(is_research                                            , "is_research");
        
        packetstring.Add(current_banpick                                        , "current_banpick");
        packetstring.Add(next_banpick                                           , "next_banpick");

        // The winnerscup entries are added from here through is_enable_winners_cup. Each name is
        // the field's identifier written out as a literal, so renaming a field does not change its
        // stored readable name unless the literal is edited too.
        packetstring.Add(winnerscup_grade                                       , "winnerscup_grade");

        packetstring.Add(winnerscup_grade_index                                 , "winnerscup_grade_index");

        packetstring.Add(round_16_group                                         , "round_16_group");
        packetstring.Add(round_8_match                                          , "round_8_match");
        packetstring.Add(round_semi_final_match                                 , "round_semi_final_match");

        packetstring.Add(last_round                                             , "last_round");
        packetstring.Add(round_16_rank                                          , "round_16_rank");
        packetstring.Add(round_16_point                                         , "round_16_point");
        packetstring.Add(round_8_point                                          , "round_8_point");
        packetstring.Add(round_semi_final_point                                 , "round_semi_final_point");
        packetstring.Add(round_final_point                                      , "round_final_point");

        packetstring.Add(round_info                                             , "round_info");

        packetstring.Add(round                                                  , "round");

        packetstring.Add(is_matching                                            , "is_matching");

        packetstring.Add(status_info                                            , "status_info");

        packetstring.Add(winnerscup_table                                       , "winnerscup_table");

        packetstring.Add(winnerscup_time                                        , "winnerscup_time");

        packetstring.Add(grade_5                                                , "grade_5");
        packetstring.Add(grade_4                                                , "grade_4");

        packetstring.Add(winnerscup                                             , "winnerscup");

        packetstring.Add(before_point                                           , "before_point");
        packetstring.Add(after_point                                            , "after_point");

        packetstring.Add(attacker                                               , "attacker");
        packetstring.Add(defender                                               , "defender");

        packetstring.Add(round_param                                            , "round_param");

        packetstring.Add(is_user_target                                         , "is_user_target");

        packetstring.Add(is_enable_winners_cup                                  , "is_enable_winners_cup");

        packetstring.Add(rank_point, "rank_point");

        packetstring.Add(is_recent_guildforum, "is_recent_guildforum");

        packetstring.Add(kavala_slot, "kavala_slot");

        packetstring.Add(kavala_data, "kavala_data");

        packetstring.Add(kavala_expand_cost, "kavala_expand_cost");

        packetstring.Add(guild_join_record, "guild_join_record");

        packetstring.Add(bigboss_summon_ban, "bigboss_summon_ban");

        packetstring.Add(hard_mode_level, "hard_mode_level");

        packetstring.Add(i_take_it_star, "i_take_it_star");

        packetstring.Add(unseal_item, "unseal_item");
        packetstring.Add(seal, "seal");
        packetstring.Add(enable_unseal, "enable_unseal");

        packetstring.Add(guild_raid_exercise_played, "guild_raid_exercise_played");

        packetstring.Add(item_transmutation, "item_transmutation");

        packetstring.Add(guild_raid_maxplay, "guild_raid_maxplay");
        packetstring.Add(guild_raid_exercise_maxplay, "guild_raid_exercise_maxplay");


        // constellation_buff ("790") is added before sameconstellation ("781") and the eight
        // option keys "782" to "789". Insertion order is irrelevant to lookups by key, as long as
        // no two adds share a key.
        packetstring.Add(constellation_buff, "constellation_buff");       
       
        packetstring.Add(sameconstellation, "sameconstellation");

        packetstring.Add(optiontype_1, "optiontype_1");
        packetstring.Add(optionvalue_1, "optionvalue_1");

        packetstring.Add(optiontype_2, "optiontype_2");
        packetstring.Add(optionvalue_2, "optionvalue_2");

        packetstring.Add(optiontype_3, "optiontype_3");
        packetstring.Add(optionvalue_3, "optionvalue_3");

        packetstring.Add(optiontype_4, "optiontype_4");
        packetstring.Add(optionvalue_4, "optionvalue_4");

        packetstring.Add(burningtime_event_info, "burningtime_event_info");

        packetstring.Add(splash_info, "splash_info");

        packetstring.Add(arcanum, "arcanum");
        packetstring.Add(low_essence, "low_essence");
        packetstring.Add(middle_essence, "middle_essence");
        packetstring.Add(high_essence, "high_essence");

        packetstring.Add(deathknight_floor, "deathknight_floor");
        packetstring.Add(leader_deathknight_floor, "leader_deathknight_floor");
        packetstring.Add(last_stage_Hell, "last_stage_Hell");

        packetstring.Add(precede_item_type, "precede_item_type");
        packetstring.Add(precede_item_info, "precede_item_info");

        packetstring.Add(express_mastery, "express_mastery");

        // Adds lucky with key "803". Lucky ("44") was added earlier under the capitalised name.
        // Because both keys and names differ, this call does not clash with that one in either
        // direction.
        packetstring.Add(lucky, "lucky");

        packetstring.Add(slot_1, "slot_1");
        packetstring.Add(slot_2, "slot_2");
        packetstring.Add(slot_3, "slot_3");
        packetstring.Add(stat1, "stat1");
        packetstring.Add(stat2, "stat2");
        packetstring.Add(stat3, "stat3");
        packetstring.Add(stat4, "stat4");
        packetstring.Add(stat5, "stat5");
        packetstring.Add(after_stat1, "after_stat1");
        packetstring.Add(after_stat2, "after_stat2");
        packetstring.Add(after_stat3, "after_stat3");
        packetstring.Add(after_stat4, "after_stat4");
        packetstring.Add(after_stat5, "after_stat5");

        packetstring.Add(before_arcanum, "before_arcanum");
        packetstring.Add(after_arcanum, "after_arcanum");

        // The essence conversion keys are added here under their declared spellings: "covert" for
        // the low essence pair and "convert" for the middle essence pair. Each reverse lookup must
        // use the matching spelling.
        packetstring.Add(low_essence_covert_count, "low_essence_covert_count");
        packetstring.Add(low_essence_covert_cost, "low_essence_covert_cost");
        packetstring.Add(middle_essence_convert_count, "middle_essence_convert_count");
        packetstring.Add(middle_essence_convert_cost, "middle_essence_convert_cost");
        packetstring.Add(source_essence_type, "source_essence_type");
        packetstring.Add(dest_essence_type , "dest_essence_type");
        packetstring.Add(source_essence_count , "source_essence_count");
        packetstring.Add(dest_essence_count , "dest_essence_count");
        packetstring.Add(source_convert_count , "source_convert_count");
        packetstring.Add(dest_convert_count , "dest_convert_count");

        packetstring.Add(reward_string, "reward_string");

        packetstring.Add(is_kill, "is_kill");
        packetstring.Add(defence_count, "defence_count");
        packetstring.Add(total_key_count, "total_key_count");

        packetstring.Add(is_deathknight, "is_deathknight");
        packetstring.Add(reward_deathknight, "reward_deathknight");
        packetstring.Add(item_enchant_type, "item_enchant_type");

        packetstring.Add(mission_list, "mission_list");
        packetstring.Add(mission_index, "mission_index");
        packetstring.Add(mission_type, "mission_type");
        packetstring.Add(mission_group_index, "mission_group_index");
        packetstring.Add(mission_value, "mission_value");
        packetstring.Add(mission_group_type, "mission_group_type");
        packetstring.Add(mission_group_type_value, "mission_group_type_value");
        packetstring.Add(mission_group_mission_type, "mission_group_mission_type");
        packetstring.Add(mission_progress, "mission_progress");
        packetstring.Add(mission_reward_index, "mission_reward_index");
        packetstring.Add(mission_qualification, "mission_qualification");
        packetstring.Add(mission_pre_group_index, "mission_pre_group_index");
        packetstring.Add(mission_pre_mission_index, "mission_pre_mission_index");
        packetstring.Add(mission_completed_time, "mission_completed_time");
        packetstring.Add(mission_expired_time, "mission_expired_time");
        packetstring.Add(mission_activated_time, "mission_activated_time");
        packetstring.Add(mission_rewarded, "mission_rewarded");

        packetstring.Add(personal_boss_play_list, "personal_boss_play_list");
        packetstring.Add(clear_count, "clear_count");
        packetstring.Add(max_clear_count, "max_clear_count");
        packetstring.Add(is_newrecord, "is_newrecord");

        packetstring.Add(guild_raid_exercise_open, "guild_raid_exercise_open");


        packetstring.Add(is_lock, "is_lock");

        packetstring.Add(contents_switch, "contents_switch");

        packetstring.Add(reset_count, "reset_count");

        packetstring.Add(clear_info, "clear_info");

        packetstring.Add(as_point , "as_point");
        packetstring.Add(add_as_point, "add_as_point");

        packetstring.Add(reinforce_index, "reinforce_index");
        packetstring.Add(reinforce_level, "reinforce_level");
        packetstring.Add(reinforce_class, "reinforce_class");

        // The authinfo keys ("901" to "904") and platform_link ("905") are added one per line.
        // Each is the only entry for its number.
        packetstring.Add(authinfo_is_gsp, "authinfo_is_gsp");

        packetstring.Add(authinfo_playerid, "authinfo_playerid");

        packetstring.Add(authinfo_gcinfo, "authinfo_gcinfo");

        packetstring.Add(authinfo_accesscode, "authinfo_accesscode");

        packetstring.Add(platform_link, "platform_link");

        packetstring.Add(slot_name, "slot_name");
        packetstring.Add(arena_slot, "arena_slot");
        packetstring.Add(winnerscup_slot, "winnerscup_slot");
        packetstring.Add(guildwar_slot, "guildwar_slot");

        packetstring.Add(buff_value, "buff_value");

        packetstring.Add(mission_group_set_index, "mission_group_set_index");
        packetstring.Add(mission_group_list, "mission_group_list");

        packetstring.Add(mission_result, "mission_result");
        
        packetstring.Add(attendance_continue_count, "attendance_continue_count");

        packetstring.Add(mission_read, "mission_read");

        packetstring.Add(hero_dg_enter_refresh, "hero_dg_enter_refresh");

        packetstring.Add(grade_point, "grade_point");
        packetstring.Add(grade_point_reward, "grade_point_reward");

        packetstring.Add(use_item_storage, "use_item_storage");
        packetstring.Add(item_storage, "item_storage");

        packetstring.Add(smelt_point, "smelt_point");
        packetstring.Add(hero_ev, "hero_ev");
        packetstring.Add(smelt_option_type, "smelt_option_type");
        packetstring.Add(smelt_option_value, "smelt_option_value");

        packetstring.Add(leader_hero_ev, "leader_hero_ev");
        packetstring.Add(after_ev, "after_ev");
        
        packetstring.Add(my_team, "my_team");
        packetstring.Add(team_index, "team_index");
        packetstring.Add(target_team_index, "target_team_index");
        packetstring.Add(attack_team_index, "attack_team_index");
        packetstring.Add(defence_team_index, "defence_team_index");
        packetstring.Add(team, "team");
        packetstring.Add(first_group, "first_group");
        packetstring.Add(second_group, "second_group");        
        packetstring.Add(collectors, "collectors");

        packetstring.Add(herochallenge_enter, "herochallenge_enter");
        packetstring.Add(herochallenge_maxplay, "herochallenge_maxplay");
        packetstring.Add(herochallenge_myrank, "herochallenge_myrank");
        packetstring.Add(facebook_id, "facebook_id");
        packetstring.Add(membership_code, "membership_code");
        packetstring.Add(invite_date, "invite_date");
        packetstring.Add(membership_user_seq, "membership_user_seq");
        packetstring.Add(reset_time, "reset_time");
        packetstring.Add(reset_type, "reset_type");
        packetstring.Add(register, "register");

        // promotion_crystal ("936") and account_first_reward ("937") are the last plain keys
        // added. Everything after this point is generated by loops from the templates.
        packetstring.Add(promotion_crystal, "promotion_crystal");
        packetstring.Add(account_first_reward, "account_first_reward");
        // Each loop index i starts at 0, and both the key and the name use i + 1, so the
        // registered indices are 1-based. The bound 2 therefore registers exactly "1000_1" and
        // "1000_2". Raising a bound registers more indices. An index above the bound stays
        // unknown, and GetPacketStringKey returns its name unchanged.
        for (int i = 0; i < 2; i++)
        {
            // A fresh StringBuilder for each iteration starts empty, so the first AppendFormat in
            // an iteration needs no reset. The resets later in the loops are needed only when one
            // builder is reused for a second key.
            StringBuilder sb = new StringBuilder();
            // AppendFormat replaces {0} in "1000_{0}" with i + 1. On the second pass, i is 1, so
            // the builder holds "1000_2".
            sb.AppendFormat(array_skill_level_, i + 1);
            // The name is built separately from the key by string concatenation, turning the int
            // into text, so "array_skill_level_" + 2 becomes "array_skill_level_2". Key and name
            // must use the same index expression, or a generated key would map to the wrong
            // readable name.
            packetstring.Add(sb.ToString(), "array_skill_level_" + (i + 1));
        }

        // Five passes register three templates, giving 15 entries: "1001_1" to "1001_5", "1005_1"
        // to "1005_5" and "1010_1" to "1010_5", named array_slot_N, array_hero_index_N and
        // array_item_index_N.
        for (int i = 0; i < 5; i++)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(array_slot_, i + 1);
            packetstring.Add(sb.ToString(), "array_slot_" + (i + 1));

            // Setting Length to 0 empties the builder before the next template. Without it the
            // text would accumulate: after "1001_1", appending "1005_1" would produce
            // "1001_11005_1", which would be registered as a wrong key.
            sb.Length = 0;
            sb.AppendFormat(array_hero_index_, i + 1);
            packetstring.Add(sb.ToString(), "array_hero_index_" + (i + 1));

            sb.Length = 0;
            sb.AppendFormat(array_item_index_, i + 1);
            packetstring.Add(sb.ToString(), "array_item_index_" + (i + 1));
        }

        // Four passes register three templates, giving 12 entries. array_option_type_ becomes
        // "1002_1" to "1002_4", array_option_value_ becomes "1003_1" to "1003_4", and
        // array_dg_type_level_ becomes "1016_1" to "1016_4".
        for(int i=0; i<4; i++)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(array_option_type_, i + 1);
            packetstring.Add(sb.ToString(), "array_option_type_" + (i + 1));
            sb.Length = 0;
            sb.AppendFormat(array_option_value_, i + 1);
            packetstring.Add(sb.ToString(), "array_option_value_" + (i + 1));
            sb.Length = 0;
            sb.AppendFormat(array_dg_type_level_, i + 1);
            packetstring.Add(sb.ToString(), "array_dg_type_level_" + (i + 1));
        }

        // Three passes register seven templates, giving 21 entries: dungeon_init_day ("1006_"),
        // the four helper templates ("1012_" to "1015_"), dg_type_max_level ("1023_") and
        // stat_slot ("1026_"), each with indices 1 to 3.
        for (int i = 0; i < 3; i++)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(array_dungeon_init_day_, i + 1);
            packetstring.Add(sb.ToString(), "array_dungeon_init_day_" + (i + 1));

            sb.Length = 0;
            sb.AppendFormat(array_helper_seq_, i + 1);
            packetstring.Add(sb.ToString(), "array_helper_seq_" + (i + 1));

            sb.Length = 0;
            sb.AppendFormat(array_helper_db_index_, i + 1);
            packetstring.Add(sb.ToString(), "array_helper_db_index_" + (i + 1));

            sb.Length = 0;
            sb.AppendFormat(array_helper_hero_seq_, i + 1);
            packetstring.Add(sb.ToString(), "array_helper_hero_seq_" + (i + 1));

            sb.Length = 0;
            sb.AppendFormat(array_helper_check_point_, i + 1);
            packetstring.Add(sb.ToString(), "array_helper_check_point_" + (i + 1));

            sb.Length = 0;
            sb.AppendFormat(array_dg_type_max_level_, i + 1);
            packetstring.Add(sb.ToString(), "array_dg_type_max_level_" + (i + 1));

            sb.Length = 0;
            sb.AppendFormat(array_stat_slot_, i + 1);
            packetstring.Add(sb.ToString(), "array_stat_slot_" + (i + 1));
        }

        // Seven passes register "1011_1" to "1011_7" with names "array_area_1" to "array_area_7".
        // This is the only loop with bound 7.
        for(int i=0; i<7 ; i++)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(array_area_, i + 1);
            packetstring.Add(sb.ToString(), "array_area_" + (i + 1));

        }

        // Five passes, each adding 12 entries: one del_item_seq key, one del_hero_seq key, eight
        // two-index keys, one stat key and one after_stat key. That makes 60 entries in total. The
        // outer counter is a rather than i because the inner loop uses b.
        for(int a =0; a< 5; a++)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(array_del_item_seq_, a + 1);
            packetstring.Add(sb.ToString(), "array_del_item_seq_" + (a + 1));

            sb.Length = 0;
            sb.AppendFormat(array_del_hero_seq_, a + 1);
            packetstring.Add(sb.ToString(), "array_del_hero_seq_" + (a + 1));

            // For each a, eight passes fill the second placeholder of "1009_{0}_{1}". Each pass
            // resets the shared builder first, because it still holds the previous key.
            for (int b = 0; b < 8; b++)
            {
                sb.Length = 0;
                // Both placeholders are filled in one call. With a = 2 and b = 7 the builder holds
                // "1009_3_8", and the name is "array_toarray_del_item_seq_3_8". The name is built
                // with the same a + 1 and b + 1, joined by "_".
                sb.AppendFormat(array_toarray_del_item_seq_, a + 1, b + 1);
                packetstring.Add(sb.ToString(), "array_toarray_del_item_seq_" + (a + 1) + "_" + (b + 1));
            }

            // The reset is needed here even after the inner loop, because the builder still holds
            // the last two-index key, such as "1009_1_8". Without it, the array_stat_ key would be
            // appended to that text.
            sb.Length = 0;
            sb.AppendFormat(array_stat_, a + 1);
            packetstring.Add(sb.ToString(), "array_stat_" + (a + 1));

            sb.Length = 0;
            sb.AppendFormat(array_after_stat_, a + 1);
            packetstring.Add(sb.ToString(), "array_after_stat_" + (a + 1));
        }

        // Ten passes register four templates, giving 40 entries: "1017_" for item_seq, "1018_" for
        // extraction_result, "1004_" for hero_seq and "1021_" for is_bot, each with indices 1 to
        // 10.
        for (int i = 0; i < 10; i++)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(array_item_seq_, i + 1);
            packetstring.Add(sb.ToString(), "array_item_seq_" + (i + 1));

            sb.Length = 0;
            sb.AppendFormat(array_extraction_result_, i + 1);
            packetstring.Add(sb.ToString(), "array_extraction_result_" + (i + 1));

            sb.Length = 0;
            sb.AppendFormat(array_hero_seq_, i + 1);
            packetstring.Add(sb.ToString(), "array_hero_seq_" + (i + 1));

            sb.Length = 0;
            sb.AppendFormat(array_is_bot_, i + 1);
            packetstring.Add(sb.ToString(), "array_is_bot_" + (i + 1));
        }


        // Twenty passes register "1019_1" to "1019_20". Together with the other loops, InitString
        // generates 210 indexed entries, each from a template prefix used by only one loop, so
        // they cannot collide with one another.
        for (int i = 0; i < 20; i++)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(array_kakao_friend_id_, i + 1);
            packetstring.Add(sb.ToString(), "array_kakao_friend_id_" + (i + 1));
        }

        // Eight passes register "1020_1" to "1020_8" with names "array_equip_slot_1" to
        // "array_equip_slot_8". Only one key is built per pass, so the builder is never reset.
        for (int i = 0; i < 8; i++)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(array_equip_slot_, i + 1);
            packetstring.Add(sb.ToString(), "array_equip_slot_" + (i + 1));
        }

        // Five passes register "1022_1" to "1022_5" with names "array_constellation_1" to
        // "array_constellation_5".
        for (int i = 0; i < 5; i++)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(array_constellation_, i + 1);
            packetstring.Add(sb.ToString(), "array_constellation_" + (i + 1));
        }

        // The last loop registers "1027_1" to "1027_20". After it, packetstring holds every plain
        // and indexed entry, and lookups in both directions can use it until the field is
        // replaced.
        for (int i = 0; i < 20; i++)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(array_facebook_friend_id_, i + 1);
            packetstring.Add(sb.ToString(), "array_facebook_friend_id_" + (i + 1));
        }


    }
    
}
