using UnityEngine;

public class earthCollider : MonoBehaviour {
	public bool killed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Removes a Boss-tagged object that reaches this collider and records it.
	/// </summary>
	void OnTriggerEnter(Collider col){
		if(col.gameObject.CompareTag ("Boss")){
			Destroy(col.gameObject);
			killed = true;
		}
	}
		
}
