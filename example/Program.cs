// The start: builds the level and plays a short scripted run, printing the player's state after each step.
using System;
using UnityEngine;

GameObject player = Level.Build();
RessourceController resources = GameObject.FindGameObjectWithTag("GestionRessources").GetComponent<RessourceController>();

// Each step runs the engine for the given seconds in whole 0.02 s frames, so "jump" at 0.3 s is 15
// frames. It then prints the position, controller and resources.
void Step (string label, float seconds) {
	Engine.RunSeconds(seconds);
	Vector3 p = player.transform.position;
	Console.WriteLine(string.Format("{0,-10} position ({1:F2}, {2:F2}, {3:F2})  controller {4,-10} resources {5}",
		label, p.x, p.y, p.z, Level.Controller(player), resources.nombreRessources));
}

Step("start", 0.5f);
Input.SetAxis("Vertical", 1);
Step("walk", 1);
Input.SetAxis("Vertical", 0);
// A button set here counts as pressed down on the first frame of the next Step, and it stays held
// until it is set false.
Input.SetButton("Jump", true);
Step("jump", 0.3f);
Input.SetButton("Jump", false);
Step("land", 0.6f);
Input.SetButton("Ressort", true);
Step("spring", 0.8f);
Input.SetButton("Ressort", false);
Input.SetButton("DeltaPlane", true);
Step("parachute", 2);
Input.SetButton("DeltaPlane", false);
Step("glide", 4);
Input.SetAxis("Target", 1);
Step("aim", 0.5f);
Input.SetAxis("Fire", 1);
Step("throw", 1.5f);
Input.SetAxis("Fire", 0);
Input.SetAxis("Target", 0);
Step("back", 0.5f);
Input.SetAxis("Fire", 1);
Step("plane", 1);
Input.SetAxis("Fire", 0);
// Instantiate names a copy after its prefab with "(Clone)" appended, which is how the thrown plane
// is found.
Vector3 a = GameObject.Find("Avion(Clone)").transform.position;
Console.WriteLine(string.Format("{0,-10} paper plane at ({1:F2}, {2:F2}, {3:F2})", "", a.x, a.y, a.z));
