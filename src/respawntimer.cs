/*
 * Counts down ten seconds on a text mesh while EnemyGenerator shooting is off. It then restores
 * the HitRange player's life and shield to their maxima, restarts regeneration, clears gameEneded
 * and turns shooting back on. Finally it slides itself 20 units down over two seconds and destroys
 * itself.
 */
using UnityEngine;
using System.Collections;

public class respawntimer : MonoBehaviour {
	public GameObject gmobj;
	public GameObject texmeshObj;
	private TextMesh texmesh;
	private float timer = 10f;
	public GameObject damageSphere;
	public GameObject hitrange;

	// Use this for initialization
	void Start () {
		damageSphere = GameObject.Find("Damage");
		hitrange = GameObject.Find("HitRange");
		gmobj = GameObject.Find("GameObject");
		gmobj.GetComponent<EnemyGenerator>().shootable = false;
		texmesh = (TextMesh)texmeshObj.GetComponent("TextMesh");
		texmesh.text = "Respawn in: "+ timer.ToString();
	}
	
	// Update is called once per frame
	void Update () {
		if (timer >= 0) {
			timer = timer - Time.deltaTime;
			texmesh.text = "Respawn in: " + timer.ToString();
		} else {
			hitrange.GetComponent<PlayerCollider>().life = hitrange.GetComponent<PlayerCollider>().maxlife;
			hitrange.GetComponent<PlayerCollider>().shieldPoint = hitrange.GetComponent<PlayerCollider>().maxshieldpoint;
			hitrange.GetComponent<PlayerCollider>().regen();
			hitrange.GetComponent<PlayerCollider>().gameEneded = false;
			gmobj.GetComponent<EnemyGenerator>().shootable = true;
			// Disabling stops Update so the restore runs once; the coroutine started next still
			// runs on a disabled component.
			enabled = false;
			StartCoroutine("task");
		}
	}

	IEnumerator task(){
		iTween.MoveTo (this.gameObject, new Vector3 (transform.position.x, transform.position.y - 20f, transform.position.z), 2f);
		yield return new WaitForSeconds (2.0f);
		Destroy (this.gameObject);
	}
}
