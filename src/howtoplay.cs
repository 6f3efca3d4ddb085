/*
 * A clickable pair of objects: pressing plays a sound, releasing hides this object, shows otherObj
 * and restores its scale.
 */
using UnityEngine;

public class howtoplay : MonoBehaviour {
	
	public GameObject otherObj;
	Vector3 defScale;
	GameObject bgObj;
	public bool first=true;

	void Start () {
		defScale=transform.localScale;
		
		// Only the first object hides its partner at start, so one shows.
		if(first){ otherObj.SetActive(false); }
		
		bgObj=GameObject.Find ("BG");
	}
	
	void OnMouseDown () {
		if(first){
			bgObj.GetComponent<tile_BG>().soundPlay (0);
			// Shrinks x and y by 10%, so 1.0 becomes 0.9; z is set to 1.
			transform.localScale=new Vector3 (transform.localScale.x-transform.localScale.x*0.1f,transform.localScale.y-transform.localScale.y*0.1f,1);
		}
		else{ bgObj.GetComponent<tile_BG>().soundPlay (1);}
	}
	
	void OnMouseUp () {
		gameObject.SetActive(false);
		otherObj.SetActive(true);
		transform.localScale=defScale;
	}
}
