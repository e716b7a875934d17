/*
 * Drives menu navigation with a keyboard or gamepad over NGUI buttons. The main menu maps stick
 * directions to the fixed buttons 0, 1 and 2. An open window instead cycles through its own button
 * list one step per stick push. The highlighted button gets the Hover state and every other button
 * gets Normal. Jump sends OnClick to the highlighted button, Retour closes the open window and
 * restores the main menu buttons, and the quit key exits only while the quit window is open.
 */
using UnityEngine;

public class InterfaceController : MonoBehaviour {
	public LevelController controlleur;
	GameObject fenetreActive;
	/// <summary>
	/// Buttons of the main menu; boutons falls back to this list whenever a window closes.
	/// </summary>
	public UIButton[] boutonsMenu;
	UIButton[] boutons;
	public UIButton boutonActif;
	int indexBouton;
	
	public GameObject fenetreCredit;
	public GameObject fenetreQuitter;

	public UILabel CreditLabel;

	bool credits;
	bool quitter;
	bool menuPrincipal=true;
	bool stickTenu;
	// Use this for initialization
	void Start () {
		boutons = boutonsMenu;
		boutonActif = boutons[0];
		activerBouton();
	}

	/// <summary>
	/// Needs at least one entry, since boutons[0] is read right away.
	/// </summary>
	public void changerBoutons(UIButton[] nouveauxBoutons)
	{
		boutons = nouveauxBoutons;
		indexBouton = 0;
		boutonActif = boutons[0];
		activerBouton();
	}
	
	// Update is called once per frame
	void Update () {

		// While the quit window is open, Jump clicks nothing and only the quit key acts.
		if(Input.GetButtonDown("Jump") && boutonActif != null && !quitter)
		{
			boutonActif.SendMessage("OnClick");
		}
		
		if( Input.GetButtonDown("Quitter") || Input.GetKeyDown("joystick button 6" ))
		{
			if(quitter)
			{
				print ("quit");
				Application.Quit();
			}
		}	
		if( Input.GetButtonDown("Retour") || Input.GetKeyDown("joystick button 1"))
		{

			fermerFenetre(fenetreActive);
			
			
		}	
		// A held stick counts as one push.
		bool stickPousse = !stickTenu;
		stickTenu = Input.GetAxisRaw("Vertical") != 0 || Input.GetAxisRaw("Horizontal") != 0;
		// In the credits window the stick is ignored and the current button is highlighted again
		// each frame.
		if(credits)
		{
			boutonActif = boutons[indexBouton];
			activerBouton();	
		}
		else
		{	
			if(!menuPrincipal)
			{
				
				// The selection moves one step per push of the stick and wraps at both ends.
				if(stickPousse && (Input.GetAxisRaw("Vertical")>0 || Input.GetAxisRaw("Horizontal") > 0))
				{
					indexBouton++;
					if(indexBouton > boutons.Length-1)
					{
						indexBouton = 0;
					}
					boutonActif = boutons[indexBouton];
					activerBouton();
				}
				if(stickPousse && (Input.GetAxisRaw("Vertical")<0 || Input.GetAxisRaw("Horizontal")<0))
				{
					indexBouton--;
					if(indexBouton < 0)
					{
						indexBouton = boutons.Length-1;
					}
					boutonActif = boutons[indexBouton];
					activerBouton();
				}	
			}
			else
			{
				// GetAxis is used here, not single pushes, so holding a direction highlights the
				// same button again each frame. Up gives button 0, left 1 and right 2, so the list
				// needs at least three buttons.
				if(Input.GetAxis("Vertical") > 0)
				{
					boutonActif = boutons[0];
					activerBouton();
				}
				if(Input.GetAxis("Horizontal") < 0)
				{
					boutonActif = boutons[1];
					activerBouton();
				}
				if(Input.GetAxis("Horizontal") > 0)
				{
					boutonActif = boutons[2];
					activerBouton();
				}
			}		
		}
	}
	
	
	
	void activerBouton()
	{
		if(boutonActif != null)
		{
			boutonActif.SetState(UIButtonColor.State.Hover, true);
		}
		// Every other button goes back to Normal, so only one is highlighted at a time.
		foreach(UIButton bouton in boutons)
		{
			if(bouton != boutonActif)	
			{
				bouton.SetState(UIButtonColor.State.Normal, true);
			}
		}	
	}
	
	public void ChargerNiveau(BoutonNiveau bouton)
	{
		print (bouton);
		print (bouton.NiveauBouton.GetType());
		
		int indexNiveau = 0;
		
		// If the level has no entry, TryGetValue leaves indexNiveau at 0 and scene 0 loads.
		controlleur.Indexes.TryGetValue(bouton.NiveauBouton, out indexNiveau);
		
		Application.LoadLevel(indexNiveau);
	}

	public void ouvrirFenetre(GameObject prefab)
	{
		// The old window is closed first: closing resets menuPrincipal, credits and quitter.
		fermerFenetre(fenetreActive);
		if(prefab == fenetreCredit)
		{		
			credits = true;
		}
		else
		{	
			credits = false;
		}

		if(prefab == fenetreQuitter)
		{		
			quitter = true;
		}
		else
		{			
			quitter = false;
		}
		menuPrincipal=false;
		prefab.SetActive(true);
		fenetreActive = prefab; 
	
		
	}

	public void fermerFenetre(GameObject prefab)
	{
		// A null window, as when nothing is open, leaves the state untouched.
		if(prefab != null)
		{
			prefab.SetActive(false);
			fenetreActive = null;
			boutons = boutonsMenu;
			indexBouton = 0;
			boutonActif = boutons[0];
			activerBouton();	
			menuPrincipal = true;
			credits = false;
			quitter = false;
			
		}
	}
	public void quitterJeu()
	{
		Application.Quit();
	}
}
