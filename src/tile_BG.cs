/*
 * Picks a random background texture on start and, while tileState is set, scrolls it diagonally.
 * soundPlay lets other scripts play one of six indexed clips, gated by the sound icon's soundOn
 * flag.
 */
using UnityEngine;

public class tile_BG : MonoBehaviour {
	
	public Texture[] texture;
	public AudioClip[] audioClip;	
	public bool tileState = true;
	
	public GameObject sound;
	
	float scrollOffset = -0.1f;
	
	void Start () {
		// The integer Random.Range excludes its upper bound, so every texture index is valid.
		renderer.material.mainTexture = texture[Random.Range(0,texture.Length)];
	}
	
	
	void Update () {
		if(tileState)
		{
		// The offset grows per frame, not per second, so scroll speed follows the frame rate.
		scrollOffset +=0.002f;
		renderer.material.mainTextureOffset = new Vector2(scrollOffset,scrollOffset);
		}
	}
	
	public void soundPlay(int num)
	{
		// Numbers outside 0–5 leave the previous clip assigned, so it is played again.
		if(num == 0){
		gameObject.audio.clip = audioClip[0];
		}else if(num == 1){
		gameObject.audio.clip = audioClip[1];
		}else if(num == 2){
			gameObject.audio.clip = audioClip[2];
		}else if(num == 3){
			gameObject.audio.clip = audioClip[3];
		}else if(num == 4){
			gameObject.audio.clip = audioClip[4];
		}else if(num == 5){
			gameObject.audio.clip = audioClip[5];
		}
		
		if(sound.GetComponent<soundSet>().soundOn)
		gameObject.audio.Play();
	}
}
