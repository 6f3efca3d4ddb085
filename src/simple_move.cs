/*
 * After waitTime seconds, records the current position and sets endpoints _limit units either side
 * of it along x or y. Update then eases the object toward one endpoint. Once it is within 0.2
 * units, it switches to the other endpoint, so it moves back and forth for as long as the object
 * exists.
 */
using UnityEngine;
using System.Collections;

public class simple_move : MonoBehaviour {
	public bool move_x = true;
	public float _limit = 1.0f;
	public float speed = 1.0f;
	public float waitTime = 2.0f;
	
	Vector3 maxPos;
	Vector3 minPos;
	Vector3 maxScale;
	Vector3 minScale;
	
	bool _stateStart;
	bool state;
	float dist;

	Vector3 target;
	
	void Start () {
		StartCoroutine(_waitTime());
	}
	
	void Update () {
		if(_stateStart == true)
		{
			if(state == false)
			{
				dist = Vector3.Distance(transform.position, maxPos);
			// Lerp by deltaTime*speed/2 moves a fraction of the remaining distance each frame, so
			// the 0.2 threshold stands in for exact arrival.
			transform.position = Vector3.Lerp(transform.position, maxPos, Time.deltaTime*speed/2);
			
			if(dist < 0.2f)
			{ 
				state = true;
			}
			
			}else{
				dist = Vector3.Distance(transform.position, minPos);
			transform.position = Vector3.Lerp(transform.position, minPos, Time.deltaTime*speed/2);
			if(dist < 0.2f)
			{
				state = false;
			}
			}
		}
	}
	
	IEnumerator _waitTime()
	{
		yield return new WaitForSeconds(waitTime);
		
		_posSet();
	}
	
	void _posSet()
	{
		if(move_x)
		{
			// For example, x = 2 with _limit = 1 gives endpoints at x = 3 and x = 1.
			maxPos = new Vector3(transform.position.x+_limit,transform.position.y,transform.position.z);
		minPos = new Vector3(transform.position.x-_limit,transform.position.y,transform.position.z);
		}else{
		maxPos = new Vector3(transform.position.x,transform.position.y+_limit,transform.position.z);
		minPos = new Vector3(transform.position.x,transform.position.y-_limit,transform.position.z);
		}
		
		_stateStart = true;
	}
}
