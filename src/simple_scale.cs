/*
 * Stores the starting scale on Start. After waitTime seconds it builds max and min scales _limit
 * percent above and below that scale on each enabled axis. Update then eases the scale toward max,
 * then toward min, flipping direction near each bound.
 */
using UnityEngine;
using System.Collections;

public class simple_scale : MonoBehaviour {
	public bool scale_x = true;
	public bool scale_y = false;
	public float _limit = 10.0f;
	public float speed = 1.0f;
	public float waitTime = 2.0f;
	
	Vector3 defScale;
	Vector3 maxScale;
	Vector3 minScale;
	
	bool state;
	bool scaleState;
	float _limitX;
	float _limitY;
	
	void Start () {
		// Captured before the wait so the percentages are based on the original scale.
		defScale = transform.localScale;
		
		StartCoroutine(_waitTime());
	}
	
	void Update () {
		if(scaleState)
		{
			if(!state)
			{
				transform.localScale = Vector3.Lerp(transform.localScale, maxScale, Time.deltaTime*speed/2);
				
				// Lerp never reaches maxScale exactly, so x flips within 0.1 of it.
				if(transform.localScale.x > maxScale.x - 0.1f || transform.localScale.y-0.1f > maxScale.y)
				{
					state = true;
				}
				
			}else{
				transform.localScale = Vector3.Lerp(transform.localScale, minScale, Time.deltaTime*speed/2);
				
				if(transform.localScale.x < minScale.x + 0.1f || transform.localScale.y+0.1f < minScale.y)
				{
					state = false;
				}
			}
		}
	}
	
	IEnumerator _waitTime()
	{
		yield return new WaitForSeconds(waitTime);
		
		_scaleSet();
	}
	
	void _scaleSet()
	{
		if(scale_x)
		{
			_limitX = _limit;
		}else{
			_limitX = 0;
		}
		
		if(scale_y)
		{
			_limitY = _limit;
		}else{
			_limitY = 0;
		}
		
		// _limit is a percentage: default x of 2 with _limit 10 gives max 2.2 and min 1.8. A
		// disabled axis uses 0 and keeps its default.
		maxScale = new Vector3(defScale.x+defScale.x*_limitX/100,defScale.y+defScale.y*_limitY/100,defScale.z);
		minScale = new Vector3(defScale.x-defScale.x*_limitX/100,defScale.y-defScale.y*_limitY/100,defScale.z);
		
		scaleState = true;
	}
}
