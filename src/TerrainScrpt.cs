using UnityEngine;

public class TerrainScrpt : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Anything that physically collides with the terrain is destroyed, not only bullets.
	/// </summary>
	void OnCollisionEnter(Collision Bullet){

			Destroy (Bullet.gameObject);
	}
}
