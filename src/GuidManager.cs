/*
 * Waits for the Return key, then starts the EnemyGenerator on gameobj once, slides this guide down
 * 20 units over 2 seconds and destroys it.
 */
using UnityEngine;
using System.Collections;

public class GuidManager : MonoBehaviour {

	public bool gameStarted;
	public GameObject gameobj;

	public bool pushed;

	void Start () {

	
	}

	void Update () {
		if(gameStarted == false){
		
			if( Input.GetKey ( KeyCode.Return ) ){
				
				if(pushed == false){
				gameStarted = true;
				// gameStarted has to be set before start(), because start() does nothing while it
				// is false.
				gameobj.GetComponent<EnemyGenerator>().gameStarted = true;
				gameobj.GetComponent<EnemyGenerator>().start();
				StartCoroutine(task());
					pushed = true;
				}
					
			}
		}

	
	}

	IEnumerator task(){
		
		iTween.MoveTo(this.gameObject, new Vector3(this.transform.position.x, this.transform.position.y - 20, this.transform.position.z), 2f);
		yield return new WaitForSeconds (2f);
		Destroy (this.gameObject);
		
	}
}
