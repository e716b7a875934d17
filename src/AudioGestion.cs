/*
 * Sets each soundObjects AudioSource either to its own volumeSonNormal entry, at Start and in
 * monteAudio, or to the shared volumeSonReduit, in baisseAudio.
 */
using UnityEngine;

public class AudioGestion : MonoBehaviour {
public GameObject[] soundObjects;
public float volumeSonReduit;
/// <summary>
/// Read at index i of soundObjects, so it needs at least as many entries as soundObjects.
/// </summary>
public float[] volumeSonNormal;
	
	// Use this for initialization
	void Start () 
	{
for(int i = 0; i < soundObjects.Length; i++)
{
soundObjects[i].GetComponent<AudioSource>().volume = volumeSonNormal[i];
}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
public void baisseAudio()
	{
for(int i = 0; i < soundObjects.Length; i++)
{
soundObjects[i].GetComponent<AudioSource>().volume = volumeSonReduit;
}	
	}
public void monteAudio()
	{
for(int i = 0; i < soundObjects.Length; i++)
{
soundObjects[i].GetComponent<AudioSource>().volume = volumeSonNormal[i];
}	
	}
}
