using UnityEngine;
using System;

[System.Serializable]
public partial class texturescroll : MonoBehaviour
{
    public float scrollSpeed;
    public texturescroll() => scrollSpeed = 0.5f;
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // Derived from elapsed time, not per-frame deltas: speed 0.5 at 4s gives offset 2.0.
        float offset = Time.time * this.scrollSpeed;
        this.renderer.material.SetTextureOffset("_MainTex", new Vector2(0, offset));
    }

    public virtual void Main()
    {
    }
}
