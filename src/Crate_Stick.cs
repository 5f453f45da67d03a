using UnityEngine;

public class Crate_Stick : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// This logs the name of each collider entering the trigger and has no other effect.
	/// </summary>
	void OnTriggerEnter(Collider other){
		Debug.Log (other.transform.name);
		}
}
