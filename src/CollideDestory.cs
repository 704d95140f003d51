using UnityEngine;

public class CollideDestory : MonoBehaviour {

	public GameObject explode;
	public GameObject gameObj;
	public EnemyGenerator enemygen;
	public bool boss;
	public int life;
	public int normallife = 6;
	public int bosslife = 3;

	void Start () {
		gameObj = GameObject.Find ("GameObject");
		collider.isTrigger = true;
		if (boss) {
			life = bosslife;
		} else {
			life = normallife;
		}
		enemygen = gameObj.GetComponent<EnemyGenerator>();
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Only colliders tagged "Player" count as hits. Each hit removes the bullet and costs one
	/// life.
	/// </summary>
	void OnTriggerEnter(Collider Bullet){

		if (Bullet.gameObject.CompareTag ("Player")) {

			Destroy (Bullet.gameObject);
			life = life -1;
			// The explosion and one kill count happen only on the hit that brings life to zero.
			if(life == 0){

				Instantiate(explode, transform.position, Quaternion.identity);
				enemygen.enemykilled ++;
				enemygen.totalkill ++;
				Destroy(this.gameObject);
			}

		}

	}
}
