/*
 * Spawns a candy copy at a fixed point and picks its texture and target from button_play's
 * clickbtnID. After half a second it moves this object to a fixed spot, shows button_play's
 * addScore as text, floats it upward and destroys it one second later. Update eases both the text
 * and the candy toward their targets each frame. For ID 3 the candy flies to the "cat" object; on
 * arrival it plays sound 3 through tile_BG, spawns the cat effect and is removed. Any other ID
 * lets it drop three units until its two-second timer destroys it.
 */
using UnityEngine;
using System.Collections;

public class scoreFlash : MonoBehaviour {
	public GameObject star;
	public GameObject cateffect;
	public float tarPosY;
	public GameObject candyCopy;
	GameObject candy;
	Vector3 tarCandyPos;
	Vector3 catEffectPos;
	public Texture[] candyTxt;
	
	Vector3 tarPos;
	
	bool moveState = false;
	bool moveCandyState;
	
	float score;
	
	GameObject cat;
	
	int clickbtnID;
	
	GameObject bgObj;
	
	GameObject sound;
	
	void Start () {
		StartCoroutine(creatScore());
		
		bgObj = GameObject.Find("BG");
		
		sound = GameObject.Find("soundIcon");
	}
	
	void Update () {
		if(moveState)
		{
		// Lerp with factor 2*deltaTime covers a fixed fraction of the remaining gap each frame, so
		// the text slows as it nears tarPos rather than stopping exactly on it.
		transform.position = Vector3.Lerp(transform.position, tarPos, 2.0f*Time.deltaTime);
		}
		
		if(moveCandyState)
		{
			candy.transform.position = Vector3.Lerp(candy.transform.position, tarCandyPos, 2.0f*Time.deltaTime);
			
			if(clickbtnID == 3)
			{
				// Because Lerp only approaches the target, arrival is judged by a 0.5-unit
				// distance threshold.
				if(Vector3.Distance(candy.transform.position, tarCandyPos) < 0.5f)
				{
					bgObj.GetComponent<tile_BG>().soundPlay(3);
					moveCandyState = false;
					Instantiate(cateffect, catEffectPos, transform.rotation);
					Destroy(candy);
				}
			}
		}
	}
	
	IEnumerator creatScore()
	{
		// Read once when the coroutine starts, so later changes on button_play do not affect this
		// flash.
		clickbtnID = GameObject.Find("button_play").GetComponent<button_play>().clickbtnID;
		
		candy = Instantiate(candyCopy,new Vector3(0,0,-1.6f), transform.rotation) as GameObject;
		candy.transform.position = new Vector3(6.8f,11.6f,candy.transform.position.z);
		
		if(clickbtnID == 3)
		{
			Vector3 catPos = GameObject.Find("cat").transform.position;
			
			tarCandyPos = new Vector3(catPos.x,catPos.y - 0.8f,catPos.z);
			
			// The effect sits one unit further along z than the candy's target.
			catEffectPos = new Vector3(catPos.x,catPos.y - 0.8f,catPos.z+1);
		}
		else{
		// For example, starting at (6.8, 11.6), the candy's target is (6.8, 8.6).
		tarCandyPos = new Vector3(candy.transform.position.x,candy.transform.position.y-3,candy.transform.position.z);
		}
		
		// IDs outside 0–3 keep the prefab's own texture.
		if(clickbtnID == 0)
		{
			candy.renderer.material.mainTexture = candyTxt[0];
		}
		else if(clickbtnID == 1)
		{
			candy.renderer.material.mainTexture = candyTxt[1];
		}
		else if(clickbtnID == 2)
		{
			candy.renderer.material.mainTexture = candyTxt[2];
		}
		else if(clickbtnID == 3)
		{
			candy.renderer.material.mainTexture = candyTxt[3];
		}
		
		Instantiate(star, new Vector3(6.8f,11.6f,0), transform.rotation);
		
		moveCandyState = true;
		
		// A fallback timer; for ID 3 the arrival check in Update may remove the candy sooner.
		Destroy(candy, 2f);
		
		yield return new WaitForSeconds(0.5f);		
		
		transform.position = new Vector3(6.45f,9.05f,0);
		transform.localRotation = Quaternion.Euler(0,180,0);
		score = GameObject.Find("button_play").GetComponent<button_play>().addScore;
		
		// Positive scores get a leading "+"; zero and negatives print as-is.
		if(score > 0)
			gameObject.GetComponent<TextMesh>().text = "+" + score;
		else
			gameObject.GetComponent<TextMesh>().text = score + "";
		
		tarPos = new Vector3(transform.position.x,transform.position.y+tarPosY,transform.position.z);
		
		moveState = true;
		
		if(sound.GetComponent<soundSet>().soundOn)
			gameObject.audio.Play();
		
		// The text lives about 1.5 seconds after Start in total, counting the 0.5-second wait.
		Destroy(gameObject,1);
	}
}
