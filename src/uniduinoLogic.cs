/*
 * Drives Arduino output pins through Uniduino as haptic feedback, with all five pins flashed high
 * for one second after setup. Each frame, bullets under bulletParent set direction flags, and pins
 * 4, 5, 2 and 7 go high for upper, left, right and back. Damage and game over pulse those four
 * pins for 0.3 and 1 second, shot pulses pin 13, and pinLow drops all five.
 */
using UnityEngine;
using System.Collections;
using Uniduino;

public class uniduinoLogic : MonoBehaviour {

	private Arduino arduino;

	public bool frag;
	public GameObject bulletParent;
	
	
	public bool right;
		public bool left;
		public bool back;
		public bool upper;
		
		
	void Start () {
		arduino = Arduino.global;

		// Pin modes and the startup flash are set in the ConfigurePins callback that Setup is
		// given.
		arduino.Setup( ConfigurePins );

		}
	
	void ConfigurePins () {
			
			arduino.pinMode (2, PinMode.OUTPUT);
			arduino.pinMode (4, PinMode.OUTPUT);
			arduino.pinMode (7, PinMode.OUTPUT);
			arduino.pinMode (5, PinMode.OUTPUT);
			arduino.pinMode (13, PinMode.OUTPUT);
			  
			arduino.digitalWrite (13, Arduino.LOW);
			arduino.digitalWrite (2 ,Arduino.LOW);
			arduino.digitalWrite (4, Arduino.LOW);
			arduino.digitalWrite (7, Arduino.LOW);
			arduino.digitalWrite (5, Arduino.LOW);
			frag = true; 
			StartCoroutine( "started" );
		}

	IEnumerator started(){
		arduino.digitalWrite (2, Arduino.HIGH);
		arduino.digitalWrite (4, Arduino.HIGH);
		arduino.digitalWrite (7, Arduino.HIGH);
		arduino.digitalWrite (5, Arduino.HIGH);
		arduino.digitalWrite (13, Arduino.HIGH);
		yield return new WaitForSeconds(1);
		arduino.digitalWrite (2, Arduino.LOW);
		arduino.digitalWrite (4, Arduino.LOW);
		arduino.digitalWrite (7, Arduino.LOW);
		arduino.digitalWrite (5, Arduino.LOW);
		arduino.digitalWrite (13, Arduino.LOW);
	}
	
	// Update is called once per frame
	void Update () {

		// Flags are cleared every frame and rebuilt from the current bullets, so a direction stays
		// on only while some bullet still reports it.
		bool motorOn = right || left || upper || back;
		directionReset ();

		int bulletCount = bulletParent.transform.childCount;
		// With no bullets vibrate is called only once after a direction motor was on, so it stops;
		// otherwise the pins keep whatever state they were last given.
		if (bulletCount != 0 || motorOn) {
			GameObject[] bullets = new GameObject[bulletCount];
			for( int i= 0; i < bulletCount; i++){
				bullets[i] = bulletParent.transform.GetChild(i).gameObject;
				// Direction 0 and any value outside 1 to 4 set no flag.
				int direction = bullets[i].GetComponent<shot01> ().direction;
				switch (direction) {
				case 0: //正面にきているとき
					break;
				case 1: //機体の上にきているとき
					upper = true;
					break;
				case 2: //右
					right = true;
					break;
				case 3: //後
					back = true;
					break;
				case 4: //左
					left = true;
					break;
				}
			}
			// vibrate writes all four direction pins on every call, high for a set flag and low
			// otherwise, so each pin turns off once its bullets are gone.
			vibrate ();
		}

		
	}
	void directionReset(){
		right = false;
		left = false;
		upper = false;
		back = false;
	}

	void vibrate(){

		if (upper == true) {
			arduino.digitalWrite (4, Arduino.HIGH);
			} else {
			arduino.digitalWrite (4, Arduino.LOW);
		}
		if (left == true) {
			arduino.digitalWrite (5, Arduino.HIGH);
		} else {
			arduino.digitalWrite (5, Arduino.LOW);
		}
		if (right == true) {
			arduino.digitalWrite (2, Arduino.HIGH);
		} else {
			arduino.digitalWrite (2, Arduino.LOW);
		}
		if (back == true) {
			arduino.digitalWrite (7, Arduino.HIGH);
			} else {
			arduino.digitalWrite (7, Arduino.LOW);
			}

	}

	/// <summary>
	/// Clears the direction flags and starts the 0.3-second pulse on the four direction pins,
	/// leaving pin 13 alone.
	/// </summary>
	public void damage(){
		// The pulse is left whole when the bullet that hit was the last one.
		directionReset ();
		StartCoroutine ("damaged");
	}

	IEnumerator damaged(){
		arduino.digitalWrite (2, Arduino.HIGH);
		arduino.digitalWrite (4, Arduino.HIGH);
		arduino.digitalWrite (7, Arduino.HIGH);
		arduino.digitalWrite (5, Arduino.HIGH);
		yield return new WaitForSeconds(0.3f);
		arduino.digitalWrite (2, Arduino.LOW);
		arduino.digitalWrite (4, Arduino.LOW);
		arduino.digitalWrite (7, Arduino.LOW);
		arduino.digitalWrite (5, Arduino.LOW);
	}
	/// <summary>
	/// Works like damage but with a one-second pulse; PlayerCollider calls it when life reaches
	/// zero.
	/// </summary>
	public void gameOver(){
		directionReset ();
		StartCoroutine ("gameover");
	}

	IEnumerator gameover(){
		arduino.digitalWrite (2, Arduino.HIGH);
		arduino.digitalWrite (4, Arduino.HIGH);
		arduino.digitalWrite (7, Arduino.HIGH);
		arduino.digitalWrite (5, Arduino.HIGH);
		yield return new WaitForSeconds (1);
		arduino.digitalWrite (2, Arduino.LOW);
		arduino.digitalWrite (4, Arduino.LOW);
		arduino.digitalWrite (7, Arduino.LOW);
		arduino.digitalWrite (5, Arduino.LOW);
	}

	/// <summary>
	/// Pulses pin 13 alone for 0.1 seconds, leaving the direction pins as they are.
	/// </summary>
	public void shot(){
		StartCoroutine ("shoot");
	}
	
	IEnumerator shoot(){
		arduino.digitalWrite (13, Arduino.HIGH);
		yield return new WaitForSeconds(0.1f);
		arduino.digitalWrite (13, Arduino.LOW);
	}

	/// <summary>
	/// Writes all five pins low in one call; the next Update that sees bullets or a lit direction
	/// drives the direction pins again.
	/// </summary>
	public void pinLow(){
		arduino.digitalWrite (2, Arduino.LOW);
		arduino.digitalWrite (4, Arduino.LOW);
		arduino.digitalWrite (7, Arduino.LOW);
		arduino.digitalWrite (5, Arduino.LOW);
		arduino.digitalWrite (13, Arduino.LOW);
	}
}
