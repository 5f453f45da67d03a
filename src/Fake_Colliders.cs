using UnityEngine;

public class Fake_Colliders : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// This fires on every physics step while in contact, logging the other object's tag each time.
	/// </summary>
	void OnCollisionStay(Collision other){
		Debug.Log (other.transform.tag);
	}
}
