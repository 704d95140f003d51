using UnityEngine;

public class audioManager : MonoBehaviour {

	AudioSource song;
	public bool bosssong;
	public bool clear;
	// Use this for initialization
	void Start () {
		song = gameObject.GetComponent<AudioSource> ();
		// The boss and clear tracks stay silent at start. Only the normal track plays right away.
		if(bosssong || clear){

		}else{

		song.Play ();
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The boss track starts playing. Every other track stops.
	/// </summary>
	public void boss(){

		if (bosssong) {
						song.Play ();
				} else {
						song.Stop ();
				}
	}

	public void cleared(){

		if(clear){
			song.Play();
		
		}else{
			song.Stop();
		}

	}
}
