using UnityEngine;

public class clearSpaceManager : MonoBehaviour {
	public GameObject tmObj;

	// Use this for initialization
	void Start () {
		// Slides the clear panel into view over 0.8 s.
		iTween.MoveTo (this.gameObject, new Vector3 (-350.1591f, -42.16864f, -172.737f), 0.8f);
		float clearTime = GameObject.Find ("GameObject").GetComponent<EnemyGenerator> ().time;
		tmObj.GetComponent<TextMesh> ().text = "Clear time: " + clearTime.ToString ();
		// Turns off every motor and the pin 13 output so nothing stays on after the clear.
		GameObject.Find ("Uniduino").GetComponent<uniduinoLogic> ().pinLow ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
