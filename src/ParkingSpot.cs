/*
 * Ends the level when the car stops inside the finish area, or fails it when the car touches
 * anything else. Trigger callbacks set flags that Update reads, and level state is shared through
 * saves.
 */
using UnityEngine;

public class ParkingSpot : MonoBehaviour
{
	public bool first_parked;
	public bool second_parked;
	public Save_score saves;
	public bool car_parked;
	public GameObject wheel_obj;
	public GameObject people;
	private GameObject UI_target;
	private GameObject ps1;
	private GameObject ps2;
	public bool admit;
	
	public UISprite yourSprite;
	public float targetTime = 3.0f;
	
	void Start ()
	{
		admit= false;
		saves.people_on=true;
	}
	
	void Update()
	{
		// car_parked latches after the first success, so this block runs once, and a failure
		// blocks it.
		if(second_parked && car_parked==false && saves.people_on==true && saves.level_failed==false)
		{
			if(rigidbody.velocity.magnitude<1f)
			{
				AdmobAd.Instance().Init("ca-app-pub-0000000000000000/0000000000");
				AdmobAd.Instance().LoadInterstitialAd();
				
				
				wheel_obj = GameObject.Find("Wheely");
				wheel_obj.SetActive(false);
				
				Instantiate(Resources.Load("housead"));
				
				
				
				car_parked=true;
				saves.save_progress();
			}
		}

	}
	
	void OnTriggerStay(Collider other)
	{
		if (other.tag=="player")
		{
			Debug.Log("Sup");
		}
		
		if(other.tag == "finish_pos")
		{
			second_parked=true;
			
		
		}
		
		else if(other.tag != "marek" && saves.level_failed==false)
		{
			saves.level_failed=true;
			AdmobAd.Instance().Init("ca-app-pub-0000000000000000/0000000000");
				AdmobAd.Instance().LoadInterstitialAd();
				
				
				wheel_obj = GameObject.Find("Wheely");
				wheel_obj.SetActive(false);
				
				Instantiate(Resources.Load("housead"));
				
						
					
		}
			
			
		
		
	}
	
	void OnTriggerExit(Collider other)
	{
		// This matches the object's name, not its tag as on entry.
		if(other.name == "finish_pos")
		{
			second_parked=false;
		}
		
		if (other.tag=="player")
		{
			admit=true;
		}
	
		
		
		
			
	}	
	
	void OnGUI()
	{
		
				

		
		
	}
	

	
}
