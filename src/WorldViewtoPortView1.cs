/*
 * Sets locked while this object's viewport position is within 0.3 of the screen centre. The
 * LockOnEdge on the same object is toggled only when that state flips.
 */
using UnityEngine;

public class WorldViewtoPortView1 : MonoBehaviour {
	//画面中央でロックオン状態が継続中かどうか判定を行う。
	//画面上ロックオン状態で射撃が可能

	public bool locked;
	private const float radius = 0.3f;
	private LockOnEdge edge;
	public bool objEdge;

	// Use this for initialization
	void Start () {
		edge = GetComponent<LockOnEdge>();
		edge.OnDisable();
	}
	
	// Update is called once per frame
	void Update () {

		Vector3 worldPoint = Camera.main.WorldToViewportPoint(transform.position);

		// This compares squared distance with squared radius. At (0.8, 0.6) that is 0.09 + 0.01 =
		// 0.10, above 0.09, so the object is not locked.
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
