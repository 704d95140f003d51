using UnityEngine;

public class ScorePoint : MonoBehaviour {
	public GameObject tmobj;
	private TextMesh scoreTM;
	public GameObject enemygenobj;

	// Use this for initialization
	void Start () {
		// Score is 100 per kill, read once when this screen appears, e.g. 7 kills gives 700.
		scoreTM = (TextMesh)tmobj.GetComponent("TextMesh");
		enemygenobj = GameObject.Find ("GameObject");
		int val = enemygenobj.GetComponent<EnemyGenerator> ().totalkill * 100; 
		scoreTM.text = "Your score is:" + val.ToString ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
