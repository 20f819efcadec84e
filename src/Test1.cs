/*
 * Test component that registers float handlers with the generic Messenger, moves itself with the
 * WASD keys, and broadcasts effect messages to EffectConsole. The handlers registered in Start are
 * removed in OnDisable. Pressing C or V sends a follow effect or a one-shot effect at this object,
 * with a callback from EffectConsole.instance.
 */
using UnityEngine;



public class Test1 : MonoBehaviour
{
    void Start()
    {
        Messenger<float>.AddListener("Cube", Execute);
        Messenger<float,float,float>.AddListener("Cube1", Execute3);
        Debug.Log("tag="+tag);
        // Logs the number of rows in _Info, which is 2, and the length of row 0, which is 5.
        Debug.Log("_Info=" + _Info.Length +"   2="+_Info[0].Length);
    }

    void OnDisable()
    {
        // Removes the handlers that Start registered, using the same keys and methods.
        Messenger<float>.RemoveListener("Cube", Execute);
        Messenger<float, float,float>.RemoveListener("Cube1", Execute3);
    }

    /// <summary>
    /// Each handler logs its first argument and deactivates this GameObject.
    /// </summary>
    void Execute(float i)
    {
        Debug.Log("aaaa" + i);
        gameObject.SetActive(false);
    }
    void Execute2(float i,float j)
    {
        Debug.Log("aaaa" + i);
        gameObject.SetActive(false);
    }
    void Execute3(float i, float j,float k)
    {
        Debug.Log("aaaa" + i);
        gameObject.SetActive(false);
    }

    public void Update()
    {
        if (Input.GetKey(KeyCode.A))
        {
            // Each held key moves the object 2 units per second along world X or Y. Opposite keys
            // cancel each other out.
            transform.position += Vector3.left * Time.deltaTime * 2.0f;
        }
        if (Input.GetKey(KeyCode.D))
        {
            transform.position += Vector3.right * Time.deltaTime * 2.0f;
        }
        if (Input.GetKey(KeyCode.W))
        {
            transform.position += Vector3.up * Time.deltaTime * 2.0f;
        }
        if (Input.GetKey(KeyCode.S))
        {
            transform.position += Vector3.down * Time.deltaTime * 2.0f;
        }

        if (Input.GetKeyDown(KeyCode.C))
        {
            Messenger<GameObject, FollowEffect, float>.Broadcast<FollowObjectEffect>(Eff_Messenger.play_followEff.ToString(),
                                                                            gameObject, FollowEffect.TLCollider, 1.0f, EffectConsole.instance.addFollowEffCallback);
        }
        if (Input.GetKeyDown(KeyCode.V))
        {
            Messenger<Vector3, EffType, float>.Broadcast<GameObject>(Eff_Messenger.play_eff.ToString(),transform.position,
                                                                EffType.eff_TLPengZhuang, 1.0f, EffectConsole.instance.addEffCallback);
        }

    }


    //0代表第几层，1，2，3属性
    public static string[][] _Info = new string[][] {new string[] {string.Empty,"额外赠送5金砖","额外赠送15金砖","额外赠送25金砖","额外赠送200金砖" },
                                                     new string[] {string.Empty,"额外赠送5金砖","额外赠送15金砖","额外赠送25金砖","额外赠送200金砖" }
    };
}
