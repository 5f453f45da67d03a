// Stand-in for the UI kit's sprite: ParkingSpot only declares a field of it.
using UnityEngine;

public class UISprite : MonoBehaviour {
}
