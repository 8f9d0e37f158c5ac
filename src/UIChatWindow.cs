/*
 * Runs the chat window. A segmented button picks the send mode (normal, guild, whisper or shout),
 * and SelectedChatType stores it in ChatManager, then enables or blocks the input after checking
 * guild membership, crystals, level and the shout option. Sent text has its symbols stripped and
 * passes a word filter before it goes to NetWorkObject. A shout goes first through a buy popup and
 * a megaphone confirmation packet and its reply, and WorldChatText holds the text until then. A
 * spam counter rises with each normal, guild or shout send and Update lowers it over time, while
 * each enable refreshes the channel label and the rotating notice lines.
 */
using UnityEngine;
using System.Collections;

public class UIChatWindow : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, which also hides the window, so it stays closed until OpenUI activates it;
    /// StartNotice reads its active state.
    /// </summary>
    private GameObject cachedGameObject;

    public static readonly string prefab_UIChatWindow = "UIChatWindow";

    /// <summary>
    /// Bracketed hex tags in the form NGUI reads as inline colors; a tag goes in front of the
    /// message text, and several entries share the same tag.
    /// </summary>
    public static class ColorTable
    {
        public static readonly string My = "[00A2FF]";
        public static readonly string Other = "[FFFFFF]";
        public static readonly string Guild = "[36FF00]";
        public static readonly string Whisper = "[FF0000]";
        public static readonly string Notice = "[FFFF00]";
        public static readonly string Summon = "[FF7D00]";
        public static readonly string Hero = "[FFFF00]";
        public static readonly string Item = "[FFFF00]";
        public static readonly string RealtimeNotice = "[FF0000]";        
        public static readonly string Shout = "[1BFFEC]";

    }

    public UISprite ForwardWindow             = null;
    public UITextList_Chat textChat           = null;
    public UIInput input_normal               = null;

    public ButtonMulty multyButton            = null;
    public GameObject whisperParent           = null;

    public UIInput input_nickname             = null;
    public UIInput input_whisper              = null;

    public UILabel LbChannel                  = null;

    public UILabel LbNotice01                 = null;
    public UILabel LbNotice02                 = null;

    //테스트 버튼
    public GameObject TestButton              = null;


    public UILabel LbShoutText                = null;
    public UILabel LbShoutTextLine            = null;
    public UISprite SpShoutArrow              = null;
    public UISprite SpShoutBG                 = null;

    public UITextList_Shout shoutChat         = null;
    public BoxCollider2D colShoutChat         = null;

    /// <summary>
    /// Holds the filtered shout text between the buy popup and the megaphone reply; it is cleared
    /// on cancel, on an error code and after sending.
    /// </summary>
    private string WorldChatText              = string.Empty;

    /// <summary>
    /// Prefab width kept so OpenUI always scales from the original rather than from the last scaled
    /// width.
    /// </summary>
    private float oldForwardWindowWidth;

    void Awake()
    {
        oldForwardWindowWidth = ForwardWindow.width;

        // Every mode button press goes through SelectedChatType, which applies that mode's checks.
        multyButton.eventDele = SelectedChatType;
        cachedGameObject = gameObject;
        cachedGameObject.SetActive(false);
        TestButton.SetActive(false);
    }

    void Start()
    {	
		// Re-applies the stored send type so the input layout and its checks match the last mode
		// used, unless OpenWhisper already set whisper mode and its nickname.
		if (isWhisperOpened == false)
			multyButton.ForceClickButton((int)Singleton<ChatManager>.instance.chatSendType);
    }

    /// <summary>
    /// Whether the expanded shout list is showing; OpenUI resets it to collapsed.
    /// </summary>
    private bool isShoutView;
    /// <summary>
    /// Set by OpenWhisper so Start keeps the whisper mode instead of re-applying the stored send
    /// type.
    /// </summary>
    private bool isWhisperOpened;

    public void OpenUI()
    {
        // Battle scenes get a more see-through backdrop, alpha 0.55 against 0.9 elsewhere.
        if (SceneController.IsBattleScene == true)
        {
            ForwardWindow.color = new Color(1f, 1f, 1f, 0.55f);
        }
        else
        {
            ForwardWindow.color = new Color(1f, 1f, 1f, 0.9f);
        }
        // Example: a prefab width of 400 at a UI scale of 1.5 gives 600.
        ForwardWindow.width = (int)(oldForwardWindowWidth * Utility.Screen.uiResolutionScale);

        cachedGameObject.SetActive(true);
        
        isShoutView = false;
        
        UpdateShoutView(false);
    }

    /// <summary>
    /// Runs each time the window becomes active, refreshing the channel label and restarting the
    /// notice lines.
    /// </summary>
    void OnEnable()
    {
        UpdateChannel();
        StartNotice();
    }

    /// <summary>
    /// OpenUI runs first so the window is active. The nickname is set after the mode switch because
    /// the whisper branch of SelectedChatType, if reached, writes ChatManager.Whisper_Nick into the
    /// same field.
    /// </summary>
    public void OpenWhisper(string nickname)//귓말창 여는 함수.
    {
        OpenUI();
		
		isWhisperOpened = true;
		multyButton.ForceClickButton((int)ChatManager.eChatSendType.Whisper);
		input_nickname.value = nickname;		
	}

    public void CloseUI()
    {
        cachedGameObject.SetActive(false);
    }

    public void OnClick_ShoutView()
    {
        isShoutView = !isShoutView;

        UpdateShoutView(isShoutView);
    }

    /// <summary>
    /// The expanded state turns on the shout list collider, shows its background and flips the
    /// arrow vertically; the collapsed state undoes all three.
    /// </summary>
    private void UpdateShoutView(bool viewState)
    {
        colShoutChat.enabled = viewState;

        SpShoutBG.cachedGameObject.SetActive(viewState);

        if (viewState == true)
        {
            SpShoutArrow.flip = UIBasicSprite.Flip.Vertically;
        }
        else
        {
            SpShoutArrow.flip = UIBasicSprite.Flip.Nothing;
        }
    }

    /// <summary>
    /// Puts the color tag before the message on the one-line shout label. An empty message leaves
    /// the label as it was, but the shout list still scrolls back to 0.
    /// </summary>
    public void UpdateShoutChatLine(string msg, string color)
    {
        if (string.IsNullOrEmpty(msg) == false)
        {
            // sharedSB is a shared builder, so it is emptied before use and again afterwards, and
            // no leftover text passes into or out of this call.
            Utility.Game.sharedSB.Length = 0;
            Utility.Game.sharedSB.Append(color).Append(msg);
            LbShoutTextLine.text = Utility.Game.sharedSB.ToString();
            Utility.Game.sharedSB.Length = 0;
        }

        shoutChat.scrollValue = 0f;
    }
    
    //선택한 채팅 타입을 보내줄 함수
    private void SelectedChatType(int i)
    {
        Singleton<ChatManager>.instance.chatSendType = (ChatManager.eChatSendType)i;
        BoxCollider2D inputcollider = input_normal.GetComponent<BoxCollider2D>();

        switch (Singleton<ChatManager>.instance.chatSendType)
        {
            case ChatManager.eChatSendType.Normal:
                {
                    inputcollider.enabled = true;
                    input_normal.gameObject.SetActive(true);
                    whisperParent.SetActive(false);
                }
                break;

            case ChatManager.eChatSendType.Guild://길드 채팅 상태일 때.
                {
					// A guild uid of 0 or below counts as no guild.
					if (Singleton<AccountInfo>.instance.guild.uid <= 0)
					{
						inputcollider.enabled = false;
                        Singleton_AssetUI<PopupMessagebox>.instance.OpenPopup(MessageBoxType.MBT_Confirm, null, null, NetWork_Base.GetNetErrorMessage(ErrorCode.ERROR_not_guild_member));
                        return;
					}

					inputcollider.enabled = true;
                    input_normal.gameObject.SetActive(true);
                    whisperParent.SetActive(false);
				}
				break;

            case ChatManager.eChatSendType.Whisper:
                {
                    // Whisper swaps the single input for the nickname and message pair and fills
                    // in the last whispered nickname.
                    input_normal.gameObject.SetActive(false);
                    whisperParent.SetActive(true);
                    input_nickname.value = Singleton<ChatManager>.instance.Whisper_Nick;
                }
                break;

            case ChatManager.eChatSendType.Shout:
                {
                    // Shout checks run in order: crystals, level, then the shout option. The first
                    // one to fail blocks the input and shows only its own popup.
                    if (Singleton<AccountInfo>.instance.CheckEnoughPrice(eConsumeType.Crystal, Singleton<ChatManager>.instance.shoutPrice, true) == false)
                    {
                        BlockShoutUI();
                        Singleton_AssetUI<PopupMessagebox>.instance.OpenPopup(MessageBoxType.MBT_Confirm, null, null, NetWork_Base.GetNetErrorMessage(ErrorCode.ERROR_Not_Enough_Crystal));
                        return;
                    }

                    if (Singleton<AccountInfo>.instance.account.Level < Singleton<ChatManager>.instance.shoutLevel)
                    {
                        BlockShoutUI();

                        Utility.Game.sharedSB.Length = 0;
                        // The required level fills the localized format string.
                        Utility.Game.sharedSB.AppendFormat(Localization.Get(LocKeys.NotEnoughLevelShout), Singleton<ChatManager>.instance.shoutLevel);

                        Singleton_AssetUI<PopupMessagebox>.instance.OpenPopup(MessageBoxType.MBT_Confirm, null, null, Utility.Game.sharedSB.ToString());

                        Utility.Game.sharedSB.Length = 0;
                        return;
                    }

                    // The third check asks ChatManager.CheckOnNotice whether the shout chat type
                    // is switched on.
                    if (ChatManager.CheckOnNotice(ChatManager.eChatType.CHAT_SHOUT) == false)
                    {
                        BlockShoutUI();
                        Singleton_AssetUI<PopupMessagebox>.instance.OpenPopup(MessageBoxType.MBT_Confirm, null, null, Localization.Get(LocKeys.PleaseOnShout));
                        return;
                    }

                    inputcollider.enabled = true;
                    input_normal.gameObject.SetActive(true);
                    whisperParent.SetActive(false);
                }
                break;
        }
    }

    /// <summary>
    /// The normal input stays visible but takes no touches, so shout mode stays selected while
    /// sending is impossible.
    /// </summary>
    private void BlockShoutUI()
    {
        BoxCollider2D inputcollider = input_normal.GetComponent<BoxCollider2D>();
        inputcollider.enabled = false;

        input_normal.gameObject.SetActive(true);
        whisperParent.SetActive(false);
    }

    /// <summary>
    /// Handed to the chat option popup. It re-runs the three shout checks without popups and only
    /// toggles the input collider, and only while shout mode is selected.
    /// </summary>
    private void CheckOnShout(bool bResult)
    {
        if (Singleton<ChatManager>.instance.chatSendType == ChatManager.eChatSendType.Shout)
        {
            BoxCollider2D inputcollider = input_normal.GetComponent<BoxCollider2D>();
            if (ChatManager.CheckOnNotice(ChatManager.eChatType.CHAT_SHOUT) == false || Singleton<AccountInfo>.instance.CheckEnoughPrice(eConsumeType.Crystal, Singleton<ChatManager>.instance.shoutPrice, true) == false
                || Singleton<AccountInfo>.instance.account.Level < Singleton<ChatManager>.instance.shoutLevel)
            {
                inputcollider.enabled = false;
            }
            else
            {
                inputcollider.enabled = true;
            }
        }        
    }

    //채팅 지난 시간
    private int iChatBlockCount = 0;
    /// <summary>
    /// Real time of the last decrement, used as the base for the next ten-second step.
    /// </summary>
    private float fChatBlockTime = 0f;

    //일반 채팅 보내기
    public void OnSumit_Normal() //일반 채팅 보내줄 때.
    {
        //스팸에 걸림
        if (iChatBlockCount > 5)
        {
            Singleton_AssetUI<Popup_Tooltip>.instance.ShowTooltip(Localization.Get(LocKeys.Warning), Localization.Get(LocKeys.Msg_ErrorManyChat));
            return;
        }

		string inputValue = NGUIText.StripSymbols(input_normal.value);

        if (string.IsNullOrEmpty(inputValue))
        	return;

		if (inputValue.Equals("qauser0000 redfresca all"))
		{
			Singleton<RedFrescaInfo>.instance.ShowAll();
			return;
		}
		if (inputValue.Equals("devtester force error"))
		{
			throw new System.Exception("Error Error!!!");
		}

		// Every mode sends the filtered text.
		inputValue = Utility.FilterManager.Replace_Filter(inputValue);

		switch (Singleton<ChatManager>.instance.chatSendType) 
		{
			case ChatManager.eChatSendType.Normal:
				Singleton<NetWorkObject>.instance.SendNormalChat((int)Utility.Game.LanguageConfig, inputValue);
				break;

			case ChatManager.eChatSendType.Guild:
				{
					// Checked again because the mode can be stored while its check failed.
					// Returning here leaves the typed text and the spam count unchanged.
					if (Singleton<AccountInfo>.instance.guild.uid <= 0)
						return;
						
					Singleton<NetWorkObject>.instance.SendGuildChat((int)Utility.Game.LanguageConfig, inputValue);
				}
				break;

			case ChatManager.eChatSendType.Shout:
				{

                    // A shout needs a live ChatManager connection; otherwise a popup explains why
                    // and the typed text stays.
                    if (Singleton<ChatManager>.instance.IsConnect() == false)
                    {
                        Utility.Game.sharedSB.Length = 0;
                        Utility.Game.sharedSB.Append(Localization.Get(LocKeys.NotShoutDesc));

                        Singleton_AssetUI<PopupMessagebox>.instance.OpenPopup(MessageBoxType.MBT_Confirm, null, null, Utility.Game.sharedSB.ToString());

                        Utility.Game.sharedSB.Length = 0;
                        return;
                    }

					// Crystals are checked again right before the buy popup, since the balance may
					// have changed after the mode was picked.
					if (Singleton<AccountInfo>.instance.CheckEnoughPrice(eConsumeType.Crystal, Singleton<ChatManager>.instance.shoutPrice, true) == false)
					{
                        Singleton_AssetUI<PopupMessagebox>.instance.OpenPopup(MessageBoxType.MBT_Confirm, null, null, NetWork_Base.GetNetErrorMessage(ErrorCode.ERROR_Not_Enough_Crystal));
						return;
					}

                    // The input is not cleared yet, so cancelling leaves the typed text in place.
                    WorldChatText = inputValue;

                    Utility.Game.sharedSB.Length = 0;
                    Utility.Game.sharedSB.AppendFormat(Localization.Get(LocKeys.ShoutPriceDesc), Singleton<ChatManager>.instance.shoutPrice);

                    // The buy popup shows the price and passes its result to CallbackShoutCheck.
                    Singleton_AssetUI<PopupMessagebox_Buy>.instance.OpenPopup(eConsumeType.Crystal, Singleton<ChatManager>.instance.shoutPrice, CallbackShoutCheck,
                                                                              Localization.Get(LocKeys.CHAT_SHOUT), Utility.Game.sharedSB.ToString());

                    Utility.Game.sharedSB.Length = 0;
				}
				// Returns instead of breaking, so the clearing and spam count below wait for
				// NetCallbackMegaphone.
				return;
				
		}
		
		input_normal.value = string.Empty;
		input_normal.isSelected = false;
		
		iChatBlockCount++;
    }

    
    /// <summary>
    /// Refuses an empty nickname or message, text equal to the input's placeholder, and the
    /// player's own nickname. Whispers do not count toward the spam limit.
    /// </summary>
    public void OnSumit_Whisper()//귓속말을 보내줄 때.
    {
		bool isNullNick = string.IsNullOrEmpty(input_nickname.value) || input_nickname.defaultText == input_nickname.value;
		bool isNullComment = string.IsNullOrEmpty(input_whisper.value) || input_whisper.defaultText == input_whisper.value;
		
		if ( isNullNick || isNullComment || input_nickname.value == Singleton<AccountInfo>.instance.account.Nickname)
			return;
		
		string inputValue = NGUIText.StripSymbols(input_whisper.value);

		if (string.IsNullOrEmpty(inputValue) == false)
		{
            // Remembered so the next switch to whisper mode fills in this nickname.
            Singleton<ChatManager>.instance.Whisper_Nick = input_nickname.value;
			
			Singleton<NetWorkObject>.instance.SendWhisper(input_nickname.value, (int)Utility.Game.LanguageConfig, input_whisper.value);
			
		    input_nickname.isSelected = false;
		    // The nickname stays filled for follow-up whispers; only the message is cleared.
		    input_whisper.value = string.Empty;
		    input_whisper.isSelected = false;
		}
    }

    /// <summary>
    /// On confirm, sends the megaphone confirmation packet with NetCallbackMegaphone as its reply
    /// handler; on cancel, drops the pending shout text.
    /// </summary>
    void CallbackShoutCheck(bool bResult)
    {
        if (bResult == true)
        {
            NetWork_ConformMegaphone packet = (NetWork_ConformMegaphone)Singleton<NetWorkObject>.instance.GetPacket(PacketCode.COMM_PROTOCOL_CONFORM_MEGAPHONE, NetCallbackMegaphone, 0f);
            packet.Send();
        }
        else
        {
            WorldChatText = string.Empty;
        }
    }

    /// <summary>
    /// Any error code discards the shout and leaves the typed text. On success, this sends the
    /// world chat, clears the input and raises the spam count, which OnSumit_Normal does directly
    /// for the other modes.
    /// </summary>
    void NetCallbackMegaphone(ErrorCode Code)
    {

        if (Code != ErrorCode.None)
        {
            WorldChatText = string.Empty;
            return;
        }

        if (string.IsNullOrEmpty(WorldChatText) == false)
        {
            Singleton<NetWorkObject>.instance.SendWorldChat((int)Utility.Game.LanguageConfig, WorldChatText);
        }

        input_normal.value = string.Empty;
        input_normal.isSelected = false;

        iChatBlockCount++;

        WorldChatText = string.Empty;
    }
    
    //채널 화살표 눌러서 변경할 수 있는 함수
    public void OnClick_Channel() //채널 화살표 누를 때
    {
		if (Singleton<ChatManager>.instance.GetChannel() <= 0)
			return;
        		
        mKeyboard = TouchScreenKeyboard.Open(channelInput, TouchScreenKeyboardType.NumberPad, false, false, false, false, Singleton<ChatManager>.instance.GetChannel().ToString());
    }
    //채널 네이밍.
    private TouchScreenKeyboard mKeyboard = null;
    private string channelInput;

    /// <summary>
    /// Lowers the spam count by at most one per ten real seconds. Example: with fChatBlockTime at
    /// 100 and a count of 2, checks just after 110 and 120 bring it to 0.
    /// </summary>
    void Update()
    {
		if (iChatBlockCount > 0 && Time.realtimeSinceStartup > fChatBlockTime + 10f)
		{
			fChatBlockTime = Time.realtimeSinceStartup;
			iChatBlockCount--;
		}
		
        if (mKeyboard == null) return;

        // A finished keyboard with text triggers a channel change; either way the reference is
        // dropped, so the text is handled once.
        if (mKeyboard.done)
        {
            if (string.IsNullOrEmpty(mKeyboard.text) == false)
            {
                ChangeChannel(mKeyboard.text);
            }
            mKeyboard = null;
        }
    }
    /// <summary>
    /// Non-numeric text is ignored; any parsed integer is passed to ChatManager.SendEnterChennel.
    /// </summary>
    void ChangeChannel(string strChannel)
    {
        int iChannel = 0;

        if (int.TryParse(strChannel, out iChannel))
        {
			Singleton<ChatManager>.instance.SendEnterChennel(iChannel);
        }
    }
    
    /// <summary>
    /// With a channel above 0, the label reads the number, a space and the localized channel word,
    /// so channel 3 gives "3" followed by that word. Otherwise it shows the connecting message.
    /// </summary>
    public void UpdateChannel()
    {
		if (Singleton<ChatManager>.instance.GetChannel() > 0)
		{
            Utility.Game.sharedSB.Length = 0;
            Utility.Game.sharedSB.Append(Singleton<ChatManager>.instance.GetChannel()).Append(Utility.Game.stringSpace).Append(Localization.Get(LocKeys.Channel));

            LbChannel.text = Utility.Game.sharedSB.ToString();
            Utility.Game.sharedSB.Length = 0;
		}
		else
		{
            Utility.Game.sharedSB.Length = 0;
			Utility.Game.sharedSB.Append(Localization.Get(LocKeys.Chat_Connecting));
            LbChannel.text = Utility.Game.sharedSB.ToString();
            Utility.Game.sharedSB.Length = 0;
		}
	}

    public void OnClick_OptionWindow()
    {
        // The popup gets CheckOnShout as its callback, so the shout input follows any option
        // change.
        Singleton_AssetUI<Popup_ChatOption>.instance.OpenPopup(CheckOnShout);
    }

    #region Notice Rotate
    /// <summary>
    /// Runs only while the window is active and a channel is joined. Line one gets notice 0 and
    /// line two notice 1, and a line with no notice is blanked, leaving NoticeIndex at 1. With more
    /// than two notices, any running rotation is stopped before a new one starts, so two never run
    /// together.
    /// </summary>
    public void StartNotice()
    {
        if (cachedGameObject.activeSelf == false || Singleton<ChatManager>.instance.GetChannel() <= 0)
            return;

        NoticeIndex = 0;

        //처음에 2줄로 바로 보낸다.
        if (Singleton<ChatManager>.instance.NoticeLists.Count > NoticeIndex)
            LbNotice01.text = Singleton<ChatManager>.instance.NoticeLists[NoticeIndex];
        else
            LbNotice01.text = string.Empty;

        NoticeIndex++;

        if (Singleton<ChatManager>.instance.NoticeLists.Count > NoticeIndex)
            LbNotice02.text = Singleton<ChatManager>.instance.NoticeLists[NoticeIndex];
        else
            LbNotice02.text = string.Empty;
        
        #region 2줄이상이면 돌려준다.
        if (Singleton<ChatManager>.instance.NoticeLists.Count > 2)
        {
            if (CoNotice != null)
            {
                StopCoroutine(CoNotice);
                CoNotice = null;
            }

            StartCoroutine(CoNotice = RotateNotice());
        }
        #endregion

    }

    /// <summary>
    /// Handle to the running rotation, kept so StartNotice can stop it.
    /// </summary>
    IEnumerator CoNotice = null;
    /// <summary>
    /// Index of the notice on line two; the next rotation step moves that notice up to line one.
    /// </summary>
    int NoticeIndex = 0;
    
    /// <summary>
    /// Every 8 seconds the lines move up by one: line one takes line two's notice and line two
    /// takes the next one, wrapping to 0. With notices A, B, C the lines go A/B, then B/C, then
    /// C/A, then back to A/B.
    /// </summary>
    IEnumerator RotateNotice()
    {
        while (true)
        {
            yield return new WaitForSeconds(8f);               

            // Turning each label's object off and on makes its components run their enable
            // callbacks again before the text changes 0.1 seconds later.
            LbNotice01.cachedGameObject.SetActive(false);
            LbNotice01.cachedGameObject.SetActive(true);
            LbNotice02.cachedGameObject.SetActive(false);
            LbNotice02.cachedGameObject.SetActive(true);

            yield return new WaitForSeconds(0.1f);
            
            LbNotice01.text = Singleton<ChatManager>.instance.NoticeLists[NoticeIndex];

            yield return new WaitForSeconds(0.1f);

            if (NoticeIndex + 1 >= Singleton<ChatManager>.instance.NoticeLists.Count) // 다음것이 현재 공지사항 수보다 많으면 첫번째 인덱스로 초기화
            {
                NoticeIndex = 0;
            }
            else
            {
                NoticeIndex++;
            }                      

            LbNotice02.text = Singleton<ChatManager>.instance.NoticeLists[NoticeIndex];
        }
    }
    #endregion
		
	public static Object GetPrefab_UIChatWindow()
    {
        return ResourceManager.LoadData<Object>(AssetBundleNames.UICommon, UIChatWindow.prefab_UIChatWindow, ResourceManager.StringKeys.ext, false);
    }
}
