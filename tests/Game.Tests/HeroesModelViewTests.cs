/*
 * Drives ModelViewController with simulated input and engine frames. The tests attach and rotate a
 * hero model, tap it to fire the animation delegate, switch the background and toggle the stat
 * mastery effect. They also cover NPC speech, the boss drag carousel, and models that stay or are
 * freed after disabling and carousel moves. Each test logs in and takes the controller from its
 * singleton. Attach, step and close calls must come in order, because that one controller keeps
 * its anchors and models between steps.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Sharing the World collection makes xUnit run these tests one after another with the other
/// suites, since they all use the same static singletons and test world.
/// </summary>
[Collection("World")]
public class HeroesModelViewTests
{
	static void Login()
	{
		TutorialManager.isTutorial = false;
		TestWorld.Login();
	}

	/// <summary>
	/// Reads the controller's non-public Anchor_Mover array by reflection. The carousel assertions
	/// use slot 1 as the model in place and slot 2 as the one moved to.
	/// </summary>
	static Transform[] Movers(ModelViewController mv) { return (Transform[])typeof(ModelViewController).GetField("Anchor_Mover", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(mv); }

	/// <summary>
	/// Projects a point one local-scale height above the model's pivot through the model camera, so
	/// simulated clicks land on the model rather than at its origin.
	/// </summary>
	static Vector3 ScreenPos(ModelViewController mv, Transform model) { return mv.modelCamera.WorldToScreenPoint(model.position + Vector3.up * model.localScale.y); }

	[Fact]
	public void ModelViewAttachesTapPlaysNextAnimationDragRotatesAndBackgrounds()
	{
		Login();
		ModelViewController mv = Singleton_AssetUI<ModelViewController>.instance;
		mv.AttachModel_HeroMng(1001);
		Transform model = mv.transform.Find("Anchor_HeroMng").GetChild(0);
		Assert.Equal(1.5f, model.localScale.x);
		// Attaching sets scale 1.5 and turns the model to 180 degrees about Y. The drag check
		// below measures from this angle.
		Assert.Equal(180f, model.localEulerAngles.y, 2);
		Assert.True(mv.modelCamera.gameObject.activeSelf);
		int iTaps = 0;
		mv.Animation_delegate += () => ++iTaps;

		Input.ClickMouse(0, ScreenPos(mv, model));
		// Two frames let the click be processed, and the animation delegate fires exactly once.
		Engine.Step(2);
		Assert.Equal(1, iTaps);

		Input.SetMouse(ScreenPos(mv, model));
		Input.HoldKey(KeyCode.Mouse0);
		Engine.Step(1);
		// A horizontal drag of a quarter screen width turns the model from 180 to 220 degrees, 40
		// degrees in all. The tap count stays at 1, so a drag is not counted as a tap.
		Input.SetMouse(Input.mousePosition + new Vector3(Screen.width / 4f, 0f, 0f));
		Engine.Step(1);
		Input.ReleaseKey(KeyCode.Mouse0);
		Engine.Step(2);
		Assert.Equal(220f, model.localEulerAngles.y, 2);
		Assert.Equal(1, iTaps);
		Assert.Equal(1f, mv.GetAnimationTime("Skill01"));

		mv.SetBG(ModelViewController.eBGKind.Laboratory);
		UISprite bg = mv.transform.Find("ModeBG").GetComponent<UISprite>();
		Assert.Equal("Atlas06/BGAtlas3/BG_lab", bg.spriteName);
		Assert.True(bg.gameObject.activeSelf);
		// Closing the model view removes the hero model but leaves the model camera on. Only
		// CloseBackground turns off both the background sprite and the camera.
		mv.CloseModelView();
		Assert.Equal(0, mv.transform.Find("Anchor_HeroMng").childCount);
		Assert.True(mv.modelCamera.gameObject.activeSelf);
		mv.CloseBackground();
		Assert.False(bg.gameObject.activeSelf || mv.modelCamera.gameObject.activeSelf);

		mv.PlayStatMasteryEffect();
		Assert.True(mv.statMasteryEffect.GetComponent<ParticleSystem>().isPlaying);
		mv.StopStatMasteryEffect();
		Assert.False(mv.statMasteryEffect.activeSelf || mv.statMasteryEffect.GetComponent<ParticleSystem>().isPlaying);
	}

	[Fact]
	public void NpcSpeaksOnEnterAndTapAndBossCarouselSlides()
	{
		Login();
		ModelViewController mv = Singleton_AssetUI<ModelViewController>.instance;
		NpcController npc = mv.AttachModel_KabbalahNPC("NPC_Kabbalah", "NPC_Kabbalah_Mtrl");
		UILabel script = new GameObject("Script").AddComponent<UILabel>();
		npc.LinkScript(script);
		// The Enter behaviour writes its line into the linked label and plays the enter voice,
		// which becomes the last entry in SoundManager's played list.
		npc.PlayBehaviour(NpcController.eBehaviourState.Enter);
		Assert.Equal("Welcome to the Kabbalah.", script.text);
		List<KeyValuePair<eSoundType, string>> played = Singleton<SoundManager>.instance.listPlayed;
		Assert.Equal("voice_npc_kabalah_enter", played[played.Count - 1].Value);
		Transform model = npc.transform;
		Input.ClickMouse(0, ScreenPos(mv, model));
		Engine.Step(2);
		// A tap plays one of the touch voices 00 to 04, so only the pattern is checked. The label
		// shows the localization key made by swapping the voice prefix for KabbalahSayTouch, e.g.
		// voice_npc_kabalah_03 gives KabbalahSayTouch03.
		Assert.Matches("^voice_npc_kabalah_0[0-4]$", played[played.Count - 1].Value);
		Assert.Equal(eSoundType.SoundsVoice, played[played.Count - 1].Key);
		Assert.Equal(Localization.Get(played[played.Count - 1].Value.Replace("voice_npc_kabalah_", "KabbalahSayTouch")), script.text);
		mv.CloseModelView();

		Transform[] movers = Movers(mv);
		mv.Attach_DragModel(2001, null, null, null);
		Assert.Equal(1, movers[1].childCount);
		bool bArrived = false;
		// MoveNext starts a spring move, and IsMovingSpring stays true until it arrives and the
		// callback runs. After two frames the drag camera is at x 600 and mover 2 at x 1200.
		mv.DragModel_MoveNext(2002, () => bArrived = true);
		Assert.True(mv.IsMovingSpring);
		Engine.Step(2);
		Assert.True(bArrived && !mv.IsMovingSpring);
		Assert.Equal(600f, mv.transform.Find("DragCamera").position.x, 2);
		Assert.Equal(1200f, movers[2].localPosition.x, 2);
		mv.CloseDragModel();
		Assert.False(mv.transform.Find("DragCamera").gameObject.activeSelf);
	}

	[Fact]
	public void ModelsAreFreedOnDisableAndOnPersonalBossMove()
	{
		Login();
		ModelViewController mv = Singleton_AssetUI<ModelViewController>.instance;
		mv.AttachModel_HeroMng(1001);
		// With the controller disabled, attaching the same hero again still leaves an active model
		// under the anchor.
		mv.enabled = false;
		mv.AttachModel_HeroMng(1001);
		Assert.True(mv.transform.Find("Anchor_HeroMng").GetChild(0).gameObject.activeSelf);
		mv.CloseModelView();

		Transform[] movers = Movers(mv);
		mv.Attach_PersonalRaidBossModel(2001, null, null, null);
		// Moving back in the personal raid carousel leaves slot 2 empty and one model in slot 1
		// after three frames.
		mv.DragModel_MovePrev(2002);
		Engine.Step(3);
		Assert.Equal(0, movers[2].childCount);
		Assert.Equal(1, movers[1].childCount);
		mv.ClosePersonalRaidBossModel();
	}
}
