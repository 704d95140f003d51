/*
 * Each frame, rebuilds the array of the boss's child turrets tagged Enemy and the array of those
 * whose WorldViewtoPortView1 reports locked. When no turret slots remain, the killed flag lets the
 * death sequence run once. bossMove sinks the boss while a coroutine scatters 30 explosions around
 * the model, 0.3 seconds apart.
 */
using UnityEngine;
using System.Collections;

public class bossManager : MonoBehaviour {
	public int childTotal;   //上にぶら下げる子オブジェクトの数
	public int tarretTotal;  //砲台オブジェクトの数
	public int lockedEnemyTotal;
	public GameObject [] tarrets;
	public GameObject [] lockedEnemies;
	public GameObject bigExposion;
	public GameObject model;
	private bool killed;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		childTotal = transform.childCount;
		// One child is counted out as not a turret, so a boss with four children has three turret
		// slots.
		tarretTotal = childTotal - 1;
		tarrets = new GameObject[tarretTotal];
		lockedEnemyTotal = 0;
		bool [] lockedFlags = new bool[tarretTotal];
		int num = 0;
		
		for (int i = 0; i < childTotal; i ++){
			if(transform.GetChild(i).CompareTag("Enemy")){
				tarrets[num] = transform.GetChild(i).gameObject;
				if(tarrets[num].GetComponent<WorldViewtoPortView1>().locked == true){
					lockedEnemyTotal ++;
					lockedFlags[num] = true;
				}
				num ++;
			}
		}
		
		lockedEnemies = new GameObject[lockedEnemyTotal];
		int count = 0;
		// This second pass copies the flagged turrets in child order into an array sized exactly
		// to the lock count.
		for(int i = 0; i < lockedFlags.Length; i ++){
			if(lockedFlags[i] == true){
				lockedEnemies[count] = tarrets[i];
				count ++;
			}
		}

		if (tarretTotal == 0) {
			if(killed == false){
				bossDie ();
			}
		}
	}

	void bossDie(){
		killed = true;
		StartCoroutine ("task");
		this.GetComponent<bossMove>().death ();
	}

	IEnumerator task(){
		for (int i = 0; i < 30; i ++){
			float bunsan = 200f;
			// Random.Range orders reversed bounds itself, so each offset lies within plus or minus
			// 200 of the model.
			float x = Random.Range(bunsan,-1f * bunsan);
			float y = Random.Range(bunsan,-1f * bunsan);
			float z = Random.Range(bunsan,-1f * bunsan);
			Instantiate(bigExposion,new Vector3(model.transform.position.x +x, model.transform.position.y +y, model.transform.position.z+z),Quaternion.identity);
			yield return new WaitForSeconds(0.3f);
		}
	}
}
