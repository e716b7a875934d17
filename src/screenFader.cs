using UnityEngine;

public class screenFader : MonoBehaviour {
	
	//Permet les tompteurs de scène
	private int currentScene;
	
	//Variable pour faire le fer to black
	private bool fadeToBlack = false;
	
	//Ecran noir d'intro et d'outro
	public GameObject fadeToBlackPrefab;
	
	//Vitesse du fade
	public float fadeSpeed = 1.5f;
	
	//Scene qui comment
	private bool sceneStarting = true;
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnTriggerEnter(Collider col){
		if(col.tag == "Player"){
		fadeToBlack = true;
		}
	}
	// Update is called once per frame
	void Update () {
		
		
		
		if(sceneStarting){
			StartScene();
		}
		
		if(fadeToBlack){
			// Darkening ends the opening fade, so the two never pull against each other.
			sceneStarting = false;
			FadeToBlack();
			// Loads the next scene when alpha reaches 0.9; nothing loads after the last scene.
			currentScene = Application.loadedLevel;
			// The Lerp approaches alpha 1 without reaching it, so the threshold is set at 0.9.
			if(fadeToBlackPrefab.guiTexture.color.a >= 0.9f){
				if(currentScene + 1 < Application.levelCount){					
					Application.LoadLevel(currentScene+1);
				}
				fadeToBlack = false;
			}
		}
		
	}
	
	
	void Awake() {
		// Stretches the overlay to the screen size at load.
		fadeToBlackPrefab.guiTexture.pixelInset = new Rect (0f, 0f, Screen.width, Screen.height);
	}
	
	void FadeToClear()
	{
		fadeToBlackPrefab.guiTexture.color = Color.Lerp(fadeToBlackPrefab.guiTexture.color, Color.clear, fadeSpeed * Time.deltaTime);
	}
	
	void FadeToBlack ()
	{
		fadeToBlackPrefab.guiTexture.enabled = true;
		fadeToBlackPrefab.guiTexture.color = Color.Lerp(fadeToBlackPrefab.guiTexture.color, Color.black, fadeSpeed * Time.deltaTime);
	}
	
	void StartScene ()
	{
		FadeToClear();
		
		// The Lerp never reaches clear, so the color snaps to clear at 0.05.
		if(fadeToBlackPrefab.guiTexture.color.a <= 0.05f)
		{
			print ("clear fini");
			fadeToBlackPrefab.guiTexture.color = Color.clear;
			fadeToBlackPrefab.guiTexture.enabled = false;
			
			sceneStarting = false;
		}
		
	}
	
	//Appele pour faire le noir
	public void EndScene ()
	{
		// Only the flag matters; Update runs the fade.
		fadeToBlackPrefab.guiTexture.enabled = true;
		fadeToBlack = true;
	}
	
	public void setFadeTrue(){
		fadeToBlack = true;
	}
	
}
