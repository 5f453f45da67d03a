/*
 * Drives a Level frame by frame and checks what its scripts do. xUnit makes a new instance for
 * each test, so each one gets a fresh Level, a console redirected into a log for checking
 * Debug.Log output, and "level" reset to 0. Scene, Input, PlayerPrefs and GUI are static, which is
 * why the assembly attribute disables parallel tests.
 */
using System;
using System.IO;
using UnityEngine;
using static UnityEngine.TouchPhase;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class LevelTests {
	Level level = new Level ();
	StringWriter log = new StringWriter ();

	public LevelTests () { Console.SetOut (log); PlayerPrefs.SetInt ("level", 0); }
	void Place (GameObject o, float x, float z) { o.transform.position = new Vector3 (x, o.transform.position.y, z); }
	string Log { get { return log.ToString (); } }
	// One ad asked for, "Wheely" hidden and the house ad shown.
	void AssertEndedOnce () {
		// Split gives one part more than there are matches, so 2 means exactly one
		// LoadInterstitialAd.
		Assert.Equal (2, Log.Split ("LoadInterstitialAd").Length);
		Assert.False (level.wheely.activeSelf);
		Assert.NotNull (GameObject.Find ("housead(Clone)"));
	}

	[Fact]
	public void NearestCameraAloneIsActiveAndATieKeepsIt () {
		// At z = 31 the car is nearest cam3, which stands at z = 30.
		Place (level.car, 0, 31);
		level.Frame (0);
		Assert.Equal (new [] { false, false, true, false }, Array.ConvertAll (level.cams, c => c.activeSelf));
		// Midway between cam3 at 30 and cam4 at 45.
		Place (level.car, 0, 37.5f);	// as far from cam3 as from cam4
		level.Frame (0);
		Assert.True (level.cams[2].activeSelf);
	}

	[Fact]
	public void CarTurnsByTheWheelThenDrivesAlongItsHeading () {
		level.wheel.jangle = 60;
		level.Frame (1);
		// Expects a turn of 0.2 degrees and a step of 0.5 along the new heading, both in the same
		// frame.
		Assert.Equal (0.2f, level.car.transform.eulerAngles.z, 4);
		Assert.Equal (0.5f * MathF.Sin (0.2f * Mathf.Deg2Rad), level.car.transform.position.x, 4);
	}

	[Fact]
	public void ButtonsMoveTheForkBetweenItsStopsAndOtherHitsLogSup () {
		// The UI camera is at (0, 0, -20), so touch (1180, 150) casts from (1180 - 640, 150 - 400)
		// = (540, -250), which is up_btn; (1180, 300) gives (540, -100), which is down_btn.
		for (int i = 0; i < 50; i++) level.Frame (0, Level.At (1180, 150, Stationary));
		Assert.InRange (level.fork.transform.position.y, 1.25f, 1.28f);
		for (int i = 0; i < 50; i++) level.Frame (0, Level.At (1180, 300, Stationary));
		Assert.InRange (level.fork.transform.position.y, 0.1f, 0.13f);
		Assert.DoesNotContain ("Sup", Log);
		// The ray from (0, 0) meets the car's box at z = -1.2 before the fork's box at z = 1.2.
		level.Frame (0, Level.At (640, 400, Began));	// on the car
		Assert.Contains ("Sup", Log);
	}

	[Fact]
	public void AnythingButTheParkingSpotFailsTheLevelOnce () {
		// At x = 0 and z = 45 the car overlaps finish_pos, which does not fail the level; at z =
		// 55 it meets the wall.
		Place (level.car, 0, 45);
		level.Frame (1);
		Assert.False (level.carScript.failed);
		Place (level.car, 0, 55);
		level.Frame (1);
		level.Frame (1);
		Assert.True (level.carScript.failed && level.saves.level_failed);
		Place (level.car, 0.5f, 45);	// then stops in the spot
		level.Frame (0);
		level.Frame (0);
		// The level was failed first, so parking afterwards unlocks nothing.
		Assert.Equal (0, PlayerPrefs.GetInt ("level"));
		AssertEndedOnce ();
	}

	[Fact]
	public void CarLeavesALevelFailedElsewhereAlone () {
		level.saves.level_failed = true;
		Place (level.car, 0, 55);
		level.Frame (1);
		Assert.DoesNotContain ("Load", Log);
	}

	[Fact]
	public void StoppingInTheSpotParksOnceAndLeavingItClearsIt () {
		Place (level.car, 0.5f, 42);
		level.Frame (1);
		level.Frame (1);
		Assert.True (level.spot.second_parked);
		Assert.False (level.spot.car_parked);
		for (int i = 0; i < 3; i++) level.Frame (0);
		Assert.True (level.spot.car_parked);
		Assert.Equal (1, PlayerPrefs.GetInt ("level"));
		AssertEndedOnce ();
		Place (level.car, 0, 60);
		level.Frame (0);
		Assert.False (level.spot.second_parked);
	}

	[Fact]
	public void SaveProgressUnlocksTheNextLevelAndNeverLowersIt () {
		Application.loadedLevel = 2;
		level.saves.save_progress ();
		Application.loadedLevel = 0;
		level.saves.save_progress ();
		Assert.Equal (3, PlayerPrefs.GetInt ("level"));
	}

	[Fact]
	public void WheelTurnsOnlyForAFingerThatBeganOnItWithinItsLimit () {
		// x = 900 lies outside the wheel's inset of x 20 to 410, so the later move does not turn
		// it.
		level.Frame (0, Level.At (900, 215, Began));
		level.Frame (0, Level.At (315, 165, Moved));
		Assert.Equal (0, level.wheel.jangle);
		// The GUI rect is flipped from the bottom-left inset: 800 - 20 - 390 = 390.
		Assert.Equal (new Rect (20, 390, 390, 390), GUI.drawnRect);
		level.Frame (0, Level.At (315, 215, Began));
		level.Frame (0, Level.At (315, 165, Moved));
		// The wheel's centre is (215, 215); moving from (315, 215) to (315, 165) turns the finger
		// by atan2(50, 100) = 26.57 degrees.
		Assert.Equal (26.57f, level.wheel.jangle, 2);
		level.Frame (0, Level.At (215, 100, Moved));	// 90 degrees, past the limit
		Assert.Equal (26.57f, level.wheel.jangle, 2);
		Assert.Equal (level.wheel.jangle, GUI.drawnAngle);
		level.Frame (0, Level.At (315, 215, Ended));
		Assert.Equal (0, level.wheel.jangle);
		level.Frame (0, Level.At (315, 215, Began));
		// An Ended touch from another finger leaves the turn alone.
		level.Frame (0, Level.At (315, 165, Moved), new Touch { phase = Ended, fingerId = 1 });
		Assert.NotEqual (0, level.wheel.jangle);
		// An Ended touch resets the wheel even when it is off the wheel.
		level.Frame (0, Level.At (900, 215, Ended));	// off the wheel
		Assert.Equal (0, level.wheel.jangle);
		level.wheel.SrotateAngle = 0.8f;
		foreach (float eased in new [] { 0.4f, 0.2f, 0 }) {
			level.Frame (0);
			Assert.Equal (eased, level.wheel.SrotateAngle);
		}
	}

	[Fact]
	public void CrateLogsTheNameOfTheForkReachingIt () {
		// At height 1.3 the fork's box spans y 1.25 to 1.35, which meets the crate's 1.25 to 1.55.
		level.fork.transform.position = new Vector3 (0, 1.3f, 0);
		// With the car at z = 23.5, the fork's box, shifted 1.5 ahead, spans z 24.7 to 25.3, just
		// as the crate does.
		Place (level.car, 0.5f, 23.5f);
		level.Frame (0);
		Assert.Contains ("fork", Log);
	}

	[Fact]
	public void BumpLogsTheCarsTagWhileTouching () {
		// The car's box then spans z 5.8 to 8.2, which overlaps the bump's 7.8 to 8.2.
		Place (level.car, 0, 7);
		level.Frame (0);
		Assert.Contains ("Player", Log);
	}
}
