/*
 * Switches between four scene cameras so that only the one nearest the player is active,
 * re-checking the four distances every frame and handing the winner to activeCam.
 */
using UnityEngine;

public class Cam_Control : MonoBehaviour {
	public GameObject cam1;
	public GameObject cam2;
	public GameObject cam3;
	public GameObject cam4;
	public GameObject player;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		float dis1 = Vector3.Distance (cam1.transform.position, player.transform.position);
		float dis2 = Vector3.Distance (cam2.transform.position, player.transform.position);
		float dis3 = Vector3.Distance (cam3.transform.position, player.transform.position);
		float dis4 = Vector3.Distance (cam4.transform.position, player.transform.position);
		// Each test needs strict inequality against the other three, so if two cameras tie for
		// nearest none of these branches runs and the camera already active stays on.
		if (dis1 <dis2 && dis1<dis3 && dis1 < dis4) {
						activeCam (1);
				}
		if (dis2 <dis1 && dis2<dis3 && dis2 < dis4) {
			activeCam (2);
		}
		if (dis3 <dis2 && dis3<dis1 && dis3 < dis4) {
			activeCam (3);
		}
		if (dis4 <dis2 && dis4<dis3 && dis4 < dis1) {
			activeCam (4);
		}
	}
	void activeCam(int cam){
		cam1.SetActive (false);
		cam2.SetActive (false);
		cam3.SetActive (false);
		cam4.SetActive (false);
		if (cam == 1) {
			cam1.SetActive (true);
				}
		if (cam == 2) {
			cam2.SetActive (true);
		}
		if (cam == 3) {
			cam3.SetActive (true);
		}
		if (cam == 4) {
			cam4.SetActive(true);
		}
	}
}
