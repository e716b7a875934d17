using UnityEngine;

public class Tutoriel : MonoBehaviour {

    private UISprite Sprite;

    public string Type;

	void Start () {
        Sprite = GetComponent<UISprite>();
    }
	
    public void OuvrirTutoriel(string pSpriteName)
    {
        print(pSpriteName);
        Sprite.spriteName = pSpriteName;
        Type = pSpriteName;
        // Enabling the TweenPosition starts the slide into view; a tween that is already enabled
        // is left alone.
        if(!gameObject.GetComponent<TweenPosition>().enabled)
        {
            
            gameObject.GetComponent<TweenPosition>().enabled = true;
        }
    }

    public void FermerTutoriel()
    {
        // An empty Type means no tutorial is open.
        Type = string.Empty;
        gameObject.GetComponent<TweenPosition>().PlayReverse();
    }
}
