/*
 * Each test drives the Menu scene through the SceneTest helpers: it taps fixed pixels on the 1280
 * by 800 stub screen, lets game time run, then checks where GUI objects sit, which texture the
 * Play button shows, the lock text, saved prefs and counts of printed lines. OpenSelection is the
 * shared path into the truck selection, and the ad stub's instant reward lets the unlock flow
 * finish within one tap.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest {
	const float PromptX = 300, PromptY = 180, NextX = 1150, PreviousX = 130, ArrowY = 400, PlayX = 600, HomeX = 1000, ButtonY = 60;

	static float X (string name) { return Named(name).transform.position.x; }
	static string PlayTexture () { return Get<GUITexture>("Play").texture.name; }
	static string LockText () { return Get<GUIText>("LockDetail").text; }

	/// <summary>
	/// Waits 1.2 s for the title to come in, then taps the prompt and waits 0.8 s, so the selection
	/// is in place before the test's own taps.
	/// </summary>
	static void OpenSelection (int level = 0) {
		Load("Menu", level);
		Run(1.2f);
		Tap(PromptX, PromptY);
		Run(0.8f);
	}

	[Fact]
	public void TitleTweensInThePromptOpensTheSelectionAndHomeGoesBack () {
		// Unlike the other tests, this builds the scene directly, without the level argument.
		Scenes.Load("Menu");
		Run(1.2f);
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		Assert.Equal(1, Get<GUITexture>("Title").color.a);
		Assert.Equal(0.18f, X("TapToPlay"));
		Tap(PromptX, PromptY);
		Run(0.8f);
		// After the prompt tap, the prompt is back at its built x of -1.8, and Play and Truck1
		// have moved from 1.41 to 0.41.
		Assert.Equal(-1.8f, X("TapToPlay"));
		Assert.Equal(0.41f, X("Play"));
		Assert.Equal(0.41f, X("Truck1"));
		Assert.Equal("PlayTexture", PlayTexture());
		Tap(HomeX, ButtonY);
		Run(1.5f);
		// Home returns every button to its earlier spot within 1.5 s.
		Assert.Equal(0.18f, X("TapToPlay"));
		Assert.Equal(1.41f, X("Play"));
		Assert.Equal(1.41f, X("Truck1"));
	}

	[Fact]
	public void ComingFromLevelCompleteOpensOnTheSelectionAndResetsTheFlag () {
		PlayerPrefs.SetString("ComeFrom", "LC");
		Load("Menu");
		Run(0.5f);
		Assert.Equal("Menu", PlayerPrefs.GetString("ComeFrom"));
		Assert.Equal(0.41f, X("Play"));
		Assert.Equal(-1.8f, X("TapToPlay"));
	}

	[Fact]
	public void NextAndPreviousWalkTheTrucks () {
		OpenSelection();
		Tap(NextX, ArrowY);
		Assert.Equal("Watch Video To Unlock", LockText());
		Assert.Equal("WatchVideoTexture", PlayTexture());
		Tap(NextX, ArrowY);
		Tap(NextX, ArrowY);
		// At level 0, trucks 2 and 3 ask for a video and truck 4 is locked, which matches the
		// first row of the Theory below.
		Assert.Equal("Complete 10 Days To Unlock", LockText());
		Assert.Equal("LockTexture", PlayTexture());
		Run(0.5f);
		Assert.Equal(0.41f, X("Truck4"));
		Tap(PreviousX, ArrowY);
		Tap(PreviousX, ArrowY);
		Tap(PreviousX, ArrowY);
		Run(0.5f);
		Assert.Equal(0.41f, X("Truck1"));
		Assert.Equal("PlayTexture", PlayTexture());
	}

	[Fact]
	public void NextStopsAtNineAndPreviousAtOne () {
		OpenSelection();
		Tap(PreviousX, ArrowY);
		// Previous on truck 1 makes no brake sound. Ten Nexts from truck 1 make only 8, one for
		// each step up to truck 9.
		Assert.Equal(0, Count("Sound brake"));
		for (int i = 0; i < 10; i++)
			Tap(NextX, ArrowY);
		Run(0.5f);
		Assert.Equal(8, Count("Sound brake"));
		Assert.Equal(0.41f, X("Truck9"));
	}

	/// <summary>
	/// Each letter is the first letter of the Play texture's name for trucks 2 to 9: W for
	/// WatchVideo, P for Play, L for Lock. So truck 4 opens at level 10, and truck 7 opens at level
	/// 20.
	/// </summary>
	[Theory]
	[InlineData(0, "WWLLLLLL")]
	[InlineData(10, "WWPWWLLL")]
	[InlineData(20, "WWPWWPWW")]
	public void LockDisplayForTrucksTwoToNineFollowsTheLevel (int level, string playTextures) {
		OpenSelection(level);
		for (int truck = 2; truck <= 9; truck++) {
			Tap(NextX, ArrowY);
			Assert.Equal(playTextures[truck - 2], PlayTexture()[0]);
		}
	}

	[Fact]
	public void SavedUnlockWinsAndALockedPlayDoesNothing () {
		// The saved unlock makes truck 3 playable with no lock text, but truck 4 is still locked:
		// Play loads nothing and asks for no ad.
		PlayerPrefs.SetString("isUnlockCar3", "true");
		OpenSelection();
		Tap(NextX, ArrowY);
		Tap(NextX, ArrowY);
		Assert.Equal("PlayTexture", PlayTexture());
		Assert.Equal("", LockText());
		Tap(NextX, ArrowY);
		Tap(PlayX, ButtonY);
		Assert.Null(Host.levelToLoad);
		Assert.Equal(0, Count("OpenUnityAd"));
	}

	[Fact]
	public void PlayOnAPlayableTruckSavesItAndLoadsLoading () {
		OpenSelection();
		Tap(PlayX, ButtonY);
		Assert.Equal(1, PlayerPrefs.GetInt("TruckNo"));
		Assert.Equal("Loading", Host.levelToLoad);
	}

	[Fact]
	public void PlayOnAWatchVideoTruckAsksForTheAdAndTheRewardUnlocksIt () {
		OpenSelection();
		Tap(NextX, ArrowY);
		Tap(PlayX, ButtonY);
		// The AdController stub sends UnlockCurrentTruck straight away, so the reward is saved and
		// shown within the same tap.
		Assert.Equal(1, Count("OpenUnityAd"));
		Assert.Equal("true", PlayerPrefs.GetString("isUnlockCar2"));
		Assert.Equal("PlayTexture", PlayTexture());
		Assert.Null(Host.levelToLoad);
	}

	[Fact]
	public void BigAdAtEveryEntryFullScreenAdOnEverySecondVisit () {
		Load("Menu");
		Run(0.5f);
		Assert.Equal(1, Count("ShowCBigAds"));
		Assert.Equal(0, Count("LoadJAdFullScreen"));
		Load("Menu");
		Run(0.5f);
		Assert.Equal(2, Count("ShowCBigAds"));
		Assert.Equal(1, Count("LoadJAdFullScreen"));
		Load("Menu");
		Run(0.5f);
		Assert.Equal(1, Count("LoadJAdFullScreen"));
	}

	[Fact]
	public void PromptPulsesInALoop () {
		Load("Menu");
		int shrinks = 0, grows = 0;
		bool small = false;
		// 120 frames is 2 s of game time. A shrink counts when the x scale drops below 0.0001, and
		// a grow only after it rises above 0.0099, so jitter near one threshold is not counted
		// twice.
		for (int frame = 0; frame < 120; frame++) {
			Host.Frame();
			float scale = Named("TapToPlay").transform.localScale.x;
			if (!small && scale < 0.0001f) {
				shrinks++;
				small = true;
			} else if (small && scale > 0.0099f) {
				grows++;
				small = false;
			}
		}
		Assert.True(shrinks >= 2 && grows >= 2);
	}
}
