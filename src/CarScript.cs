/*
 * Drives the vehicle from a touch steering wheel and a vertical input axis, moves a fork with
 * on-screen buttons hit by raycasts from the UI camera, and flags level failure on the first stray
 * trigger contact.
 */
using UnityEngine;

public class CarScript : MonoBehaviour {
	public float for_speed = 5f;
	public float turn_speed = 2f;
	public GameObject wheel_obj;
	public RotatableGuiItem Steer;
	public Transform front_wheels;
	public Transform back_wheels;
	public bool failed;
	public Transform fork;
	public bool sec;
	public Save_score saves;
	// Use this for initialization
	void Start () {
		failed = false;
	}
	
	// Update is called once per frame
	void Update () {
		float turn;
		float forward;
		// For example, jangle 30, turn_speed 2 and deltaTime 0.02 give 30/60 * 2 * 0.02 = 0.02
		// degrees about local z this frame.
		turn = Steer.jangle*1/60 * turn_speed * Time.deltaTime;
		forward = CrossPlatformInput.GetAxis ("Vertical") * for_speed * Time.deltaTime;

		transform.Rotate (0, 0, turn);
		
		transform.Translate (0, -1 * forward, 0);

		foreach (Touch btnTouch in Input.touches) {
				RaycastHit but_hit;
				Camera cam = GameObject.Find("UICamera").camera;
				Ray ray = cam.ScreenPointToRay(btnTouch.position);
			if(Physics.Raycast(ray, out but_hit)) {
				if(but_hit.transform.name == "up_btn")
				{
					// The fork moves along its local z, but its limits are checked on world y,
					// between 0.13 and 1.25.
					if (fork.position.y <1.25) {
						fork.Translate (0, 0, 0.3f * Time.deltaTime);
					}
				}else if(but_hit.transform.name == "down_btn"){
					if (fork.position.y >0.13) {
						fork.Translate (0, 0, -0.3f * Time.deltaTime);
					}
				}else{
				Debug.Log("Sup");
					}
			}
			
		}
		
	}
	void OnTriggerStay(Collider other){
		// Both flags make this run once per failure, even though the trigger reports every physics
		// step.
		if (other.transform.tag !="finish_pos" && failed == false && saves.level_failed == false) {
			failed = true;
			saves.level_failed=true;
			AdmobAd.Instance().Init("ca-app-pub-0000000000000000/0000000000");
			AdmobAd.Instance().LoadInterstitialAd();
			wheel_obj = GameObject.Find ("Wheely");
			wheel_obj.SetActive (false);
			Instantiate(Resources.Load ("housead"));
				}
	}
}
