/*
 * Fires homing bullets at locked-on enemies while EnemyGenerator allows shooting. Update takes the
 * locked count from the boss's bossManager during the boss phase and from EnemyManager otherwise.
 * It starts the firing coroutine when the count becomes nonzero and stops it when the count is
 * zero. The coroutine sends one MyBulletGo1 at each locked enemy, 0.4 seconds apart, calls shot()
 * on Uniduino for each one, and repeats while the list is non-empty.
 */
using UnityEngine; 
using System.Collections; 

public class MuBulletShot2 : MonoBehaviour { 

	public bool shootable;

	public GameObject bullet; 
	public GameObject tip; 

	public GameObject[] enemies;

	public GameObject enemymanager; 
	public int lockedEnemiesNumber; 
	/// <summary>
	/// This is true while task is meant to be running, so Update starts it only once.
	/// </summary>
	bool coroutineStatus;

	public bool boss;
	private GameObject bossObj;

	void Start () { 
	    enemymanager = GameObject.Find("GameObject"); 
		shootable = enemymanager.GetComponent<EnemyGenerator> ().shootable;
			} 
	
	// Update is called once per frame
	void Update () { 

		shootable = enemymanager.GetComponent<EnemyGenerator> ().shootable;

		if (shootable) {

						boss = GameObject.Find ("GameObject").GetComponent<EnemyGenerator> ().boss;
			
						if (boss) {
								bossObj = GameObject.FindGameObjectWithTag ("Boss");
				lockedEnemiesNumber = bossObj.gameObject.GetComponent<bossManager> ().lockedEnemyTotal;
						} else {
								lockedEnemiesNumber = enemymanager.gameObject.GetComponent<EnemyManager> ().lockedEnemyTotal;
						}
						
						
						if (lockedEnemiesNumber != 0) {
								// Without this check a new task would start on every frame the
								// count stays nonzero.
								if (!coroutineStatus) {
										StartCoroutine ("task"); 
										coroutineStatus = true;
								}
						} else {
								StopCoroutine ("task"); 
								coroutineStatus = false;
						} 

		} 
	} 

	IEnumerator task(){ 
		while(true){ 

			if(boss){
				// The list is read again only at the top of each volley, so a volley keeps the
				// array it began with even as the manager builds new ones.
				enemies = bossObj.gameObject.GetComponent<bossManager>().lockedEnemies;
			}else{
				enemies = enemymanager.gameObject.GetComponent<EnemyManager>().lockedEnemies;
			}

			if(enemies.Length != 0){

				for(int i = 0; i < enemies.Length; i++) 
					{ 
						GameObject mybullet = Instantiate(bullet, tip.transform.position, 
						                                  Quaternion.identity) as GameObject; 
						MyBulletGo1 mb1 = mybullet.GetComponent<MyBulletGo1>(); 
						// Create sets the target and gives the bullet its first push away from
						// OVRPlayerController.
						mb1.Create(enemies[i]); 

					GameObject.Find("Uniduino").GetComponent<uniduinoLogic>().shot();


					yield return new WaitForSeconds(0.4f); 


				}


			}else{

				// An empty list ends the coroutine; Update starts it again only after the count
				// has been zero.
				break;

			}

		} 
	} 
} 
