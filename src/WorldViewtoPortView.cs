using UnityEngine;

public class WorldViewtoPortView : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Red inside the middle square of the viewport, 0.3 to 0.7 on both axes; blue elsewhere.
		const float edge = 0.3f;

		Vector3 worldPoint = Camera.main.WorldToViewportPoint(transform.position);

		if (worldPoint.x >= edge && worldPoint.x <= (1-edge) && worldPoint.y >= edge && worldPoint.y <= (1-edge)) {
			renderer.material.color = Color.red;
		} else {
			renderer.material.color = Color.blue;
		}
	}
}
