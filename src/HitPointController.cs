/*
 * Each frame, shows the life value of HitRange's PlayerCollider as the text of this object's
 * TextMesh.
 */
using UnityEngine;

public class HitPointController : MonoBehaviour {

	public int life;
	private TextMesh texmesh;
	public GameObject hitrange;

	void Start () {
		hitrange = GameObject.Find ("HitRange");
		texmesh = (TextMesh)GetComponent ("TextMesh");

	}
	
	// Update is called once per frame
	void Update () {
		life = hitrange.GetComponent<PlayerCollider> ().life;
		texmesh.text = life.ToString ();
	}
}
