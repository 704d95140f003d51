/*
 * Moves the boss along the iTween path named bossMove over 60 seconds. At the end of each lap it
 * returns to the path's first point and starts again, until death is called. death sinks the boss
 * 2000 units over ten seconds. At 9.9 seconds it spawns an explosion, sets
 * EnemyGenerator.shootable false, calls clear and destroys the boss.
 */
using UnityEngine;
using System.Collections;

public class bossMove : MonoBehaviour {
	public GameObject effect;
	public bool killed;
	public GameObject explode;
	public GameObject model;

	// Use this for initialization
	void Start () {
		iTween.MoveTo( gameObject, iTween.Hash( "path", iTweenPath.GetPath("bossMove"), "time", 60.0f, "easeType", "linear", "orientToPath", true, 
		                                       "oncomplete", "cb_iTweenComplete","starton","effectRun")); 
	}
	void effectRun(){
	}
	// Update is called once per frame
	void Update () {

	}
	void cb_iTweenComplete() {
		// Once killed is set, a finished lap no longer restarts the path.
		if(killed == false){
			iTween.MoveTo( gameObject, iTween.Hash( "position",iTweenPath.GetPath("bossMove").GetValue(0), "speed", 60.0f	));
			iTween.MoveTo( gameObject, iTween.Hash( "path", iTweenPath.GetPath("bossMove"), "time", 60.0f, "easeType", "linear", "orientToPath", true, 
			                                      	"oncomplete", "cb_iTweenComplete")); 
		}
	}
	public void death(){
		killed = true;
		iTween.MoveAdd( gameObject, iTween.Hash( "y", -2000,"time",10.0f, "islocal", true, "easetype", iTween.EaseType.linear	));
		StartCoroutine ("killer");
	}

	IEnumerator killer(){
		yield return new WaitForSeconds(9.9f);
		Instantiate (explode, model.transform.position, Quaternion.identity);
		GameObject.Find ("GameObject").GetComponent<EnemyGenerator>().shootable = false;
		GameObject.Find ("GameObject").GetComponent<EnemyGenerator> ().clear ();
		Destroy (this.gameObject);
	}
}
