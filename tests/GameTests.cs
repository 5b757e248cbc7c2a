/*
 * Drives the game end to end through the console host. Play sends Console output into a
 * StringWriter and boots the scenes on its first call in each test. It then feeds each command
 * string to Program.Do and returns only the text logged since its previous call, so each assertion
 * sees just the lines its own commands produced. Find, Active, Touchable and Screen read the live
 * objects to check what the player could see or touch, and Treat with the step tables replays a
 * patient's treatment up to a chosen step. Parallel runs are turned off because console output and
 * the engine's object lists are shared static state.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using State = GameNavigationController.GameState;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each job as the player runs it: the host's scenes and typed commands, through the game's code.</summary>
public class GameTests
{
	/// <summary>
	/// xUnit builds a new instance for every test, so each test starts with a null writer and boots
	/// afresh.
	/// </summary>
	StringWriter output;
	/// <summary>
	/// Length of output already handed back by Play; only text past this offset goes to the caller.
	/// </summary>
	int seen;

	/// <summary>
	/// With no commands, Play only boots on first use and returns pending log text, which tests use
	/// to flush output before asserting exact lines.
	/// </summary>
	string Play(params string[] commands)
	{
		if (output == null)
		{
			Console.SetOut(output = new StringWriter());
			Scenes.Boot();
		}
		foreach (string command in commands) Program.Do(command);
		string log = output.ToString().Substring(seen);
		seen += log.Length;
		return log;
	}

	/// <summary>
	/// First object with this name, or null when none has it, since Array.Find returns default on
	/// no match.
	/// </summary>
	static GameObject Find(string name)
	{
		return Array.Find(Engine.Objects, go => go.name == name);
	}

	static bool Active(string name)
	{
		return Find(name) != null && Find(name).activeInHierarchy;
	}

	/// <summary>
	/// A tool counts as touchable when its object is active and it either has no BoxCollider or
	/// that collider is enabled.
	/// </summary>
	static bool Touchable(string name)
	{
		return Active(name) && (Find(name).GetComponent<BoxCollider>() == null || Find(name).GetComponent<BoxCollider>().enabled);
	}

	/// <summary>
	/// FindObjectOfType returns the component from the first active object carrying one, so a
	/// non-null result means that screen is showing.
	/// </summary>
	static T Screen<T>() where T : Component
	{
		return UnityEngine.Object.FindObjectOfType<T>();
	}

	/// <summary>
	/// The selection scene loads about 1.7 seconds after the play click, so waiting 2 seconds is
	/// enough before picking a patient by index.
	/// </summary>
	string Select(int character)
	{
		return Play("click MainMenuPanel.OnPlayButtonClicked", "wait 2", "click SelectionPanel.OnCharacterSelected " + character);
	}

	[Fact]
	public void NavigationLoadsTheStatesSceneAndPopsBack()
	{
		Play();
		GameNavigationController navigation = GameNavigationController.Instance;
		// Four pushes build a back stack; each pop must bring back the screen pushed before it,
		// and PopMenuToState drops the stack back to the selection screen.
		foreach (State state in new[] { State.SelectionScene, State.PlayScreen, State.FinalPanel, State.RateUs }) navigation.PushPanel(state);
		Assert.NotNull(Screen<RateScript>());
		navigation.PopMenu();
		Assert.NotNull(Screen<FinalPanel>());
		navigation.PopMenuToState(State.SelectionScene);
		Assert.NotNull(Screen<SelectionPanel>());
		navigation.PopMenu();
		Assert.NotNull(Screen<MainMenuPanel>());
	}

	[Fact]
	public void StartShowsTheMenuWithMusicAndBlinkingEyes()
	{
		// At 2.1 seconds the eyes are shown, by 2.3 they are hidden again, and by 5.3 they are
		// shown once more.
		string log = Play("wait 2.1");
		Assert.Contains("play menuBGSound", log);
		Assert.Contains("analytics: screen MainMenu Screen", log);
		Assert.Contains("ads: banner hidden", log);
		Assert.True(Active("eyeBlinks"));
		Play("wait 0.2");
		Assert.False(Active("eyeBlinks"));
		Play("wait 3");
		Assert.True(Active("eyeBlinks"));
	}

	[Fact]
	public void SoundButtonMutesEverythingAndIsRememberedByTheNextMenu()
	{
		// Muting sets AudioListener.volume to 0, and PlayOneShot here logs nothing at zero volume,
		// so the button's own click sound must be absent; unmuting below restores it.
		Assert.DoesNotContain("sound ", Play("click MainMenuPanel.OnSoundButtonClickecd"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(Active("soundOff") && !Active("soundOn"));
		// Opening and closing another panel rebuilds the main menu, whose sound icons must still
		// show the muted state.
		Play("click MainMenuPanel.OnPrivacyPolicyButtonClicked", "click PrivacyPolicyPanel.OnOkButtonClicked");
		Assert.True(Active("soundOff") && !Active("soundOn"));
		Assert.Contains("sound buttonClickSound", Play("click MainMenuPanel.OnSoundButtonClickecd"));
		Assert.Equal(1f, AudioListener.volume);
		Assert.True(Active("soundOn") && !Active("soundOff"));
	}

	[Fact]
	public void PlayLoadsTheSelectionAfterOnePointSevenSeconds()
	{
		// At 1.6 seconds the play button is already gone yet the selection screen is not loaded;
		// 0.1 second later it is.
		Play("click MainMenuPanel.OnPlayButtonClicked", "wait 1.6");
		Assert.Contains("nothing to touch at PlayButton", Play("press PlayButton"));
		Assert.Null(Screen<SelectionPanel>());
		Play("wait 0.1");
		Assert.NotNull(Screen<SelectionPanel>());
	}

	[Theory]
	[InlineData(0, "skeleton0")]
	[InlineData(2, null)]
	[InlineData(3, "skeleton3")]
	public void SelectedPatientShowsWithSkeletonBannerAndNurse(int character, string skeleton)
	{
		// Select ends 2 seconds after the play click; 2.9 more seconds bring no nurse sound yet,
		// and 0.2 more bring it.
		string log = Select(character) + Play("wait 2.9");
		Assert.Equal(character, GameManager.Instance.characterSelectionIndex);
		Assert.True(Active("patientsBodeis" + character) && Active("bodyparts" + character));
		// (character + 1) % 4 names the next of the four patients, wrapping 3 to 0, whose body
		// must stay hidden.
		Assert.False(Active("patientsBodeis" + (character + 1) % 4));
		// Patient 2 has no skeleton sprite, so the null-conditional name is null and matches the
		// null expected value.
		Assert.Equal(skeleton, Find("skeletonTexture").GetComponent<SpriteRenderer>().sprite?.name);
		Assert.Contains("ads: banner shown", log);
		Assert.DoesNotContain("nurseSound1", log);
		Assert.Contains("sound nurseSound1", Play("wait 0.2"));
	}

	[Fact]
	public void PrivacyPolicyOpensAndOkGoesBack()
	{
		Play("click MainMenuPanel.OnPrivacyPolicyButtonClicked");
		Assert.NotNull(Screen<PrivacyPolicyPanel>());
		Play("click PrivacyPolicyPanel.OnOkButtonClicked");
		Assert.NotNull(Screen<MainMenuPanel>());
	}

	[Fact]
	public void FourStarsFillAndRateOpensTheStore()
	{
		Play("click MainMenuPanel.OnFeedBackClicked", "click RateScript.btnStarClicked 4");
		// Each digit names a star object; after clicking star 4, the first four show fullStar and
		// the fifth emptyStar.
		Assert.Equal(new[] { "fullStar", "fullStar", "fullStar", "fullStar", "emptyStar" },
			"12345".Select(star => Find(star.ToString()).GetComponent<UITexture>().mainTexture.name));
		Assert.Contains("open market://details?id=APP_PACKAGE_ID", Play("click RateScript.btnRate"));
		Assert.NotNull(Screen<MainMenuPanel>());
	}

	[Theory]
	[InlineData("click RateScript.btnStarClicked 2")]
	[InlineData("")]
	public void LowOrNoRatingOpensAnEscapedFeedbackMail(string stars)
	{
		// The second case clicks no star; both a rating of two and no rating must open the same
		// mail, with spaces escaped as %20 and the line break as %0A.
		string log = Play("click MainMenuPanel.OnFeedBackClicked", stars, "click RateScript.btnRate");
		Assert.Contains("open mailto:feedback@studio.example?subject=Deficiencies%20in%20Naughty%20Nurse&body=Hello!%20Following%20", log);
		Assert.Contains("Naughty%20Nurse%0A", log);
		Assert.Contains("Feedback/Rate/Email", log);
	}

	[Fact]
	public void NotNowGoesBackAndLogs()
	{
		string log = Play("click MainMenuPanel.OnFeedBackClicked", "click RateScript.btnNotNow");
		Assert.Contains("analytics: event Feedback/Not Now/No Feedback/0", log);
		Assert.NotNull(Screen<MainMenuPanel>());
	}

	[Fact]
	public void MoreGamesShowsTheMoreAppsPage()
	{
		// The same more-games call must work from the main menu and from the final panel pushed on
		// top of it.
		Assert.Contains("Chartboost: more apps", Play("click MainMenuPanel.OnMoreGamesButtonClicked"));
		GameNavigationController.Instance.PushPanel(State.FinalPanel);
		Assert.Contains("Chartboost: more apps", Play("click FinalPanel.OnMoreGamesButtonClicked"));
	}

	[Fact]
	public void FinalScreenShowsThePatientAndItsButtonsWork()
	{
		// Cleared first so the later assertion shows that the game-over path set it.
		AdvertisementManager.Instance.firstSessionPlayed = false;
		Select(2);
		GameNavigationController.Instance.PushPanel(State.FinalPanel);
		// Waiting zero seconds runs one frame, so the pushed final panel's setup happens before
		// the checks.
		string log = Play("wait 0");
		Assert.True(Active("characters2") && Active("bodyPanels2") && !Active("characters1"));
		Assert.Contains("ads: banner hidden", log);
		Assert.Contains("ads: GAMEOVER ad", log);
		Assert.True(AdvertisementManager.Instance.firstSessionPlayed);
		Assert.Contains("share sheet", Play("click FinalPanel.OnclickShare"));
		Assert.True(Active("ShareOn") && !Active("ShareOff"));
		// The share-on image lasts under a second before flipping back.
		Play("wait 1");
		Assert.True(Active("ShareOff") && !Active("ShareOn"));
		Play("click FinalPanel.OnRateUsButtonClicked");
		Assert.NotNull(Screen<RateScript>());
		Play("click RateScript.btnNotNow", "click FinalPanel.OnNextCharacterButtonClicked");
		Assert.NotNull(Screen<SelectionPanel>());
		Play("click SelectionPanel.OnCharacterSelected 1");
		GameNavigationController.Instance.PushPanel(State.FinalPanel);
		Play("click FinalPanel.OnHomeButtonClicked");
		Assert.NotNull(Screen<MainMenuPanel>());
	}

	/// <summary>
	/// Steps every patient shares, in order; each inner array is one step, and its trailing wait
	/// gives that step time to unlock the next tool.
	/// </summary>
	static readonly string[][] Steps =
	{
		new[] { "drag Thermometer OpenMouth", "wait 7.3" },
		new[] { "drag Stethoscope OnHeart", "wait 7.3" },
		new[] { "drag Bandage1 Bruise1", "drag Bandage2 Bruise2", "wait 1" },
		new[] { "drag EyeDroper EyeRedness1", "wait 5", "drag EyeDroper EyeRedness2", "wait 7.5" },
	};

	/// <summary>
	/// The rest of the path for patients 1 and 2.
	/// </summary>
	static readonly string[][] NoseSteps =
	{
		new[] { "drag IcePack ForeheadRedness", "wait 7" },
		new[] { "drag TissuePaper Nosei 3", "wait 2.5" },
		new[] { "click PlayScreenPanel.OnStreamerButtonClicked", "wait 4" },
		new[] { "drag TissueSecond FaceWater 4.1", "wait 1" },
		new[] { "drag NoseBalmDrop NoseBalm 2.02" },
		new[] { "drag Syrup SyrupInMouth", "wait 3.7" },
	};

	/// <summary>
	/// The rest of the path for patients 0 and 3.
	/// </summary>
	static readonly string[][] BoneSteps =
	{
		new[] { "drag PaperContainer Pimple1", "drag PaperContainer Pimple2", "drag PaperContainer Pimple3", "drag PaperContainer Pimple4", "drag PaperContainer Pimple5", "wait 1" },
		new[] { "drag XrayMachine Xray", "wait 1" },
		new[] { "drag BoneFillerTube boneFiller" },
		new[] { "drag BoneFillerDrop boneFiller 3.4", "wait 2.5" },
	};

	/// <summary>Selects the patient and plays the first steps of its treatment path; returns the whole path.</summary>
	string[][] Treat(int character, int steps)
	{
		Select(character);
		// Four shared steps plus six nose steps give patients 1 and 2 ten steps; plus four bone
		// steps they give patients 0 and 3 eight.
		string[][] path = Steps.Concat(character == 1 || character == 2 ? NoseSteps : BoneSteps).ToArray();
		// Concat and ToArray make a new outer array, so replacing path[2] adds patient 3's third
		// bandage without changing Steps[2] for later tests.
		if (character == 3) path[2] = path[2].Prepend("drag Bandage3 Bruise3").ToArray();
		foreach (string[] step in path.Take(steps)) Play(step);
		return path;
	}

	/// <summary>Plays the treatment up to a step; that step must unlock or show what comes next.</summary>
	[Theory]
	[InlineData(1, 1, "Stethoscope", "sound tempUpSound")]
	[InlineData(1, 2, "Bandage1", "play heartBeatSound")]
	[InlineData(1, 3, "EyeDroper", "particles EmitShineParticles")]
	[InlineData(1, 4, "IcePack", "particles drops")]
	[InlineData(0, 4, "PaperContainer", "particles drops")]
	[InlineData(2, 5, "TissuePaper", "particles EmitShineParticles")]
	[InlineData(1, 6, "RedButton", "sound sniffingSound")]
	[InlineData(1, 7, "TissueSecond", "stop steamerSound")]
	[InlineData(1, 8, "NoseBalmDrop", "particles EmitShineParticles")]
	[InlineData(1, 9, "Syrup", "particles EmitShineParticles")]
	[InlineData(1, 10, "FinalPanel", "sound syrupLickSound")]
	[InlineData(0, 5, "XrayMachine", "sound popSound")]
	[InlineData(3, 6, "BoneFillerTube", "stop xraySound")]
	[InlineData(0, 7, "BoneFillerDrop", null)]
	[InlineData(0, 8, "FinalPanel", "scene FinalPanel")]
	public void TreatmentStepUnlocksTheNext(int character, int step, string next, string heard)
	{
		// Plays every step before the one under test: step 3 of patient 1, for example, plays the
		// thermometer and stethoscope steps, checks that EyeDroper is locked, then plays the
		// bandage step.
		string[][] path = Treat(character, step - 1);
		Assert.False(Touchable(next));
		string log = Play(path[step - 1]);
		Assert.True(Touchable(next));
		// A null expected line becomes the empty string, which Contains always finds, so that case
		// checks only the unlock.
		Assert.Contains(heard ?? "", log);
	}

	[Fact]
	public void PatientThreeNeedsAThirdBandage()
	{
		Select(3);
		Play(Steps[0]);
		Play(Steps[1]);
		Play(Steps[2]);
		// Patient 3 needs three bandages and the shared step puts on two, so the eye dropper stays
		// locked until the third; the bandage counter then reads 0.
		Assert.False(Touchable("EyeDroper"));
		Play("drag Bandage3 Bruise3", "wait 1");
		Assert.True(Touchable("EyeDroper"));
		Assert.Equal(0, GameManager.Instance.bandageCounter);
	}

	[Fact]
	public void LockedToolCantBeTouchedAndAMissedToolGoesBack()
	{
		Select(1);
		// The stethoscope is still locked before the thermometer step, so the host finds nothing
		// to drag.
		Assert.Contains("nothing to touch at Stethoscope", Play("drag Stethoscope OnHeart"));
		// The heart is the wrong target for the thermometer, which goes back to (-300, -260, 0)
		// within 0.6 seconds, with no temperature bar or expression and no reading sound even 6
		// seconds on.
		string log = Play("drag Thermometer OnHeart", "wait 0.6");
		Assert.Equal(new Vector3(-300f, -260f, 0f), Find("Thermometer").transform.position);
		Assert.False(Active("tempratureBarPanel") || Active("expressionsAble1"));
		Assert.DoesNotContain("tempUpSound", log + Play("wait 6"));
	}

	[Fact]
	public void TissueSniffsOnceAtSeventyAndOnceAtThirtyPercent()
	{
		// Five steps end after the ice pack, leaving the tissue; drags of 0.84 and 2.1 must each
		// log exactly one sniff line, and the second must also log the shine that ends the step.
		Treat(1, 5);
		string log = Play("drag TissuePaper Nosei 0.84");
		Assert.Single(log.Split('\n'), line => line == "sound sniffingSound");
		log = Play("drag TissuePaper Nosei 2.1");
		Assert.Single(log.Split('\n'), line => line == "sound sniffingSound");
		Assert.Contains("particles EmitShineParticles", log);
	}

	[Fact]
	public void NoseBalmHeldOnPastFullFinishesOnce()
	{
		// Eight steps end after the second tissue, leaving the nose balm; holding it for 3 instead
		// of the path's 2.02 must still log the finishing shine only once.
		Treat(1, 8);
		string log = Play("drag NoseBalmDrop NoseBalm 3");
		Assert.Single(log.Split('\n'), line => line == "particles EmitShineParticles");
	}

	[Fact]
	public void ScannerLoopsWhileHeld()
	{
		// Five bone-path steps end after the pimples, leaving the scanner; pressing and releasing
		// it starts and stops its loop without finishing the scan.
		Treat(0, 5);
		Assert.Contains("play xraySound", Play("press XrayMachine"));
		Assert.Contains("stop xraySound", Play("release XrayMachine"));
		Assert.True(Active("XrayPanel"));
		Play("drag XrayMachine Xray", "wait 1");
		Assert.True(Active("XrayZoomPanel") && !Active("XrayPanel"));
	}

	[Fact]
	public void ViewportFollowsTheScannerWindowAndTurnsOff()
	{
		Treat(0, 4);
		Camera camera = Find("XrayCamera").GetComponent<Camera>();
		Assert.False(camera.enabled);
		Play(BoneSteps[0]);
		Assert.True(camera.enabled);
		// Once the pimples are done, the scanner camera turns on with a viewport at x 0.708, y
		// 0.125, sized 0.083 by 0.125 of the screen.
		Assert.Equal("(0.708, 0.125, 0.083, 0.125)", camera.rect.ToString());
		Assert.Equal(0.125f, camera.orthographicSize);
		Play("press XrayMachine");
		// OnDrag goes straight to the scanner's MonoBehaviours, skipping the host's drag. On the
		// 960 by 640 screen a move of (-96, 64) is -0.1 and +0.1 of its size, so the frame that
		// follows moves the viewport to x 0.608, y 0.225.
		Find("XrayMachine").SendMessage("OnDrag", new Vector3(-96f, 64f, 0f));
		Play("wait 0");
		Assert.Equal("(0.608, 0.225, 0.083, 0.125)", camera.rect.ToString());
		Play("drag XrayMachine Xray", "wait 1.1");
		Assert.False(camera.enabled);
	}

	[Fact]
	public void PauseStopsTimersTweensAndTriggers()
	{
		Select(1);
		// While paused, a five-second wait brings no nurse sound, and the thermometer dropped on
		// the mouth stays there with its controller enabled; after unpausing, the controller turns
		// off and the nurse sound follows within 3 seconds.
		Assert.DoesNotContain("nurseSound1", Play("click GameManager.PauseGame", "drag Thermometer OpenMouth 1", "wait 5"));
		Assert.True(Find("Thermometer").GetComponent<ToolController>().enabled);
		Assert.Equal(Find("OpenMouth").transform.position, Find("Thermometer").transform.position);
		Assert.True(GameManager.Instance.isPaused);
		Play("click GameManager.UnPauseGame");
		Assert.False(Find("Thermometer").GetComponent<ToolController>().enabled);
		Assert.Contains("sound nurseSound1", Play("wait 3"));
	}

	[Fact]
	public void SoundManagerPlaysOneLoopAtATimeAndMutes()
	{
		// Boots and flushes the log, so each later Play() returns just the lines from the
		// SoundManager calls before it.
		Play();
		SoundManager sound = SoundManager.Instance;
		AudioSource music = sound.GetComponent<AudioSource>();
		Assert.Equal("menuBGSound", music.clip.name);
		Assert.True(music.isPlaying);
		sound.PlayHeartBeatSound();
		Assert.Equal("play heartBeatSound\n", Play());
		sound.PlayECGSound();
		// The exact text requires the heartbeat loop to stop before the ECG loop starts on the
		// same in-game source.
		Assert.Equal("stop heartBeatSound\nplay ecgSound\n", Play());
		Assert.Equal("ecgSound", sound.inGameLoopAudioSource.clip.name);
		sound.PlayMuteSound();
		sound.PlayPopSound();
		Assert.DoesNotContain("popSound", Play());
		sound.PlayUnMuteSound();
		sound.PlayPopSound();
		Assert.Contains("sound popSound", Play());
	}

	[Fact]
	public void SoundManagerLoadsTheGameMusicWithoutMultipleSounds()
	{
		Play();
		GameObject go = new GameObject("Second");
		// The second manager's fields are set after AddComponent returns and before the zero wait
		// runs a frame.
		SoundManager second = go.AddComponent<SoundManager>();
		second.gameBGSound = new AudioClip { name = "gameBGSound" };
		second.inGameLoopAudioSource = go.AddComponent<AudioSource>();
		Play("wait 0");
		Assert.Equal("gameBGSound", go.GetComponent<AudioSource>().clip.name);
	}

	[Fact]
	public void GameManagerKeepsItsCountersAndASecondOneDestroysItself()
	{
		Play();
		GameManager manager = GameManager.Instance;
		manager.pimplesCounter = 3;
		// Loading the selection scene keeps the same manager and its counter.
		Play("click MainMenuPanel.OnPlayButtonClicked", "wait 2");
		Assert.Same(manager, GameManager.Instance);
		Assert.Equal(3, GameManager.Instance.pimplesCounter);
		GameObject second = new GameObject("GameManager2") { tag = "GameManager" };
		// The second manager destroys its own object by the time AddComponent returns, and the
		// engine's == counts a destroyed object as null.
		second.AddComponent<GameManager>();
		Assert.True(second == null);
		Assert.Same(manager, GameManager.Instance);
		Assert.Single(GameObject.FindGameObjectsWithTag("GameManager"));
	}
}
