using UnityEngine;

public class GetDirection : MonoBehaviour {


	private GameObject origin;
	public int direction;
		
	// Use this for initialization
	void Start () {

		// Found by name once, at start.
		origin = GameObject.Find ("OVRCameraController");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void getDirection(Vector3 target){
		
	}


}
