/*
 * Draws a cursor texture in the VR GUI over the Enemy object's screen position while its
 * WorldViewtoPortView1 reports locked. Update refreshes that position only while the lock holds.
 */
using UnityEngine;

public class LockOnCarsol : VRGUI 
{

	public Texture cursol;
	public GameObject enemy;
	public Vector3 view_pos;
	bool locked;
	
	private float ScreenHeight = Screen.height;
	
	void Start()
	{
		enemy = GameObject.Find ("Enemy");
		view_pos = Camera.main.WorldToScreenPoint (enemy.transform.position);
	}



	public override void OnVRGUI() 
	{
		locked = enemy.GetComponent<WorldViewtoPortView1> ().locked;
		
		if (locked)
		{
			// GUI rects count y from the top and screen points count it from the bottom, so y is
			// subtracted from ScreenHeight.
			GUI.DrawTexture(new Rect(view_pos.x - (512/4), ScreenHeight - (view_pos.y - 512), 96, 96), cursol);
		}
	}


	public void Update() 
	{

			locked = enemy.GetComponent<WorldViewtoPortView1> ().locked;
		
		if (locked) 
		{
			view_pos = Camera.main.WorldToScreenPoint (enemy.transform.position);
			
		}
		
	}
}
