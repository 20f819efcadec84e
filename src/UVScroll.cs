/*
 * Scrolls the main texture of one of the renderer's materials by adding to an offset every frame.
 */
using UnityEngine;

public class UVScroll : MonoBehaviour
{

    public float xspeed = 0.0f;
    public float yspeed = 0.0f;
    Vector2 v2;
    /// <summary>
    /// Chooses which entry of renderer.materials to scroll; the default of 1 needs at least two
    /// materials.
    /// </summary>
    public int index = 1;

    Renderer renderer = null;

    // Use this for initialization
    void Start()
    {

        v2 = Vector2.zero;
        renderer = transform.GetComponent<Renderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // The step per frame is fixedDeltaTime times speed, not the frame time. With
        // fixedDeltaTime 0.02 and xspeed 1, the offset gains 0.02 on every rendered frame.
        v2.x += Time.fixedDeltaTime * xspeed;
        v2.y += Time.fixedDeltaTime * yspeed;

        renderer.materials[index].mainTextureOffset = v2;
    }
}
