/*
 * Draws the texture as a centred 256-pixel square in the VR GUI pass.
 */
using UnityEngine;

public class OnVRGUItest : VRGUI
{
	public Texture tex;
	public override void OnVRGUI()
		
	{   
		GUI.DrawTexture(new Rect(Screen.width/2-128, Screen.height/2-128,256,256), tex);
	}   
}
