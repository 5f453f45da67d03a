// Stand-in for the sample assets' CrossPlatformInput: hands on to the engine's Input.
using UnityEngine;

public static class CrossPlatformInput {
	public static float GetAxis (string name) => Input.GetAxis (name);
}
