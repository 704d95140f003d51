/*
 * Each frame, reads the Leap Motion frame and shows one FingerObjects entry for each detected
 * finger, placing it at that fingertip as mapped through the interaction box.
 */
using UnityEngine;
using Leap;

public class LeapControll : MonoBehaviour {


	public int FingerCount;
	public GameObject[] FingerObjects;
	Controller controller = new Controller();
	
	void Start () {
	}
	

	void Update () {
		// フレームを取得
		Frame frame =  controller.Frame ();
		// 可視化する指の数を取得
		FingerCount = frame.Fingers.Count;
		// インタラクションボックスを取得
		InteractionBox box = frame.InteractionBox;
		// 指の数だけユーザーの指を可視化
		for (int i = 0; i < FingerObjects.Length; ++i) {
			// i番目の指を取得
			Finger finger = frame.Fingers [i];
			// 表示する指を取得
			GameObject obj = FingerObjects [i];
			// 指の表示を切り替え
			SetVisible (obj, finger.IsValid);
			// 表示中の場合は指先位置を変更
			if (finger.IsValid) {
				// NormalizePoint maps the tip into the box as 0 to 1 on each axis, so after
				// scaling x and y run from 0 to 10 and the flipped z runs from -10 to 0.
				Vector v = box.NormalizePoint (finger.TipPosition);
				v *= 10;
				v.z = -v.z;
				obj.transform.localPosition = ToVector3 (v);
			}
		}}

	void SetVisible (GameObject obj, bool visible){
		// オブジェクトに対応する表示を有効化・無効化
		foreach (Renderer r in obj.GetComponents<Renderer>()) {
			r.enabled = visible;
		}
	}
	
	Vector3 ToVector3 (Vector v) {
		return new Vector3 (v.x, v.y, v.z);
	}
}
