/*
 * Plays whole games through the Play helpers, which step the scene in frames of 0.02 s, and checks
 * stage flow, drone paths and fire, locking, missiles, damage, the shield, the boss and the vest's
 * motor pins. Each test begins with NewGame, which seeds Random with 1 and builds the game scene
 * so that spawns repeat from run to run. Tests then skip ahead by setting fields of the
 * EnemyGenerator on "GameObject" (stage, enemykilled, shootable, boss) or by starting its stage
 * coroutines by name. Times count whole frames: Run(1f) is 50 steps, and Run(0.9f) rounds to 45.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;
using static Uniduino.Arduino;

public class GameTests {
	/// <summary>
	/// Vest motor pins. Where the tests expect pin 13 to follow the motors, they add it with
	/// Append.
	/// </summary>
	static readonly int[] motors = { 2, 4, 5, 7 };

	[Fact]
	public void ReturnStartsStageOneAndTheClockOnce () {
		NewGame ();
		// With no key pressed for half a second, the game is still waiting at stage 0.
		Run (0.5f);
		Assert.Equal (0, Gen.stage);
		// Press holds Return for exactly one frame.
		Press ();
		Assert.Equal (1, Gen.stage);
		var guide = GameObject.Find ("Guide");
		float y = guide.transform.position.y;
		// One second later the clock reads about 1 and the guide has sunk 5 to 15 units, which is
		// roughly 10 units per second.
		Run (1f);
		Assert.InRange (Gen.time, 0.95f, 1.05f);
		Assert.InRange (guide.transform.position.y, y - 15f, y - 5f);
		// After a second press and 1.1 s, the guide is destroyed (Unity's == null is true for a
		// destroyed object) and "GameObject" has one child left.
		Press ();
		Run (1.1f);
		Assert.True (guide == null);
		Assert.Equal (1, GameObject.Find ("GameObject").transform.childCount);
	}

	[Fact]
	public void StagesSpawnAdvanceAndLeadToTheBoss () {
		NewGame ();
		var enemies = GameObject.Find ("GameObject").GetComponent<EnemyManager> ();
		Run (0.1f);
		Press ();
		// The first drone of stage 1 must not exist 1.9 s after the press, but must by 2.1 s.
		Run (1.9f);
		Assert.Equal (0, enemies.enemyTotal);
		Run (0.2f);
		Assert.Equal (1, enemies.enemyTotal);
		// Setting the kill count to 1 clears stage 1, and stage 2 follows within 0.2 s.
		Gen.enemykilled = 1;
		Run (0.2f);
		Assert.Equal (2, Gen.stage);
		// While shootable is false, 10 s pass with enemyTotal still at 1. Once it is true again, 7
		// s bring it to 2.
		Gen.shootable = false;
		Run (10f);
		Assert.Equal (1, enemies.enemyTotal);
		Gen.shootable = true;
		Run (7f);
		Assert.Equal (2, enemies.enemyTotal);

		// In a fresh game, nine kills and stage5 started by name reach stage 9 within 2.1 s and
		// swap the normal music for the boss track. The Boss-tagged object only appears about 2 s
		// later, with Gen.boss set.
		NewGame ();
		var normal = GameObject.Find ("MusicNormal").GetComponent<AudioSource> ();
		var bossSong = GameObject.Find ("MusicBoss").GetComponent<AudioSource> ();
		Run (0.1f);
		Assert.True (normal.isPlaying);
		Gen.enemykilled = 9;
		Gen.StartCoroutine ("stage5");
		Run (2.1f);
		Assert.Equal (9, Gen.stage);
		Assert.False (normal.isPlaying);
		Assert.True (bossSong.isPlaying);
		Assert.True (GameObject.FindGameObjectWithTag ("Boss") == null);
		Run (2f);
		Assert.True (Gen.boss);
		Assert.True (GameObject.FindGameObjectWithTag ("Boss") != null);
	}

	[Fact]
	public void DronesFlyTheirPathThenAnother () {
		NewGame ();
		Gen.generate (1);
		Run (0.02f);
		var drone = GameObject.Find ("drone(Clone)");
		var paths = Object.FindObjectsOfType<iTweenPath> ();
		// The drone's path is the single iTweenPath whose first node lies where the drone spawned,
		// and the spawn effect must sit there too.
		var path = paths.Single (p => (p.nodes [0] - drone.transform.position).magnitude < 0.01f).nodes;
		Assert.True ((GameObject.Find ("spawnEffect(Clone)").transform.position - path [0]).magnitude < 0.01f);
		// leg is the first segment and length the whole polyline. The waits divide by 100, the
		// drone speed the test assumes in units per second; for example, a 200-unit leg gives
		// Run(2f), which is 100 frames.
		float leg = (path [1] - path [0]).magnitude, length = 0f;
		for (int i = 1; i < path.Length; i++) length += (path [i] - path [i - 1]).magnitude;
		Run (leg / 100f);
		// At 100 units per second one frame covers 2 units, so the 2.5 tolerance absorbs Run's
		// rounding to whole frames.
		Assert.True ((drone.transform.position - path [1]).magnitude < 2.5f);
		// After the rest of the path plus 0.1 s, the drone has gone 5 to 15 units past the end.
		// Its heading, checked by angle to within 1°, points at the first node of some path.
		Run ((length - leg) / 100f + 0.1f);
		Vector3 end = path [path.Length - 1], gone = drone.transform.position - end;
		Assert.InRange (gone.magnitude, 5f, 15f);
		Assert.Contains (paths, p => Vector3.Angle (gone, p.nodes [0] - end) < 1f);
	}

	[Fact]
	public void DronesShootAtThePlayerAndTheLineTellsTheSide () {
		NewGame ();
		Gen.generate (1);
		// At 0.9 s no bullet is under BulletParent yet; by 1.1 s there is exactly one.
		Run (0.9f);
		var bullets = GameObject.Find ("BulletParent").transform;
		Assert.Equal (0, bullets.childCount);
		Run (0.2f);
		Assert.Equal (1, bullets.childCount);
		var shot = bullets.GetChild (0).GetComponent<shot01> ();
		var line = shot.GetComponent<LineRenderer> ();
		// points[2] equals 2·points[1] − points[0], so the line is straight with points[1] at its
		// middle, and that middle must lie within 0.9 of the player's HitRange.
		Assert.True ((line.points [2] - (line.points [1] * 2f - line.points [0])).magnitude < 0.01f);
		Assert.True ((line.points [1] - GameObject.Find ("HitRange").transform.position).magnitude < 0.9f);
		Assert.True (shot.hitLine);
		// A line through the player sets hitLine and the red predict material, and the drone's
		// DroneMove reports shooting, which is off again 0.6 s later.
		Assert.Equal ("OriginalMat/predictRedMat", line.material.name);
		var turn = GameObject.Find ("drone(Clone)").GetComponentInChildren<DroneMove> ();
		Assert.True (turn.shooting);
		Run (0.6f);
		Assert.False (turn.shooting);

		// Lifting the head 10 units takes the player off the line within two frames, so hitLine
		// clears and the plain material returns.
		Head.position += new Vector3 (0f, 10f, 0f);
		Run (0.04f);
		Assert.False (shot.hitLine);
		Assert.Equal ("OriginalMat/predictMat", line.material.name);

		// Front, above, right, behind and left of a head turned toward -z.
		Head.position -= new Vector3 (0f, 10f, 0f);
		Head.LookAt (Head.position + new Vector3 (0f, 0f, -1f));
		Run (0.02f);
		// These offsets are in world space from the head; each is 20 units out along one axis.
		var sides = new [] { new Vector3 (0f, 0f, -20f), new Vector3 (1f, 20f, 0f), new Vector3 (-20f, 0f, 0f), new Vector3 (0f, 0f, 20f), new Vector3 (20f, 0f, 0f) };
		var shots = sides.Select (s => Shot (Head.position + s).GetComponent<shot01> ()).ToArray ();
		Run (0.04f);
		// The direction codes 0 to 4 are expected in the same order as the offsets in sides.
		Assert.Equal (new [] { 0, 1, 2, 3, 4 }, shots.Select (s => s.direction));
	}

	[Fact]
	public void DronesInTheMiddleOfTheViewAreLocked () {
		NewGame ();
		Gen.generate (1);
		Run (0.1f);
		var drone = GameObject.Find ("drone(Clone)");
		var manager = GameObject.Find ("GameObject").GetComponent<EnemyManager> ();
		var look = drone.GetComponent<Renderer> ();
		// Looking straight at the drone for five frames locks it: its renderer gets "edge" after
		// "blank", and the manager lists it.
		Run (0.1f, () => Head.LookAt (drone.transform.position));
		Assert.True (drone.GetComponent<WorldViewtoPortView1> ().locked);
		Assert.Equal (new [] { "blank", "edge" }, look.materials.Select (m => m.name));
		Assert.Equal (new [] { drone }, manager.lockedEnemies);
		Vector3 d = drone.transform.position - Head.position;
		// (d.z, 0, −d.x) is d turned a quarter turn about y, so the drone ends up 90° off the
		// view; for example, d = (0, 0, 40) gives (40, 0, 0). Two frames later the drone is
		// unlocked, is back to one material, and the list is empty.
		Run (0.04f, () => Head.LookAt (Head.position + new Vector3 (d.z, 0f, -d.x)));
		Assert.False (drone.GetComponent<WorldViewtoPortView1> ().locked);
		Assert.Single (look.materials);
		Assert.Empty (manager.lockedEnemies);
	}

	[Fact]
	public void MissilesLeaveForEachLockedTarget () {
		NewGame ();
		Gen.generate (2);
		Run (0.1f);
		var drones = GameObject.Find ("GameObject").GetComponent<EnemyManager> ().enemies;
		Vector3 ahead = Head.position + new Vector3 (0f, 0f, 40f);
		// hold runs before every step and pins the two drones 12 units to either side of a point
		// 40 ahead, so their own flight cannot carry them off.
		System.Action hold = () => {
			drones [0].transform.position = ahead + new Vector3 (-12f, 0f, 0f);
			drones [1].transform.position = ahead + new Vector3 (12f, 0f, 0f);
		};
		// Facing +x, the drones are out of view and no missile flies.
		Head.LookAt (Head.position + new Vector3 (40f, 0f, 0f));
		Run (0.5f, hold);
		Assert.Empty (Object.FindObjectsOfType<MyBulletGo1> ());
		// Facing them with shootable off still fires nothing. Turning it on fires one missile in
		// the next frame and sets pin 13 HIGH, and 0.4 s later each locked drone has its own
		// missile.
		Gen.shootable = false;
		Head.LookAt (ahead);
		Run (0.5f, hold);
		Assert.Empty (Object.FindObjectsOfType<MyBulletGo1> ());
		Gen.shootable = true;
		Run (0.02f, hold);
		Assert.Single (Object.FindObjectsOfType<MyBulletGo1> ());
		Assert.Equal (HIGH, Pins [13]);
		Run (0.4f, hold);
		var missiles = Object.FindObjectsOfType<MyBulletGo1> ();
		Assert.Equal (2, missiles.Length);
		Run (1f, hold);
		// In FindObjectsOfType's order, the first missile is over 3 units to the left of the head
		// and the second over 3 units to the right, one heading to each drone.
		Assert.True (missiles [0].transform.position.x < Head.position.x - 3f);
		Assert.True (missiles [1].transform.position.x > Head.position.x + 3f);

		// A boss placed 60 ahead and held there gets all four parts locked within 0.5 s, and
		// missiles leave for it.
		NewGame ();
		Run (0.1f);
		Gen.boss = true;
		var boss = (GameObject)Object.Instantiate (Gen.bossObj, Head.position + new Vector3 (0f, 0f, 60f), Quaternion.identity);
		Vector3 at = boss.transform.position;
		Run (0.5f, () => boss.transform.position = at);
		Assert.Equal (4, boss.GetComponent<bossManager> ().lockedEnemyTotal);
		Assert.NotEmpty (Object.FindObjectsOfType<MyBulletGo1> ());
	}

	[Fact]
	public void SixPlayerHitsKillADroneAndThreeATurret () {
		NewGame ();
		Gen.generate (1);
		Run (0.1f);
		var drone = GameObject.Find ("drone(Clone)");
		// Untagged touches do nothing. Five Player touches leave the drone alive with totalkill at
		// 0, and the sixth destroys it and counts in both enemykilled and totalkill.
		for (int i = 0; i < 6; i++) Touch (drone, "Untagged");
		for (int i = 0; i < 5; i++) Touch (drone, "Player");
		Assert.True (drone != null);
		Assert.Equal (0, Gen.totalkill);
		Touch (drone, "Player");
		Assert.True (drone == null);
		Assert.Equal (1, Gen.enemykilled);
		Assert.Equal (1, Gen.totalkill);
		var explosion = GameObject.Find ("explosion(Clone)");
		Assert.True (explosion != null);
		// The explosion is gone within 3.1 s.
		Run (3.1f);
		Assert.True (explosion == null);

		Gen.boss = true;
		var boss = (GameObject)Object.Instantiate (Gen.bossObj, Head.position + new Vector3 (0f, 0f, 60f), Quaternion.identity);
		Run (0.04f);
		// Child 1 of the boss is a turret. It dies on its third Player touch, and totalkill
		// reaches 2.
		var turret = boss.transform.GetChild (1).gameObject;
		Touch (turret, "Player");
		Touch (turret, "Player");
		Assert.True (turret != null);
		Touch (turret, "Player");
		Assert.True (turret == null);
		Assert.Equal (2, Gen.totalkill);
	}

	[Fact]
	public void HitsCostLifeAndDeathEndsInARespawn () {
		NewGame ();
		Run (0.1f);
		var body = GameObject.Find ("HitRange").GetComponent<PlayerCollider> ();
		var damage = GameObject.Find ("Damage").GetComponent<Renderer> ();
		// From above, so its motor is on before it hits: the hit pulse still runs whole.
		Shot (body.transform.position + new Vector3 (1f, 4f, 0f));
		// Within 0.14 s the shot costs one life of 10, the Damage renderer shows a second
		// material, the hit sound plays and all four motors run.
		Run (0.14f);
		Assert.Equal (9, body.life);
		Assert.Equal (2, damage.materials.Length);
		Assert.True (body.GetComponent<AudioSource> ().isPlaying);
		Assert.All (motors, p => Assert.Equal (HIGH, Pins [p]));
		// The damage material is gone by 0.34 s, and the motors are off by 0.54 s.
		Run (0.2f);
		Assert.Single (damage.materials);
		Run (0.2f);
		Assert.All (motors, p => Assert.Equal (LOW, Pins [p]));

		// A shot whose line missed the player costs nothing when it meets the player later.
		Head.position += new Vector3 (100f, 0f, 0f);
		// The shot is fired while the head is 100 units away, so its line misses. After the head
		// comes back and 5.1 s pass, hitLine is still false.
		Run (0.02f);
		var miss = Shot (body.transform.position + new Vector3 (0f, 0f, -8f));
		Run (0.02f);
		Head.position -= new Vector3 (100f, 0f, 0f);
		Run (5.1f);
		Assert.False (miss.GetComponent<shot01> ().hitLine);
		// Setting the head 0.7 above the shot puts the player on it, yet the shot survives and
		// life stays at 9.
		Head.position = miss.transform.position + new Vector3 (0f, 0.7f, 0f);
		Run (0.04f);
		Assert.True (miss != null);
		Assert.Equal (9, body.life);
		Object.Destroy (miss);

		// At one life a shot kills. With 3 kills the score reads 300, which is 100 per kill,
		// shooting stops and every motor runs until the respawn 10.1 s later restores life and
		// shield to 10.
		body.life = 1;
		Gen.totalkill = 3;
		Shot (body.transform.position);
		Run (0.04f);
		Assert.Equal (0, body.life);
		Assert.Equal ("Your score is:300", GameObject.Find ("Score").GetComponent<TextMesh> ().text);
		Assert.False (Gen.shootable);
		Assert.All (motors, p => Assert.Equal (HIGH, Pins [p]));
		Run (10.1f);
		Assert.Equal (10, body.life);
		Assert.Equal (10, body.shieldPoint);
		Assert.True (Gen.shootable);
		// After a respawn the shield regenerates one point in 10 s, as before.
		body.shieldPoint = 5;
		Run (10f);
		Assert.Equal (6, body.shieldPoint);
		// This death spawns no EndSpace.
		Assert.True (GameObject.Find ("EndSpace(Clone)") == null);
	}

	[Fact]
	public void TheShieldTakesShotsBreaksAndRegenerates () {
		NewGame ();
		Run (0.1f);
		var shield = GameObject.Find ("Shield");
		var body = GameObject.Find ("HitRange").GetComponent<PlayerCollider> ();
		// front is the world position of the shield's sphere-collider centre: the local centre
		// turned by the shield's rotation and then added to its position.
		System.Func<Vector3> front = () => shield.transform.position + shield.transform.rotation * shield.GetComponent<SphereCollider> ().center;
		var shot = Shot (front ());
		Run (0.04f);
		// A shot at front is destroyed, leaves an impact, and takes the shield from 10 to 9, which
		// the ShieldPoint label shows. After 10 s the shield is back to 10.
		Assert.True (shot == null);
		Assert.True (GameObject.Find ("impact(Clone)") != null);
		Assert.Equal (9, body.shieldPoint);
		Assert.Equal ("9", GameObject.Find ("ShieldPoint").GetComponent<TextMesh> ().text);
		Run (10f);
		Assert.Equal (10, body.shieldPoint);
		// At 0 points the next shot breaks the shield: the shield object is destroyed and
		// shieldBreak spawns.
		body.shieldPoint = 0;
		Run (0.04f);
		Shot (front ());
		Run (0.04f);
		Assert.True (shield == null);
		Assert.True (GameObject.Find ("shieldBreak(Clone)") != null);
	}

	[Fact]
	public void TheLifeLabelFollowsThePlayersLife () {
		NewGame ();
		Run (0.1f);
		var label = GameObject.Find ("Life").GetComponent<TextMesh> ();
		// The label shows life as plain digits and catches up with a change within one frame.
		Assert.Equal ("10", label.text);
		GameObject.Find ("HitRange").GetComponent<PlayerCollider> ().life = 4;
		Run (0.02f);
		Assert.Equal ("4", label.text);
	}

	[Fact]
	public void KillingEveryTurretSinksTheBossAndClearsTheGame () {
		NewGame ();
		Run (0.1f);
		Press ();
		// After the press, stage1 is stopped and stage9 started by name, which brings the boss
		// within 2.1 s.
		Gen.StopCoroutine ("stage1");
		Gen.StartCoroutine ("stage9");
		Run (2.1f);
		var boss = GameObject.FindGameObjectWithTag ("Boss");
		var manager = boss.GetComponent<bossManager> ();
		// Looking at the boss locks all four turrets, and Assert.Equal checks that lockedEnemies
		// matches tarrets in order.
		Run (0.1f, () => Head.LookAt (boss.transform.position));
		Assert.Equal (4, manager.lockedEnemyTotal);
		Assert.Equal (manager.tarrets, manager.lockedEnemies);
		// Three Player touches kill each turret. 0.1 s later a big explosion appears, and in the
		// next second the boss sinks about 200 units.
		foreach (GameObject turret in manager.tarrets) for (int i = 0; i < 3; i++) Touch (turret, "Player");
		Run (0.1f);
		Assert.True (GameObject.Find ("bigExplosion(Clone)") != null);
		float y = boss.transform.position.y;
		Run (1f);
		Assert.InRange (boss.transform.position.y, y - 210f, y - 190f);
		var bullets = GameObject.Find ("BulletParent").transform;
		// Leftover bullets are cleared and every pin is set HIGH, so the LOW checks after 9 s
		// prove the clear switched them off.
		for (int i = 0; i < bullets.childCount; i++) Object.Destroy (bullets.GetChild (i).gameObject);
		foreach (int p in motors.Append (13)) global.digitalWrite (p, HIGH);
		Run (9f);
		string clear = GameObject.Find ("ClearTime").GetComponent<TextMesh> ().text;
		Assert.StartsWith ("Clear time: ", clear);
		// The number after the 12-character prefix is the clear time, which must lie within 0.5 s
		// before the current clock.
		Assert.InRange (float.Parse (clear.Substring (12)), Gen.time - 0.5f, Gen.time);
		Assert.False (Gen.shootable);
		Assert.All (motors.Append (13), p => Assert.Equal (LOW, Pins [p]));
		Assert.False (GameObject.Find ("MusicBoss").GetComponent<AudioSource> ().isPlaying);
		Assert.True (boss == null);
		// A manager that holds the clear track starts it on the clear.
		var clearSong = new GameObject ("MusicClear");
		clearSong.AddComponent<AudioSource> ();
		clearSong.AddComponent<audioManager> ().clear = true;
		Run (0.02f);
		// The audioManager with clear set stays silent until cleared() is called.
		Assert.False (clearSong.GetComponent<AudioSource> ().isPlaying);
		clearSong.GetComponent<audioManager> ().cleared ();
		Assert.True (clearSong.GetComponent<AudioSource> ().isPlaying);

		// In the range scene, Earth destroys only what touches it with the Boss tag.
		Scenes.Range ();
		Run (0.02f);
		var earth = GameObject.Find ("Earth");
		var other = Touch (earth, "Untagged");
		var sunk = Touch (earth, "Boss");
		Assert.True (other != null);
		Assert.True (sunk == null);
	}

	[Fact]
	public void TheVestTellsWhereShotsComeFrom () {
		NewGame ();
		Run (0.02f);
		// The motors and pin 13 are HIGH on the first frame and all LOW by one second.
		Assert.All (motors.Append (13), p => Assert.Equal (HIGH, Pins [p]));
		Run (1f);
		Assert.All (motors.Append (13), p => Assert.Equal (LOW, Pins [p]));
		Vector3 head = Head.position;
		// Shots 20 units out in +x and above drive pins 2 and 4 only. Once those are destroyed,
		// shots in −z and −x drive pins 5 and 7 only.
		var first = new [] { Shot (head + new Vector3 (20f, 0f, 0f)), Shot (head + new Vector3 (1f, 20f, 0f)) };
		Run (0.06f);
		Assert.Equal (new [] { HIGH, HIGH, LOW, LOW }, motors.Select (p => Pins [p]));
		foreach (GameObject shot in first) Object.Destroy (shot);
		var second = new [] { Shot (head + new Vector3 (0f, 0f, -20f)), Shot (head + new Vector3 (-20f, 0f, 0f)) };
		Run (0.06f);
		Assert.Equal (new [] { LOW, LOW, HIGH, HIGH }, motors.Select (p => Pins [p]));
		// The motors stop once the last shot is gone.
		foreach (GameObject shot in second) Object.Destroy (shot);
		Run (0.04f);
		Assert.All (motors, p => Assert.Equal (LOW, Pins [p]));
	}
}
