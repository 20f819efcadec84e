/*
 * Shows short text tips by cloning a prefab under a UI parent, holding it still for one second,
 * sliding it upward with DOTween, and destroying it three seconds after the slide starts. Both
 * openTips overloads start coroutines. One overload picks the parent from the first available HUD
 * controller, and the other uses the given parent. Both share obj, so opening a new tip removes
 * the one still showing. closeDownTips destroys downTipsObj when it is set.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class MyTips : MonoBehaviour
{
    public static MyTips Instance;
    public void Awake()
    {
        Instance = this;
        // A missing prefab is only logged here; openTips1 would then fail when it instantiates.
        if (!tips)
        {
            Debug.LogError("Tips is null!!!");
        }
    }


    public GameObject tips;
    public GameObject chengjiuTips;

    GameObject obj;
    public void openTips(string str)
    {
        StartCoroutine(openTips1(str));
    }

    public void openTips(Transform parent, string str)
    {
        StartCoroutine(openTips1(parent, str));
    }

    public IEnumerator openTips1(string str)
    {
        // Only one tip is kept at a time; a previous tip still on screen is destroyed at once.
        if (obj != null)
        {
            UnityEngine.Object.Destroy(obj);
        }
        obj = (GameObject)UnityEngine.Object.Instantiate(tips,Vector3.zero,Quaternion.identity);
        // getParent returns null when no HUD controller exists, which leaves the tip at the scene
        // root.
        obj.transform.parent = getParent();

        obj.transform.localScale = new Vector3(1, 1, 1);

        // The tip starts 100 units above the parent's centre; the tween later moves its anchored Y
        // to 300.
        obj.GetComponent<RectTransform>().localPosition = new Vector3(0, 100, 0);
        obj.transform.GetChild(0).GetComponent<Text>().text = str;

        //开始移动
        yield return new WaitForSeconds(1f);
        // Timeline: 1 s still, a 1.5 s InExpo slide, then about 1.5 s at the top before the 3 s
        // destroy.
        obj.GetComponent<RectTransform>().DOAnchorPosY(300, 1.5f).SetEase(Ease.InExpo);
        UnityEngine.Object.Destroy(obj, 3f);
    }

    public IEnumerator openTips1(Transform parent, string str)
    {
        if (obj != null)
        {
            UnityEngine.Object.Destroy(obj);
        }
        obj = (GameObject)UnityEngine.Object.Instantiate(tips, Vector3.zero, Quaternion.identity);
        obj.transform.parent = parent;

        obj.transform.localScale = new Vector3(1, 1, 1);

        obj.GetComponent<RectTransform>().localPosition = new Vector3(0, 100, 0);
        obj.transform.GetChild(0).GetComponent<Text>().text = str;
        yield return new WaitForSeconds(1f);
        obj.GetComponent<RectTransform>().DOAnchorPosY(300, 1.5f).SetEase(Ease.InExpo);
        Debug.Log(str);
        UnityEngine.Object.Destroy(obj, 3f);
    }

    public GameObject downTips;
    GameObject downTipsObj;
    
    public void closeDownTips()
    {
        if (downTipsObj != null)
        {
            UnityEngine.Object.Destroy(downTipsObj);
        }
    }

    public static Transform getParent()
    {
        Transform result = null;
        // Controllers are checked in a fixed order and the first non-null one wins, so StartHUD
        // takes precedence over Lobby, Map and Game.
        if(StartHUDControl.Instance!=null)
        {
            result = StartHUDControl.Instance.parent;
        }
        else if(LobbyHUDControl.Instance!=null)
        {
            result = LobbyHUDControl.Instance.parent;
        }
		else if(MapHUDControl.Instance!=null)
        {
            result = MapHUDControl.Instance.parent;
        }
        else if(GameHUDControl.Instance!=null)
        {
            result = GameHUDControl.Instance.parent;
        }
        return result;
    }
}
