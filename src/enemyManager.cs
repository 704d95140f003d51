/*
 * Every frame, rebuilds the array of this object's children and the array of those whose
 * WorldViewtoPortView1 reports locked, keeping child order; MuBulletShot2 reads the locked count
 * and list.
 */
using UnityEngine;

public class EnemyManager : MonoBehaviour {

	public int enemyTotal;
	public int lockedEnemyTotal;
	public GameObject[] enemies;
	public GameObject[] lockedEnemies;

	// Use this for initialization
	void Start () {





	}
	
	// Update is called once per frame
	void Update () {
		enemyTotal = transform.childCount;
		enemies = new GameObject[enemyTotal];

		lockedEnemyTotal = 0;

		// The first pass counts locked children so lockedEnemies can be made at exactly that size,
		// and the second fills it. Every child needs WorldViewtoPortView1.
		bool[] lockflags = new bool[enemyTotal];



		for(int i=0; i <enemyTotal; i++){

			enemies[i] = transform.GetChild(i).gameObject;

			if(enemies[i].GetComponent<WorldViewtoPortView1>().locked == true){
				lockedEnemyTotal ++;
				lockflags[i] = true;
			}

		}

		lockedEnemies = new GameObject[lockedEnemyTotal];

		int a=0;

		for (int j=0; j<lockflags.Length; j++) {
			if(lockflags[j]){
				lockedEnemies[a] = enemies[j];

				a++;
			}

		}

	}
}
