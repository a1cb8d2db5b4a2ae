/*
 * xUnit tests that start game scripts through the Play helpers, advance simulated time with To,
 * Frames or Engine.Frame, and then check camera position and zoom, button activation, ostrich
 * movement, time scale, requested scenes and collision logging.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Play;

public class ScriptTests {
	[Theory]
	[InlineData ("CameraControls", ScreenOrientation.LandscapeLeft, 57.9f, new[] { 88.4f, 96.4f })]
	[InlineData ("CameraFlow", ScreenOrientation.Landscape, 57, new[] { 96.4f })]
	public void CameraFollowsItsTargetAndZooms (string script, ScreenOrientation orientation, float zoomedIn, float[] laterZooms) {
		// Start from the other orientation than expected, so the assertion below proves the script
		// switched it.
		Screen.orientation = orientation == ScreenOrientation.Landscape ? ScreenOrientation.LandscapeLeft : ScreenOrientation.Landscape;
		MonoBehaviour follower = Begin (script, "targetObject=5,2");
		Transform camera = Camera.main.transform;
		camera.position = new Vector3 (0, 3, -10);
		To (follower, 2);
		Assert.Equal (orientation, Screen.orientation);
		Assert.InRange (Camera.main.orthographicSize, 10.01f, 17.99f);
		To (follower, 5);
		Assert.Equal (18, Camera.main.orthographicSize, 2);
		To (follower, 31);
		// The camera x stays at 0 through step 31 and snaps to the target's 5 at step 32; later
		// moves of the target are picked up only at steps 70 and 104.
		Assert.Equal (0, camera.position.x);
		To (follower, 32);
		Assert.Equal (5, camera.position.x);
		To (follower, 49);
		Get ("targetObject").transform.position = new Vector3 (8, 2, 0);
		To (follower, zoomedIn);
		Assert.Equal (5, camera.position.x);
		Assert.Equal (14, Camera.main.orthographicSize, 2);
		Assert.Equal (3, camera.position.y);
		To (follower, 61);
		Assert.Equal (18, Camera.main.orthographicSize, 2);
		Assert.Equal (0, camera.position.y);
		To (follower, 70);
		Assert.Equal (8, camera.position.x);
		// Each script has its own later zoom points: at each one the size dips below 18, and three
		// steps later it is back at 18.
		foreach (float zoom in laterZooms) {
			To (follower, zoom);
			Assert.InRange (Camera.main.orthographicSize, 14, 17.9f);
			To (follower, zoom + 3);
			Assert.Equal (18, Camera.main.orthographicSize, 2);
		}
		Get ("targetObject").transform.position = new Vector3 (12, 2, 0);
		To (follower, 103);
		Assert.Equal (8, camera.position.x);
		To (follower, 104);
		Assert.Equal (12, camera.position.x);
	}

	[Fact]
	public void InGameUIShowsTheButtonsInTurn () {
		string[] buttons = { "HomeBtn", "PlayBtn", "PauseBtn" };
		float[] delays = { 0.1f, 0.3f, 0.6f };
		Begin ("InGameUI", "HomeBtn=off", "PlayBtn=off", "PauseBtn=off");
		float played = 0;
		// Delays are cumulative, and played records how far time has already run. For example,
		// when i is 1, played is 0.2, so 0.1 more reaches 0.3 with PlayBtn still off, and a
		// further 0.1 turns it on.
		for (int i = 0; i < buttons.Length; i++) {
			Frames (delays[i] - played);
			Assert.False (Get (buttons[i]).activeSelf);
			Frames (0.1f);
			Assert.True (Get (buttons[i]).activeSelf);
			played = delays[i] + 0.1f;
		}
	}

	[Fact]
	public void OstrichControsWalksUntilItPassesTheMark () {
		OstrichContros ostrich = Begin<OstrichContros> ("OstObj=self", "OstObj=-25,0");
		Frames (1);
		// Starting at -25 and ending at -21.7 after one unit of time gives a speed of 3.3.
		Assert.Equal (-21.7f, ostrich.transform.position.x, 2);
		Assert.True (ostrich.enabled);
		Frames (2);
		float stopped = ostrich.transform.position.x;
		Assert.InRange (stopped, -18.7f, -18.5f);
		Assert.False (ostrich.enabled);
		Assert.Equal ("OstrichIdle", ostrich.GetComponent<Animator> ().state);
		Frames (1);
		Assert.Equal (stopped, ostrich.transform.position.x);
	}

	[Fact]
	public void OstrichControsStopsAtOnceWhenAlreadyPastTheMark () {
		OstrichContros ostrich = Begin<OstrichContros> ();
		Frames (1);
		Assert.False (ostrich.enabled);
		// Only a single frame of movement at speed 3.3 happens before the script disables itself.
		Assert.Equal (3.3f * Host.FrameSeconds, ostrich.transform.position.x, 4);
	}

	[Fact]
	public void RainUiControllerRestartsTimeAndLoadsScenes () {
		RainUiController buttons = Begin<RainUiController> ();
		// Zero the time scale first, so one frame is shown to restore it to 1.
		Time.timeScale = 0;
		Engine.Frame (Host.FrameSeconds);
		Assert.Equal (1, Time.timeScale);
		buttons.OnReplay ();
		Assert.Equal (3, Application.levelAsked);
		buttons.OnNext ();
		Assert.Equal (4, Application.levelAsked);
	}

	[Fact]
	public void RowCamFollowKeepsTheCameraBesideTheBoat () {
		Begin ("RowCamFollow", "Boat=4,1");
		// Two different boat positions show the camera tracks the boat rather than sitting at one
		// fixed point.
		foreach (Vector3 boat in new[] { new Vector3 (4, 1, 0), new Vector3 (10, -2, 0) }) {
			Get ("Boat").transform.position = boat;
			Engine.Frame (Host.FrameSeconds);
			Assert.Equal (boat.x - 5.2, Camera.main.transform.position.x, 4);
			Assert.Equal (boat.y, Camera.main.transform.position.y);
			Assert.Equal (-10, Camera.main.transform.position.z);
		}
	}

	[Fact]
	public void CollisionDetectorLogsOnlyABallCollision () {
		MonoBehaviour detector = Begin ("CollisionDetector");
		List<string> logged = new List<string> ();
		// Send log output into the list so the assertions can read it.
		Engine.log = logged.Add;
		Host.Collide (detector, "Ball");
		Host.Collide (detector, "wall");
		Assert.Empty (logged);
		// Only the lowercase "ball" is logged; "Ball" and "wall" produce nothing.
		Host.Collide (detector, "ball");
		Assert.Equal (new[] { "Ball collided...." }, logged);
	}
}
