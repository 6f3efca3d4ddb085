/*
 * Toggles a shared soundOn flag on click and swaps between two textures. It also starts or stops
 * the audio on the "title" and "boardBG" objects when they exist. Other scripts check soundOn
 * before playing any sound.
 */
using UnityEngine;

public class soundSet : MonoBehaviour {
	
	public Texture[] setTexture;
	
	public bool soundOn = true;
	
	void Start () {
	
		// setTexture[0] shows the on state and setTexture[1] the off state, so the array needs at
		// least two entries.
		renderer.material.mainTexture = setTexture[0];
	}
	
	void OnMouseUp()
	{
		if(!soundOn){
		soundOn = true;
		renderer.material.mainTexture = setTexture[0];
			
			if(GameObject.Find("title") != null)
			GameObject.Find("title").audio.Play();
			
			if(GameObject.Find("boardBG") != null)
			GameObject.Find("boardBG").audio.Play();
			
		}else{
		soundOn = false;
		renderer.material.mainTexture = setTexture[1];
		
			if(GameObject.Find("title") != null)
			GameObject.Find("title").audio.Stop();
			
			if(GameObject.Find("boardBG") != null)
			GameObject.Find("boardBG").audio.Stop();
		}
	}
}
