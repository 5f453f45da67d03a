// The engine's part: lays out one level, wires the scripts' fields and runs frames.
using System.Collections.Generic;
using UnityEngine;

public class Level {
	/// <summary>
	/// Fixed frame length in seconds: it becomes Time.deltaTime and also divides each frame's car
	/// displacement into a velocity.
	/// </summary>
	public const float dt = 0.1f;
	public GameObject car, fork, wheely, crate, bump;
	public GameObject[] cams = new GameObject[4];
	public CarScript carScript;
	public ParkingSpot spot;
	public RotatableGuiItem wheel;
	public Save_score saves;
	/// <summary>
	/// Colliders the car overlapped at the end of the last frame, so that OnTriggerExit goes out
	/// once, and only when such an overlap ends.
	/// </summary>
	HashSet<Collider> touching = new HashSet<Collider> ();
	/// <summary>
	/// Whether the fork overlapped the crate last frame; OnTriggerEnter is sent only on the change
	/// from false to true.
	/// </summary>
	bool forkAtCrate;

	public Level () {
		// GameObject.scene is static, so clearing it lets each new Level, as each test makes one,
		// start from an empty scene.
		GameObject.scene.Clear ();
		Time.deltaTime = dt;
		saves = new GameObject ("Saves").AddComponent<Save_score> ();
		wheely = new GameObject ("Wheely");
		wheel = wheely.AddComponent<RotatableGuiItem> ();
		wheel.texture = new Texture2D ();
		wheel.wheel = wheely.AddComponent<GUITexture> ();
		wheel.wheel.pixelInset = new Rect (20, 20, 390, 390);
		// The UI camera looks along the course from behind; the buttons lie in its view.
		GameObject ui = new GameObject ("UICamera");
		ui.AddComponent<Camera> ();
		ui.transform.position = new Vector3 (0, 0, -20);
		Box ("up_btn", new Vector3 (540, -250, -19), new Vector3 (80, 80, 1));
		Box ("down_btn", new Vector3 (540, -100, -19), new Vector3 (80, 80, 1));

		car = Box ("car", new Vector3 (), new Vector3 (1.2f, 1, 2.4f), "Player");
		// A turn of 270 degrees about x lays the car's own y axis along the world z axis, the line
		// the course is built on.
		car.transform.eulerAngles = new Vector3 (270, 0, 0);
		car.AddComponent<Rigidbody> ();
		carScript = car.AddComponent<CarScript> ();
		spot = car.AddComponent<ParkingSpot> ();
		fork = Box ("fork", new Vector3 (0, 0.2f, 0), new Vector3 (1, 0.1f, 0.6f));
		// The fork's box is shifted 1.5 forward in z, so it reaches ahead of the car, as it must
		// to meet the crate.
		fork.GetComponent<Collider> ().center = new Vector3 (0, 0, 1.5f);
		fork.transform.eulerAngles = car.transform.eulerAngles;
		carScript.Steer = wheel;
		carScript.fork = fork.transform;
		// Car script and parking spot share one Save_score, so a failure set through one is seen
		// by the other.
		carScript.saves = spot.saves = saves;

		Cam_Control control = new GameObject ("cameras").AddComponent<Cam_Control> ();
		for (int i = 0; i < 4; i++) {
			cams[i] = new GameObject ("cam" + (i + 1));
			cams[i].AddComponent<Camera> ();
			// Cameras stand at z = 0, 15, 30 and 45 along the course.
			cams[i].transform.position = new Vector3 (3, 3, 15 * i);
		}
		control.cam1 = cams[0];
		control.cam2 = cams[1];
		control.cam3 = cams[2];
		control.cam4 = cams[3];
		control.player = car;

		bump = Box ("bump", new Vector3 (0, 0, 8), new Vector3 (4, 0.2f, 0.4f));
		bump.AddComponent<Fake_Colliders> ();
		crate = Box ("crate", new Vector3 (0.5f, 1.4f, 25), new Vector3 (2, 0.3f, 0.6f));
		crate.AddComponent<Crate_Stick> ();
		Box ("finish_pos", new Vector3 (0.5f, 0, 45), new Vector3 (3, 0.2f, 5), "finish_pos");
		Box ("wall", new Vector3 (0, 1.5f, 55), new Vector3 (6, 3, 0.5f));
		// Start goes out only after every field above is wired, so scripts can use their
		// references in it.
		Send ("Start");
	}

	/// <summary>
	/// Builds an object with a box collider of the given size centred on the given position.
	/// </summary>
	GameObject Box (string name, Vector3 position, Vector3 size, string tag = "Untagged") {
		GameObject o = new GameObject (name) { tag = tag };
		o.transform.position = position;
		o.AddComponent<Collider> ().size = size;
		return o;
	}

	public static Touch At (float x, float y, TouchPhase phase) { return new Touch { position = new Vector2 (x, y), phase = phase }; }

	void Send (string method) {
		// Iterates a copy of the scene, since a handler may add objects, as Instantiate does, and
		// changing the list during foreach would throw; inactive objects get nothing.
		foreach (GameObject o in GameObject.scene.ToArray ()) if (o.activeSelf) o.SendMessage (method);
	}

	/// <summary>
	/// Runs one frame: sets the input, sends Update then OnGUI to every active object, then stands
	/// in for physics by deriving velocity, carrying the fork and dispatching overlap messages.
	/// </summary>
	public void Frame (float vertical, params Touch[] touches) {
		Input.axes["Vertical"] = vertical;
		Input.touches = touches;
		Vector3 last = car.transform.position;
		Send ("Update");
		Send ("OnGUI");

		Vector3 p = car.transform.position;
		// Velocity is the frame's displacement over dt: a move of 0.5 in z gives 5 per second.
		spot.rigidbody.velocity = (p - last) / dt;
		// The fork follows the car in x and z but keeps its own height, which only the scripts
		// change.
		fork.transform.position = new Vector3 (p.x, fork.transform.position.y, p.z);
		Collider carBox = car.GetComponent<Collider> (), forkBox = fork.GetComponent<Collider> ();
		foreach (GameObject o in GameObject.scene.ToArray ()) {
			Collider c = o.GetComponent<Collider> ();
			if (c == null || o == car || o == fork || !o.activeSelf) continue;
			if (!carBox.Overlaps (c)) {
				if (touching.Remove (c)) car.SendMessage ("OnTriggerExit", c);
			} else if (o == bump) {
				bump.SendMessage ("OnCollisionStay", new Collision { transform = car.transform });
			} else {
				// Any other overlap sends OnTriggerStay each frame; the car is never sent
				// OnTriggerEnter.
				touching.Add (c);
				car.SendMessage ("OnTriggerStay", c);
			}
		}
		bool reached = forkBox.Overlaps (crate.GetComponent<Collider> ());
		if (reached && !forkAtCrate) crate.SendMessage ("OnTriggerEnter", forkBox);
		forkAtCrate = reached;
	}
}
