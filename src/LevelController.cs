using UnityEngine;
using System.Collections.Generic;

public class LevelController : MonoBehaviour 
{
	public enum Niveau
	{
		Menu,
		Niveau1,
		Niveau2,
		Niveau3,
	}
	
	public Dictionary<Niveau, int> Indexes;
	
	// Use this for initialization
	void Start () 
	{
		// Indexes is built in Start, so ChargerNiveau must not run before this Start.
		Indexes = new Dictionary<Niveau, int>();
		
		Indexes.Add(Niveau.Menu, 0);
		Indexes.Add(Niveau.Niveau1, 1);
		Indexes.Add(Niveau.Niveau2, 2);
		Indexes.Add(Niveau.Niveau3, 3);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
