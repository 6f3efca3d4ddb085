/*
 * On click, id 1 and 2 call button_play.gameState with true or false, id 3 reloads scene index 0,
 * and other ids do nothing.
 */
using UnityEngine;

public class stopContinue : MonoBehaviour {
	public int id;
	public GameObject playButton;
	
	void OnMouseUp()
	{
		if(id == 1)
		{
			playButton.GetComponent<button_play>().gameState(true);
		}else if(id == 2){
			playButton.GetComponent<button_play>().gameState(false);
		}else if(id == 3){
			Application.LoadLevel(0);
		}
	}
}
