/*
 * Scrolls the main texture vertically by shifting its offset every frame.
 */
using UnityEngine;

public class texturescroll : MonoBehaviour
{
    public float scrollSpeed = 0.5f;

    void Start()
    {
    }

    void Update()
    {
        // After 2 seconds at speed 0.5, offset is 1.
        float offset = Time.time * scrollSpeed;
        renderer.material.SetTextureOffset("_MainTex", new Vector2(0, offset));
    }
}
