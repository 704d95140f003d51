using UnityEngine;
using System.Collections;

public class ImpactDeleter : MonoBehaviour {

	void Start () {
		StartCoroutine ("del");
	}
	
	/// <summary>
	/// Removes the spawned effect three seconds after it appears.
	/// </summary>
	IEnumerator del(){
		yield return new WaitForSeconds (3.0f);
		Destroy (gameObject);


	}

	// Update is called once per frame
	void Update () {
	
	}
}
