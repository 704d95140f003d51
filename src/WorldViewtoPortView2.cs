/*
 * Sets locked while this object's viewport position is within 0.2 of the screen centre. The
 * LockOnEdge on the cursol object is toggled only when that state flips.
 */
using UnityEngine;

public class WorldViewtoPortView2 : MonoBehaviour {
	//画面中央でロックオン状態が継続中かどうか判定を行う。
	//画面上ロックオン状態で射撃が可能
	
	public bool locked;
	private const float radius = 0.2f;
	public GameObject cursol;
	private LockOnEdge edge;
	public bool objEdge;
	
	// Use this for initialization
	void Start () {
		edge = cursol.gameObject.GetComponent<LockOnEdge>();
		edge.OnDisable();
	}
	
	// Update is called once per frame
	void Update () {
		
		Vector3 worldPoint = Camera.main.WorldToViewportPoint(transform.position);
		
		// This compares squared distance with squared radius. At (0.6, 0.65) that is 0.01 + 0.0225
		// = 0.0325, below 0.04, so the object is locked.
		if (Mathf.Pow((worldPoint.x - 0.5f), 2) + Mathf.Pow((worldPoint.y - 0.5f), 2) <= Mathf.Pow(radius, 2)) {
			
			if(objEdge == false){
				objEdge = true;
				edge.OnEnable();
			}
			locked = true;
		} else {
			if(objEdge == true){
				objEdge = false;
				edge.OnDisable();
				
			}
			locked = false;
		}
	}
}
