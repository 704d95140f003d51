/*
 * Moves an enemy along named iTween paths, picked at random, for as long as it lives. Start puts
 * it on the first point of a path and runs that path, and the completion callback picks another
 * path and runs it, so the chain never ends.
 */
using UnityEngine;

public class EnemyMove : MonoBehaviour {

	public GameObject effect;



	// Use this for initialization
	void Start () {




			string cource = getRandomCource();
			transform.position  = (Vector3)iTweenPath.GetPath(cource).GetValue(0);
			Instantiate(effect, transform.position, Quaternion.identity);
			// oncomplete names cb_iTweenComplete, which iTween calls by message when the path
			// ends; that call starts the next course.
			iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath(cource), "speed", 100.0f, "easeType", "linear", "orientToPath", true, "oncomplete", "cb_iTweenComplete"));



	}
	
	// Update is called once per frame
	void Update () {


	}


	void cb_iTweenComplete ()
	{

			string cource = getRandomCource();
			iTween.MoveTo(gameObject, iTween.Hash("position", (Vector3)iTweenPath.GetPath(cource).GetValue(0) , "speed", 80.0f));
			iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath(cource), "speed", 100.0f, "easeType", "linear", "orientToPath", true, "oncomplete", "cb_iTweenComplete"));




	}

	string getRandomCource(){
		// With int arguments Random.Range leaves out the upper bound, so type is 0 to 6 and every
		// value has its own case.
		int type = Random.Range (0, 7);
		string path;

		switch(type){
		case 0:
			path = "New Path 1";
			break;

		case 1:
			path = "Oribit1";		
			break;
		case 2:
			path = "PathThrough";		
			break;
		case 3:
			path = "Circle";		
			break;
		case 4:
			path = "sincurbe";
			break;
		case 5:
			path = "trunade";
			break;
		case 6:
			path = "AvobeOrbit";
			break;

		default :
			path =  "New Path 1";
			break;
		}

		return path;
	}
}
