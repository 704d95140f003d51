using UnityEngine;
using System.Collections;

public class MyBulletShot : MonoBehaviour {
	
	public GameObject bullet;
	public GameObject tip;
	
	// Use this for initialization
	void Start () {
		StartCoroutine("task");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Fires one bullet from tip every 0.5 seconds for as long as this object lives.
	/// </summary>
	IEnumerator task(){
		while (true) {
						

			Instantiate (bullet, tip.transform.position, Quaternion.identity);
			
			yield return new WaitForSeconds (0.5f);
		}
		
	}
}
