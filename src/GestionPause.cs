using UnityEngine;

public class GestionPause : MonoBehaviour {
	public GameObject PauseWindow;


	// Update is called once per frame
	void Update () {
		// Joystick button 7 also toggles pause, alongside the Pause input.
		if (Input.GetButtonDown("Pause") || Input.GetKeyDown("joystick button 7"))
		{		
			TogglePause();
		}
		if(PauseWindow.activeSelf)
		{
			if(Input.GetKeyDown("joystick button 1") || Input.GetButtonDown("Retour"))
			{
				TogglePause();
			}
			// Button 6 leaves to scene 0 as RetourMenu does, with the pause toggled off first.
			if(Input.GetKeyDown("joystick button 6"))
			{
				RetourMenu();
			}
		}
		
	}

	public void TogglePause()
	{
		print ("toggle pause " + !PauseWindow.activeSelf);
		PauseWindow.SetActive(!PauseWindow.activeSelf);
		if(PauseWindow.activeSelf)
		{
			// A timeScale of 0 freezes physics, WaitForSeconds and deltaTime-based movement, but
			// not the unscaled input polled here.
			Time.timeScale = 0;
		}
		else
		{
			Time.timeScale = 1;
		}
	}

	public void RetourMenu()
	{
		print ("retour");
		TogglePause();
		Application.LoadLevel(0);
	}



}
