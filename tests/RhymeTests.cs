using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class RhymeTests {
	/// <summary>
	/// The CurrentTime in seconds at which each script shows its end panel. The Facts below pass
	/// the same numbers to Ends, so a script's new length must change both.
	/// </summary>
	public static TheoryData<string, float> Endings = new TheoryData<string, float> {
		{ "BabaControllr", 69 }, { "ClapController", 75 }, { "HickoryController", 83 }, { "ItsyBtsyController", 49 },
		{ "JacknJillController", 63.5f }, { "McdonaldsController", 103 }, { "OneTwoController", 53 },
		{ "RainController", 57 }, { "TwinkleController", 39 }, { "WheelBusController", 66 },
	};

	// Start shows the play panel alone and sets the time scale back to 1 from the 0 that an ended
	// or paused scene leaves.
	static T Start<T> (params string[] settings) where T : MonoBehaviour {
		T script = Begin<T> (settings);
		// The scale is set to 0 before the first frame so that the check below proves the script's
		// Start restores 1, since NewScene alone would already leave it at 1.
		Time.timeScale = 0;
		Engine.Frame (Host.FrameSeconds);
		PanelsShow (true, false, false);
		Assert.Equal (1, Time.timeScale);
		return script;
	}

	// At the end time the end panel shows and the time scale is 0, and so it stays.
	static void Ends (MonoBehaviour script, float end, params string[] hidden) {
		// To stops at the first frame whose CurrentTime exceeds its bound, so for end 69 this
		// looks at the first frame past 68.9. It gives up after 4000 frames, so a clock that stops
		// early fails a check instead of hanging.
		To (script, end - 0.1f);
		Assert.False (Get ("GameOvrPanel").activeSelf);
		To (script, end);
		float ended = CurrentTime (script);
		Frames (1);
		Assert.True (Get ("GameOvrPanel").activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (ended, CurrentTime (script));
		Assert.DoesNotContain (hidden, panel => Get (panel).activeSelf);
	}

	[Fact]
	public void BabaControllrPlaysTheRhyme () {
		BabaControllr baba = Start<BabaControllr> ();
		To (baba, 10.4f);
		Assert.InRange (Get ("BrownSheep").transform.position.x, 4.9f, 5.1f);
		To (baba, 23);
		foreach (string sack in new[] { "Sack1", "Sack2", "Sack3" })
			Assert.InRange (Get (sack).transform.position.y, -13.4f, -12.2f);
		// Equal with precision 2 rounds both sizes to two decimals before comparing, so the zoom
		// in to 3 must be done by 23 s and the zoom out to 7 by 36.1 s.
		Assert.Equal (3, Camera.main.orthographicSize, 2);
		To (baba, 26.1f);
		Assert.Equal ("Master", State ("Master"));
		To (baba, 36.1f);
		Assert.Equal (7, Camera.main.orthographicSize, 2);
		Ends (baba, 69);
		Assert.False (AudioPlaying ());
	}

	[Fact]
	public void ClapControllerPlaysTheRhyme () {
		ClapController clap = Start<ClapController> ("Bear=off", "Bee=off", "Bug=off");
		To (clap, 13);
		Assert.Equal ("BoyClap", State ("Boy"));
		Assert.Equal ("GirlClap", State ("Girl"));
		To (clap, 16);
		Assert.True (Get ("Bear").activeSelf);
		To (clap, 18.5f);
		Assert.False (Get ("Bear").activeSelf);
		To (clap, 26.5f);
		Assert.True (Get ("Bee").activeSelf);
		To (clap, 35.5f);
		Assert.InRange (Get ("Bug").transform.position.x, 8.9f, 9.1f);
		Assert.Equal ("BugStomp", State ("Bug"));
		Ends (clap, 75);
	}

	[Fact]
	public void HickoryControllerPlaysTheRhyme () {
		HickoryController hickory = Start<HickoryController> ("ShockMouse=off", "FallingMouse=off", "MiceRunning=off");
		To (hickory, 10.6f);
		Assert.True (Get ("ShockMouse").activeSelf);
		// The pendulum is read 4 s apart. Both angles stay within ±10°, and rounded to whole
		// degrees they differ, so it swings rather than standing still.
		float swing = Angle ("Pandulm");
		To (hickory, 14.6f);
		Assert.True (Get ("FallingMouse").activeSelf);
		Assert.InRange (swing, -10, 10);
		Assert.InRange (Angle ("Pandulm"), -10, 10);
		Assert.NotEqual (swing, Angle ("Pandulm"), 0);
		To (hickory, 17.1f);
		Assert.Equal ("CatMewing", State ("Cat"));
		To (hickory, 69.6f);
		Assert.Equal ("CageAnim", State ("Cage"));
		To (hickory, 72.1f);
		Assert.True (Get ("MiceRunning").activeSelf);
		To (hickory, 75.1f);
		Assert.Equal (13, Camera.main.orthographicSize);
		Ends (hickory, 83);
	}

	[Fact]
	public void ItsyBtsyControllerPlaysTheRhyme () {
		ItsyBtsyController itsy = Start<ItsyBtsyController> ();
		To (itsy, 3);
		Assert.InRange (Camera.main.transform.position.y, -14.1f, -13.3f);
		To (itsy, 9.05f);
		Assert.Equal ("SpiderFalling", State ("Spider"));
		To (itsy, 15);
		float sunshine = Get ("SunShine").GetComponent<SpriteRenderer> ().color.a;
		To (itsy, 16.5f);
		// Over these 1.5 s the SunShine alpha must rise by 1.3 to 1.6, roughly 0.9 to 1.1 per
		// second.
		Assert.InRange (Get ("SunShine").GetComponent<SpriteRenderer> ().color.a - sunshine, 1.3f, 1.6f);
		To (itsy, 19.6f);
		Assert.Equal ("SpiderWalkingUp", State ("Spider"));
		To (itsy, 34.6f);
		// Color defines no equality of its own, so Assert.Equal falls back to the struct's
		// field-by-field Equals: the rain must be white with alpha 1.
		Assert.Equal (new Color (1, 1, 1, 1), Get ("Rain").GetComponent<SpriteRenderer> ().color);
		Ends (itsy, 49);
	}

	[Fact]
	public void JacknJillControllerPlaysTheRhyme () {
		// Jack6 starts hidden so that its swap in for Jack at 17.1 s can be seen.
		JacknJillController jill = Start<JacknJillController> ("Jack6=off");
		To (jill, 8);
		Assert.Equal ("JackWalking", State ("Jack"));
		Assert.Equal ("JillWalking", State ("Jill"));
		Assert.True (Get ("Jack").transform.position.x < 0);
		Assert.True (Get ("Jill").transform.position.x < 0);
		float wheel = Angle ("Wheel");
		Frames (0.5f);
		// Fifteen frames must turn the wheel by 50°, that is 100° per second, compared at one
		// decimal.
		Assert.Equal (50, Angle ("Wheel") - wheel, 1);
		To (jill, 16.6f);
		Assert.Equal (1, Get ("Stone").GetComponent<Rigidbody2D> ().gravityScale);
		To (jill, 17.1f);
		Assert.Equal (0, Get ("Jill").GetComponent<Animator> ().speed);
		Assert.False (Get ("Jack").activeSelf);
		Assert.True (Get ("Jack6").activeSelf);
		To (jill, 29.6f);
		Assert.Equal (0.5f, Get ("Jill").GetComponent<Animator> ().speed);
		To (jill, 36.6f);
		Assert.True (Get ("Jack6").GetComponent<CircleCollider2D> ().isTrigger);
		Ends (jill, 63.5f, "PlayPanel", "PausePanel");
	}

	[Fact]
	public void McdonaldsControllerPlaysTheRhyme () {
		string[] cows = { "Cow1", "Cow2", "Cow3" };
		McdonaldsController farm = Start<McdonaldsController> ("GrainParticles=off");
		To (farm, 10);
		float mill = Angle ("WindMill");
		Frames (0.5f);
		// Fifteen frames must turn the windmill by 25°, or 50° per second.
		Assert.Equal (25, Angle ("WindMill") - mill, 1);
		To (farm, 15.1f);
		Assert.InRange (Get ("Farmer").transform.position.x, -5.1f, -4.9f);
		Assert.Equal ("FarmerIdle", State ("Farmer"));
		To (farm, 18.1f);
		Assert.False (Get ("Farmer").activeSelf);
		To (farm, 22.1f);
		Assert.All (cows, cow => Assert.Equal ("CowHeadWave", State (cow)));
		To (farm, 40);
		Assert.InRange (Get ("MovingTrackter").transform.position.x, -5.1f, -4.9f);
		To (farm, 53.1f);
		Assert.True (Get ("GrainParticles").activeSelf);
		To (farm, 81.6f);
		Assert.False (Get ("GrainParticles").activeSelf);
		To (farm, 95.5f);
		Assert.All (new[] { "Sheep", "Sheep1", "Sheep2" }, sheep => Assert.Equal ("SheepBann", State (sheep)));
		Ends (farm, 103);
	}

	[Fact]
	public void OneTwoControllerPlaysTheRhyme () {
		string[] counted = { "OneObj", "TwoObj", "ThreeObj", "FourObj", "fiveObj", "SixObj", "sevenObj", "Eitobj", "NineObj", "TenObj" };
		// shown[i] is the time by which counted[i] must be showing; the two arrays pair by index
		// and must keep the same length.
		float[] shown = { 11.5f, 13.5f, 14.5f, 15.5f, 16.5f, 17.5f, 18.6f, 19.5f, 20.5f, 21.5f };
		OneTwoController count = Start<OneTwoController> (counted.Select (name => name + "=off").Append ("FatHen=off").ToArray ());
		Assert.Equal ("front", Get ("StarParticles").GetComponent<Renderer> ().sortingLayerName);
		Assert.Equal ("DoorIdle", State ("Door"));
		float flower = Angle ("Flower");
		Frames (0.2f);
		// Within 0.2 s the flower's angle must change by more than rounding at two decimals hides,
		// so it moves from the start.
		Assert.NotEqual (flower, Angle ("Flower"), 2);
		for (int i = 0; i < counted.Length; i++) {
			To (count, shown[i]);
			Assert.True (Get (counted[i]).activeSelf, counted[i]);
		}
		To (count, 23);
		Assert.DoesNotContain (counted, name => Get (name).activeSelf);
		Assert.True (Get ("FatHen").activeSelf);
		Assert.Equal ("DoorAnim", State ("Door"));
		for (int i = 0; i < counted.Length; i++) {
			To (count, 35.5f + i);
			Assert.True (Get (counted[i]).activeSelf, counted[i]);
		}
		Ends (count, 53);
	}

	[Fact]
	public void RainControllerPlaysTheRhyme () {
		string[] rain = { "RainObject", "RainObject2", "RainObject3", "RainObject4" };
		RainController storm = Start<RainController> (rain.Select (name => name + "=off").Append ("Ball=off").ToArray ());
		foreach (float flash in new[] { 7.0f, 8.2f }) {
			// The mask is 0 (nothing drawn) just after each flash time, and back to −1 (every
			// layer) a tenth of a second later.
			To (storm, flash + 0.05f);
			Assert.Equal (0, Camera.main.cullingMask);
			To (storm, flash + 0.15f);
			Assert.Equal (-1, Camera.main.cullingMask);
		}
		To (storm, 11.1f);
		Assert.All (rain, name => Assert.True (Get (name).activeSelf));
		To (storm, 17.1f);
		Assert.Equal ("BugsRunning", State ("Bugs"));
		To (storm, 19.1f);
		Assert.Equal ("BugsTurning", State ("Bugs"));
		Assert.True (Get ("Ball").activeSelf);
		To (storm, 22.1f);
		Assert.Equal ("BugsSitting", State ("Bugs"));
		Ends (storm, 57, "PlayPanel");
	}

	[Fact]
	public void TwinkleControllerPlaysTheRhyme () {
		TwinkleController twinkle = Start<TwinkleController> ();
		To (twinkle, 7.1f);
		Assert.Equal ("AlienTurning", State ("Alien"));
		To (twinkle, 13);
		Assert.InRange (Get ("BigStar").transform.localScale.x, 4.1f, 4.5f);
		To (twinkle, 14.5f);
		Assert.InRange (Get ("BigStar").transform.localScale.x, 2, 2.5f);
		To (twinkle, 15.1f);
		Assert.Equal ("AlienWonder", State ("Alien"));
		To (twinkle, 18.1f);
		Assert.Equal ("UpAbove", State ("Alien"));
		Ends (twinkle, 39, "PlayPanel", "PausePanel");
	}

	[Fact]
	public void WheelBusControllerPlaysTheRhyme () {
		WheelBusController bus = Start<WheelBusController> ("BusChildren=off");
		Assert.Equal (4, Camera.main.orthographicSize);
		Assert.Equal ("HornIdle", State ("Horn"));
		Assert.Equal ("partclsystm", Get ("ChoclateParticles").GetComponent<Renderer> ().sortingLayerName);
		To (bus, 9);
		float busX = Get ("Bus").transform.position.x;
		To (bus, 10.1f);
		Assert.InRange (Camera.main.orthographicSize, 6.8f, 7);
		To (bus, 13.2f);
		Assert.Equal ("BoyRunning", State ("Boy"));
		Assert.Equal ("GirlRunning", State ("Girl"));
		To (bus, 14);
		// busX minus the later x is positive when the bus moves left, and it must have moved 9.8
		// to 10.1 units between 9 s and 14 s.
		Assert.InRange (busX - Get ("Bus").transform.position.x, 9.8f, 10.1f);
		To (bus, 15.1f);
		Assert.False (Get ("Boy").activeSelf);
		Assert.False (Get ("Girl").activeSelf);
		To (bus, 15.25f);
		Assert.True (Get ("BusChildren").activeSelf);
		for (int i = 0; i < 4; i++) {
			To (bus, 41.05f + i * 0.1f);
			// From 41.05 s the mask alternates every tenth of a second: i = 0 expects 0, i = 1
			// expects −1, i = 2 expects 0 and i = 3 expects −1.
			Assert.Equal (-(i % 2), Camera.main.cullingMask);
		}
		Assert.Equal ("partclsystm", Get ("BusParticles").GetComponent<Renderer> ().sortingLayerName);
		To (bus, 45.1f);
		Assert.False (Get ("Kids").activeSelf);
		To (bus, 59.5f);
		Assert.Equal ("HornAnim", State ("Horn"));
		Ends (bus, 66);
		Assert.False (AudioPlaying ());
	}

	/// <summary>
	/// Rows compare as boxed objects, so an int index such as 4 matches only an int request, never
	/// the string "4".
	/// </summary>
	public static TheoryData<string, object, object, object> Loads = new TheoryData<string, object, object, object> {
		// script, replay, next and home, with the current scene at index 3
		{ "BabaControllr", "BlackSheep", 4, "PoemsSelectionScene" },
		{ "ClapController", "ClapHands", "Mcdonald", 3 },
		{ "HickoryController", "HickoryDickory", 4, 3 },
		{ "ItsyBtsyController", "ItsyBitsy", 4, 3 },
		{ "JacknJillController", "JacknJill", 4, 3 },
		{ "McdonaldsController", "Mcdonald", 4, "PoemsSelectionScene" },
		{ "OneTwoController", "OneTwo", 4, "PoemsSelectionScene" },
		{ "RainController", "RainRain", 4, 3 },
		{ "TwinkleController", "Twinkle", 4, "PoemsSelectionScene" },
		{ "WheelBusController", "WheelsOnBus", 4, 3 },
	};

	[Theory, MemberData (nameof (Loads))]
	public void PanelButtonsWork (string script, object replay, object next, object home) {
		MonoBehaviour rhyme = Begin (script);
		To (rhyme, 5);
		int ads = admobdemo.instance.interstitialsShown;
		PressEscape ();
		Assert.Equal (ads, admobdemo.instance.interstitialsShown);
		Assert.False (AudioPlaying ());
		PanelsShow (false, true, false);
		Assert.Equal (0, Time.timeScale);
		Click (rhyme, "OnResumeClicked");
		Assert.True (AudioPlaying ());
		PanelsShow (true, false, false);
		Assert.Equal (1, Time.timeScale);
		// LoadLevel only records the request, so the buttons can be clicked one after another in
		// the same scene.
		Click (rhyme, "OnReplay");
		Assert.Equal (replay, Application.levelAsked);
		Click (rhyme, "OnNextButton");
		Assert.Equal (next, Application.levelAsked);
		// The ad count is taken after this pause, since every second pause shows one, so the check
		// below counts only the home click's interstitial.
		Click (rhyme, "OnPauseClicked");
		ads = admobdemo.instance.interstitialsShown;
		Click (rhyme, "OnHomeClicked");
		Assert.Equal (ads + 1, admobdemo.instance.interstitialsShown);
		Assert.Equal (home, Application.levelAsked);
		// A home that asks for index 3, the current scene, sets isBackPressed and restores time
		// scale 1. One that asks for PoemsSelectionScene leaves the flag false and the scale at
		// the pause's 0.
		Assert.Equal (home is int, StaticVariables.isBackPressed);
		Assert.Equal (home is int ? 1 : 0, Time.timeScale);
	}

	[Theory, MemberData (nameof (Endings))]
	public void EscapeIsIgnoredOnceTheEndPanelShows (string script, float end) {
		MonoBehaviour rhyme = Begin (script);
		// Three frames of Escape after the end time must not bring up the pause panel, and the end
		// panel must stay.
		To (rhyme, end);
		PressEscape ();
		Assert.True (Get ("GameOvrPanel").activeSelf);
		Assert.False (Get ("PausePanel").activeSelf);
	}

	// The timeline stands still while paused and goes on from the same point; every second pause
	// shows an interstitial.
	[Theory, MemberData (nameof (Endings))]
	public void PausingHoldsTheTimelineAndEverySecondPauseShowsAnAd (string script, float end) {
		MonoBehaviour rhyme = Begin (script);
		int ads = admobdemo.instance.interstitialsShown;
		for (int pause = 1; pause <= 4; pause++) {
			// Pauses come at one, two, three and four fifths of the end: for end 69 that is 13.8,
			// 27.6, 41.4 and 55.2 s.
			To (rhyme, end / 5 * pause);
			Click (rhyme, "OnPauseClicked");
			// pause / 2 is integer division, so after pauses 1 to 4 the count has grown by 0, 1, 1
			// and 2, and the ad comes on pauses 2 and 4.
			Assert.Equal (ads + pause / 2, admobdemo.instance.interstitialsShown);
			float paused = CurrentTime (rhyme);
			Frames (1);
			Assert.Equal (paused, CurrentTime (rhyme));
			Click (rhyme, "OnResumeClicked");
			Frames (1);
			// Thirty frames of play after resuming must add one second to CurrentTime, to two
			// decimals, so the timeline goes on from where it was held.
			Assert.Equal (paused + 1, CurrentTime (rhyme), 2);
		}
	}

	[Fact]
	public void WheelBusControllerWipersStopWhilePaused () {
		WheelBusController bus = Begin<WheelBusController> ();
		To (bus, 5);
		bus.OnPauseClicked ();
		float wiper = Angle ("Wiper");
		Frames (1);
		Assert.Equal (wiper, Angle ("Wiper"));
		bus.OnResumeClicked ();
		Frames (1);
		Assert.NotEqual (wiper, Angle ("Wiper"), 1);
		Assert.InRange (Angle ("Wiper"), -30, 30);
	}

	[Fact]
	public void JacknJillControllerFireworksComeBackOneSecondOfPlayLater () {
		JacknJillController jill = Begin<JacknJillController> ();
		Engine.Frame (Host.FrameSeconds);
		Assert.False (Get ("FireWork2").activeSelf);
		jill.OnPauseClicked ();
		Frames (2);
		Assert.False (Get ("FireWork2").activeSelf);
		jill.OnResumeClicked ();
		// Frames(0.9f) runs 27 frames and Frames(0.2f) 6 more, so FireWork2 must reappear between
		// 27 and 33 frames of play after resuming, and the 2 s spent paused count for nothing.
		Frames (0.9f);
		Assert.False (Get ("FireWork2").activeSelf);
		Frames (0.2f);
		Assert.True (Get ("FireWork2").activeSelf);
	}

	[Fact]
	public void ClapControllerChildrenTurnBackAtTheEndsAndStandStillAtSpeedZero () {
		ClapController clap = Begin<ClapController> ();
		// At 4.2 s and 6.6 s the children sit between −0.1 and 2.6. Three frames later they must
		// have moved by 0.1, to three decimals: right when x < 1 and left otherwise.
		foreach (float turned in new[] { 4.2f, 6.6f }) {
			To (clap, turned);
			float x = Get ("Children").transform.position.x;
			Assert.InRange (x, -0.1f, 2.6f);
			Frames (0.1f);
			Assert.Equal (x < 1 ? 0.1f : -0.1f, Get ("Children").transform.position.x - x, 3);
		}
		To (clap, 11);
		float held = Get ("Children").transform.position.x;
		To (clap, 20);
		Assert.Equal (held, Get ("Children").transform.position.x);
	}

	[Fact]
	public void BabaControllrEasesTheZoomBackOut () {
		BabaControllr baba = Begin<BabaControllr> ();
		// A size strictly between 3 and 7 at 33.2 s means the zoom back out passes through
		// in-between sizes instead of jumping.
		To (baba, 33.2f);
		Assert.InRange (Camera.main.orthographicSize, 3.01f, 6.99f);
	}

	[Fact]
	public void McdonaldsControllerEasesTheSecondZoomIn () {
		McdonaldsController farm = Begin<McdonaldsController> ();
		To (farm, 53.2f);
		Assert.InRange (Camera.main.orthographicSize, 3.01f, 6.99f);
	}

	[Fact]
	public void ClapControllerShowsFacesFrom68 () {
		ClapController clap = Begin<ClapController> ();
		To (clap, 68.5f);
		Assert.Equal ("BFaceShow", State ("Boy"));
	}
}
