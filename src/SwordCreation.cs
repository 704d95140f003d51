/*
 * Scatters 100 sword copies at height 5 over a 150 by 150 area from the origin, each turned about
 * x by 180 degrees with random tilts.
 */
using UnityEngine;

public class SwordCreation : MonoBehaviour {
	
	public GameObject sword;
	
	// Use this for initialization
	void Start () {
		
		
		for (int i = 0; i < 100; i++) {
						float x = Random.value * 150;
						float z = Random.value * 150;
						
						// The int version of Range gives whole degrees from -30 to 29.
						float cx = Random.Range (-30, 30);
						float cy = Random.Range (-30, 30);
						float cz = Random.Range (-30, 30);
						
						Instantiate (sword, new Vector3 (x, 5.0f, z), 
				         Quaternion.Euler((180f - cx), cy, cz));
				}
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
