using UnityEngine;
using System.Collections;

public class lumierePipes : MonoBehaviour {
	
	public GameObject[] lumieres;
	int nombreLumiere;
	bool isOpen;
	
	// Use this for initialization
	void Start () {
		nombreLumiere = lumieres.Length;
		closeLumiere();
		
	}
	
	// Update is called once per frame
	void Update () {
		// isOpen is read from openSwitchDoor each frame, and the blink loop depends on it. Once
		// the door closes again, the closed blink starts again.
		bool etaitOuvert = isOpen;
		isOpen = GetComponent<openSwitchDoor>().isOpen;
		if(etaitOuvert && !isOpen)
			closeLumiere();
	}
	
	void activeLumiere(){
		// Halos are lit one at a time, 0.5 seconds apart.
		StartCoroutine("Wait", 0.5f);
	}
	
	void closeLumiere(){

		for (int i = 0; i < nombreLumiere; i++) {
			// Child 0 holds the first halo and child 1 the second.
			GameObject cercle = lumieres[i].transform.GetChild(0).gameObject;
			(cercle.GetComponent("Halo") as Behaviour).enabled = false;
			
			if(!isOpen){
				GameObject cercle2 = lumieres[i].transform.GetChild(1).gameObject;
				(cercle2.GetComponent("Halo") as Behaviour).enabled = false;
			}
		}
		
		activeLumiere();
	}
	
	IEnumerator Wait(float time) {
		for (int i = 0; i < nombreLumiere; i++) {
			yield return new WaitForSeconds(time);
			GameObject cercle = lumieres[i].transform.GetChild(0).gameObject;
			(cercle.GetComponent("Halo") as Behaviour).enabled = true;
			}
		
		// Closed blinks forever by calling closeLumiere, which restarts Wait.
		if(!isOpen){
			yield return new WaitForSeconds(time);
			closeLumiere();
		}
		else{
			// Once open, every child 0 halo goes off and every child 1 halo stays lit.
			for (int i = 0; i < nombreLumiere; i++) {
			GameObject cercleR = lumieres[i].transform.GetChild(0).gameObject;
			(cercleR.GetComponent("Halo") as Behaviour).enabled = false;
			GameObject cercleV = lumieres[i].transform.GetChild(1).gameObject;
			(cercleV.GetComponent("Halo") as Behaviour).enabled = true;
		}
		}
		}
		
	}
