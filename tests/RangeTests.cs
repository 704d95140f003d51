/*
 * Runs the range scene through the Play helpers and checks the Leap finger objects, the GUI
 * texture and cursor, the guns and their homing bullets, the cube colour and pointer lock, and the
 * turntable, swords and terrain. Each test builds the scene afresh with Scenes.Range. Looking
 * toward away turns the view off the scene's targets.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class RangeTests {
	/// <summary>
	/// A look target off to the side that takes the view away from the enemy, the pointer and the
	/// cube.
	/// </summary>
	static readonly Vector3 away = new Vector3 (30f, 0f, 20f);

	[Fact]
	public void FingersFollowTheLeapTips () {
		Scenes.Range ();
		Run (0.02f);
		var fingers = GameObject.Find ("Hands").GetComponent<LeapControll> ().FingerObjects;
		// Positions are compared through Vector3.ToString, which rounds to one decimal. With the
		// default tips only the first two fingers render, and cutting tips down to one hides the
		// second.
		Assert.Equal ("(5.0, 5.0, -5.0)", fingers [0].transform.localPosition.ToString ());
		Assert.Equal ("(7.5, 1.7, -2.5)", fingers [1].transform.localPosition.ToString ());
		Assert.Equal (new [] { true, true, false, false, false }, fingers.Select (f => f.GetComponent<Renderer> ().enabled));
		Leap.Controller.tips = Leap.Controller.tips.Take (1).ToArray ();
		Run (0.02f);
		Assert.False (fingers [1].GetComponent<Renderer> ().enabled);
	}

	[Fact]
	public void TheGuiDrawsItsTextureAndTheCursorOnlyWhileLocked () {
		Scenes.Range ();
		Run (0.04f);
		// While the cursor target is in view, the GUI draws the "test" texture in a 256×256 rect
		// at (512, 272) and draws the cursor. Looking away stops the cursor.
		Assert.Contains (GUI.drawn, d => d.image.name == "test" && d.rect.Equals (new Rect (512f, 272f, 256f, 256f)));
		Assert.Contains (GUI.drawn, d => d.image.name == "cursor");
		Head.LookAt (away);
		Run (0.04f);
		Assert.DoesNotContain (GUI.drawn, d => d.image.name == "cursor");
	}

	[Fact]
	public void RangeGunsFireAndBulletsHome () {
		Scenes.Range ();
		var enemy = GameObject.Find ("Enemy");
		Head.LookAt (away);
		// Looking away for 0.98 s gives two bullets. Then, facing the enemy, 0.5 s gives four, and
		// the second bullet has closed to under two thirds of its distance.
		Run (0.98f);
		var bullets = Object.FindObjectsOfType<MyBulletGo> ();
		Assert.Equal (2, bullets.Length);
		float far = (bullets [1].transform.position - enemy.transform.position).magnitude;
		Head.LookAt (enemy.transform.position);
		Run (0.5f);
		Assert.Equal (4, Object.FindObjectsOfType<MyBulletGo> ().Length);
		Assert.True ((bullets [1].transform.position - enemy.transform.position).magnitude < far / 1.5f);
		// Two balls lie on a sphere of radius 20 about the origin, none of them below y = 0.
		var balls = Object.FindObjectsOfType<Renderer> ().Where (r => r.gameObject.name == "ball(Clone)").ToArray ();
		Assert.Equal (2, balls.Length);
		Assert.All (balls, b => Assert.InRange (b.transform.position.magnitude, 19.99f, 20.01f));
		Assert.All (balls, b => Assert.True (b.transform.position.y >= 0f));
		// Destroying the enemy removes every bullet in flight within two frames.
		Object.Destroy (enemy);
		var flying = Object.FindObjectsOfType<MyBulletGo> ();
		Run (0.04f);
		Assert.All (flying, b => Assert.True (b == null));
	}

	[Fact]
	public void CubeColourAndPointerLockFollowTheView () {
		Scenes.Range ();
		Run (0.02f);
		var cube = GameObject.Find ("Cube").GetComponent<Renderer> ().material;
		var pointer = GameObject.Find ("Pointer");
		var cursor = GameObject.Find ("Cursor").GetComponent<Renderer> ();
		// The view starts locked on the pointer: the cube is red and the cursor has two materials.
		// Looking away turns the cube blue.
		Assert.Equal (Color.red, cube.color);
		Assert.True (pointer.GetComponent<WorldViewtoPortView2> ().locked);
		Assert.Equal (2, cursor.materials.Length);
		// 0.25 from the middle of the view: inside WorldViewtoPortView1's 0.3, outside this 0.2.
		pointer.transform.position = new Vector3 (0f, 5.8f, 20f);
		Run (0.02f);
		Assert.False (pointer.GetComponent<WorldViewtoPortView2> ().locked);
		Assert.Single (cursor.materials);
		Head.LookAt (away);
		Run (0.02f);
		Assert.Equal (Color.blue, cube.color);
	}

	[Fact]
	public void TheTurntableTurnsSwordsScatterAndTheTerrainTakesWhatHitsIt () {
		Scenes.Range ();
		Run (1f);
		// After one second the Daiza has turned 30°, so 30° per second. There are 100 swords, and
		// an object touching the terrain is destroyed.
		Assert.InRange (Vector3.Angle (GameObject.Find ("Daiza").transform.forward, Vector3.forward), 29.5f, 30.5f);
		Assert.Equal (100, Object.FindObjectsOfType<Renderer> ().Count (r => r.gameObject.name == "sword(Clone)"));
		var rock = Touch (GameObject.Find ("Terrain"), "Untagged");
		Assert.True (rock == null);
	}
}
