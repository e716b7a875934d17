/*
 * Sets the panel's sprite by name and slides it in with its TweenPosition; a click on the panel
 * plays the tween backward to close it.
 */
using UnityEngine;

public class Dialogue : MonoBehaviour {
	public float TempsTransition = 1;

	public void OuvrirDialogue(string pSprite)
	{
		print(pSprite);
		GetComponent<UISprite>().spriteName = pSprite;
		
		if (!gameObject.GetComponent<TweenPosition>().enabled)
		{
			gameObject.GetComponent<TweenPosition>().enabled = true;
		}
		gameObject.GetComponent<TweenPosition>().Play();
	}
	
	void OnClick()
	{
		FermerDialogue();
	}
	
	public void FermerDialogue()
	{	
		
		// Reversing the tween brings the panel back to the tween's starting position.
		gameObject.GetComponent<TweenPosition>().PlayReverse();

	}
	
}
