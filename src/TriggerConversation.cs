/*
 * A one-shot dialogue trigger. On the first entry it lowers the audio through AudioGestion and
 * starts a coroutine. The coroutine shows each entry of Textes in turn and plays the matching
 * Clips entry when one is set. It holds the text for the matching Temps entry, closes the box and
 * waits one more second before the next text. Audio is raised again only after the last text.
 * Temps and Clips are read with the same index as Textes.
 */
using UnityEngine;
using System.Collections;

public class TriggerConversation : MonoBehaviour {

	public Dialogue ObjetDialogue;
	public string[] Textes;
	public float[] Temps;
    public AudioClip[] Clips;

    public GameObject LNL;
    public GameObject Player;
    public GameObject AudioGestion;

    //Utilisation One Shot
	private bool wasTriggered;
	
	void OnTriggerEnter(Collider Col)
	{
        // Any collider sets this off, not only the player.
        if (!wasTriggered)
        {
            StartCoroutine("Dialogue");
            this.AudioGestion.GetComponent<AudioGestion>().baisseAudio();
            wasTriggered = true;
        }
	}

    IEnumerator Dialogue()
    {
        int index = 0;
        foreach (string Texte in Textes)
        {
            ObjetDialogue.OuvrirDialogue(Texte);
            if (this.Clips[index] != null)
            {
                this.ObjetDialogue.gameObject.GetComponent<AudioSource>().clip = this.Clips[index];
                this.ObjetDialogue.gameObject.GetComponent<AudioSource>().Play();
            }
            // Two texts with Temps 3 and 2 take 3+1+2+1 = 7 seconds before monteAudio runs.
            yield return new WaitForSeconds(Temps[index]);
            ObjetDialogue.FermerDialogue();
            yield return new WaitForSeconds(1);
            index++;
        }
        this.AudioGestion.GetComponent<AudioGestion>().monteAudio();
        yield return null;
       
    }
    /// <summary>
    /// Turns player control on or off, and in both cases resets the forward and speed animator
    /// values so the character stops animating.
    /// </summary>
    void activeChar(bool state)
    {
        this.Player.GetComponent<PlayerController>().enabled = state;
        this.Player.GetComponent<Animator>().SetBool("forward", false);
        this.Player.GetComponent<Animator>().SetFloat("speed", 0);

    }
}
