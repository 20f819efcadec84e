using UnityEngine;

public class test_uv : MonoBehaviour
{

    public float x1speed = 0.0f;
    public float y1speed = 0.0f;
    Vector2 v1;

    // Use this for initialization
    void Start()
    {
        v1 = Vector2.zero;
    }

    // Update is called once per frame
    void Update()
    {
        // Each frame adds fixedDeltaTime times speed, so the scroll rate follows the frame count.
        v1.x += Time.fixedDeltaTime * x1speed;
        v1.y += Time.fixedDeltaTime * y1speed;
        // Only material slot 0 scrolls.
        GetComponent<Renderer>().materials[0].mainTextureOffset = v1;
    }
}
