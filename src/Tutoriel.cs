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
        // Enabling the TweenPosition starts the slide into view; Play turns it forward again
        // after a close played it in reverse.
        if(!gameObject.GetComponent<TweenPosition>().enabled)
        {
            
            gameObject.GetComponent<TweenPosition>().enabled = true;
        }
        gameObject.GetComponent<TweenPosition>().Play();
    }

    public void FermerTutoriel()
    {
        // An empty Type means no tutorial is open.
        Type = string.Empty;
        gameObject.GetComponent<TweenPosition>().PlayReverse();
    }
}
