/*
 * Draws a touch-driven steering wheel in the lower-left corner and turns finger drags around its
 * centre into an angle, jangle, that other scripts read for steering. UpdateSettings sizes the
 * wheel at start, and on every GUI pass in the editor. OnGUI tracks touches and draws the rotated
 * texture, while Update eases SrotateAngle toward zero once released.
 */
using UnityEngine;

[ExecuteInEditMode]
public class RotatableGuiItem : MonoBehaviour {
	
	
	public Texture2D texture;

	public Vector2 size = new Vector2(128f, 128f);

	private Vector2 pos = new Vector2(0f, 0f);

	private float native_width = 1280f;
	private float native_height = 800f;

	public GameObject wheel_obj;


	void Start()
	{
		UpdateSettings();
	}
	private void UpdateSettings ()
	{
		// Screen.width/4 is integer division; at 1280 wide the side is 390, so the centre sits 215
		// from the left and 215 from the bottom.
		size.x = Screen.width/4 + 70;
		size.y = size.x;
		pos = new Vector2(size.x/2 + 20f, Screen.height - size.y/2 - 20f);
		rect = new Rect (pos.x - size.x*0.5f, pos.y - size.y*0.5f, size.x, size.y);
		pivot = new Vector2 (rect.xMin + rect.width *0.5f, rect.yMin + rect.height *0.5f);
	}
	private float angle;
	private Rect rect;
	private Vector2 pivot;
	
	private bool rotating;	/* Used so the user can click anywhere and move onto the graphic/rect, then rotate it */
	private float initialMouseAngle;
	private int rotatingFinger;
	public float jangle;
	private bool limit = false;
	
	
	public float rotateAngle =0.0f; 

	public float SrotateAngle =0.0f;
	

	public float steertouch;
	public float throttouch;
	public GUITexture wheel;

	void OnGUI()
	{
		
		if(Application.isEditor){
			UpdateSettings();
		}
		foreach (Touch touch in Input.touches) {

			steertouch =Input.touchCount;
			
			Vector2 position = new Vector2(touch.position.x,touch.position.y);
			// Touch y counts upward while GUI rects count downward, so y is flipped before the
			// rect test; HitTest still gets the raw position.
			position.y=(Screen.height - position.y);
			
			if(touch.phase == TouchPhase.Began)
			{
				 
				if( ( rect.Contains(position)))
				{
					if(wheel.HitTest(touch.position))
					{
						Vector2 touchPos = position - pivot;
						// Storing the offset makes later angles relative to where the finger first
						// landed, so the wheel does not jump.
						initialMouseAngle = (Mathf.Atan2(touchPos.y, touchPos.x) - (angle * Mathf.Deg2Rad));
						rotating = true;
						rotatingFinger = touch.fingerId;
					}

					
				}
			}
			else if(touch.phase == TouchPhase.Moved && rotating)
			{
				if(wheel.HitTest(touch.position))
				{
					Vector2 touchPos = position - pivot;
					angle = (Mathf.Atan2(touchPos.y, touchPos.x) - initialMouseAngle)*Mathf.Rad2Deg;
					SrotateAngle = angle/70;
					// jangle only follows while angle stays within 70 degrees either way, so
					// steering stops at that limit even if the finger keeps turning.
					if (SrotateAngle <1 && SrotateAngle > -1){
						jangle=angle;
						rotateAngle = jangle/70;
					}
				}
			}
			else if(touch.phase ==TouchPhase.Ended)
			{
				if(wheel.HitTest(touch.position) || touch.fingerId == rotatingFinger)
				{
					rotating = false;
					angle = 0.0f;
					jangle = 0.0f;
					rotateAngle = 0.0f;
				}
			}
		}
		angle = Mathf.Clamp (angle, -360.0f, 360.0f);
		
		/* Store the GUI's matrix and rotate it */
		Matrix4x4 guiMatrix = GUI.matrix;
		GUIUtility.RotateAroundPivot(jangle, pivot);
		
		/* Draw the texture using the rotated Matrix */
		GUI.DrawTexture(rect, texture);
		/* Restore the GUI's matrix onto the correct matrix */
		GUI.matrix = guiMatrix;
	}
	
	void Update()
	{
		if(!rotating)
		{
			if(SrotateAngle < -0.2f)
			{
				// Halves each frame until within 0.2 of zero, then snaps: 0.9 becomes 0.45, 0.225,
				// 0.1125, then 0.
				SrotateAngle -= SrotateAngle/2;
			}else if( SrotateAngle > 0.2f)
			{
				SrotateAngle -= SrotateAngle/2;
			}else{
				SrotateAngle = 0;
			}
		}
	}
}
