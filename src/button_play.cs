using UnityEngine;

/// <summary>
/// Play button; a click while the game runs picks a candy at random and spawns the score popup.
/// </summary>
public class button_play : MonoBehaviour {
	public GameObject scoreObj;
	public float[] candyScore;
	
	public int clickbtnID;
	public float addScore;
	
	bool stopState;
	
	void OnMouseUp () {
		if(!stopState)
		{
			clickbtnID = Random.Range(0,candyScore.Length);
			addScore = candyScore[clickbtnID];
			Instantiate(scoreObj, transform.position, transform.rotation);
		}
	}
	
	/// <summary>
	/// True stops the game, false continues it.
	/// </summary>
	public void gameState(bool stop)
	{
		stopState = stop;
	}
}
