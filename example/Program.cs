// Plays the level to a parking, or with "crash" into the wall.
using System;
using System.Collections.Generic;
using UnityEngine;
using static UnityEngine.TouchPhase;

static class Program {
	static void Main (string[] args) {
		bool crash = args.Length > 0 && args[0] == "crash";
		Level level = new Level ();
		int stop = crash ? 120 : 90;
		for (int i = 0; i < stop + 5; i++) {
			List<Touch> touches = new List<Touch> ();
			// A finger begins on the wheel, turns it a little and holds it until the car stops.
			if (i <= stop) touches.Add (i == 0 ? Level.At (315, 215, Began) : Level.At (315, 205, i == 1 ? Moved : i == stop ? Ended : Stationary));
			if (i == 2) touches.Add (Level.At (640, 400, Began));	// on the car
			if (i >= 5 && i < 45) touches.Add (Level.At (1180, 150, Stationary));	// up_btn
			if (i >= 55 && i < 75) touches.Add (Level.At (1180, 300, Stationary));	// down_btn
			level.Frame (i < stop ? 1 : 0, touches.ToArray ());
		}
		Console.WriteLine ("parked {0}, failed {1}, saved level {2}, Wheely hidden {3}, housead made {4}", level.spot.car_parked,
			level.saves.level_failed, PlayerPrefs.GetInt ("level"), !level.wheely.activeSelf, GameObject.Find ("housead(Clone)") != null);
	}
}
