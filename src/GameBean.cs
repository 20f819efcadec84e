/*
 * Holds the shared player, role and friend data as static fields and exposes a lazily found or
 * created GameBean instance. Start keeps a single component, builds default beans, runs
 * SaveData.read and rolls four random skillData entries, while friends live in mFriendBean keyed
 * by accountServers. FriendBean is the friend record and turns itself into JSON with LitJson.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

//使用此类传递数据

public class GameBean : MonoBehaviour
{

    private static GameBean _instance;

    public static bool UpdateAllPaihang=false; 

    public static GameBean Instance
    {
        get
        {
            if (_instance == null)
            {
                // Use the scene copy if there is one; otherwise put a new copy on its own GameObject.
                _instance = FindObjectOfType<GameBean>();
                if (_instance == null)
                {
                    _instance = new GameObject("GameBean").AddComponent<GameBean>();
                }
            }
            return _instance;
        }
    }

    public static int[] skillData;

    public static RoleBean mRoleBean;
    public static PlayerBean mPlayerBean;
    public static List<FriendBean> mFriendBean;
    public static string nickname="Player";

    public void Start()
    {
        // A second copy is destroyed before it can rebuild the static data.
        if (_instance != null && _instance != this)
        {
            DestroyImmediate(gameObject);
            return;
        }
        _instance = this;

        init();

        // Range with int arguments excludes the upper bound, so each of the four entries is 0, 1
        // or 2.
        skillData = new int[] { UnityEngine.Random.Range(0, 3), UnityEngine.Random.Range(0, 3), UnityEngine.Random.Range(0, 3), UnityEngine.Random.Range(0, 3) };
    }

    private void init()
    {
        
        newHero();
        newLevel();
        newChengjiu();
        newRenwu();
        // Runs after the default beans and the empty friend list exist.
        SaveData.read();
    }

    private void newHero()
    {
        mPlayerBean = new PlayerBean();
        mPlayerBean.newPlayer();
        mRoleBean = new RoleBean();
        mRoleBean.newRoleBean();

        mFriendBean = new List<FriendBean>();

    }

    private void newLevel()
    {
    }

    public static void newChengjiu()
    {
    }

    public static void newRenwu()
    {
    }

    /// <summary>
    /// Needs mFriendBean from Start. A friend whose accountServers is already stored replaces that
    /// entry and returns -1; a new one is appended and returns 0.
    /// </summary>
    public static int addFriendBean(FriendBean fBean)
    {
        for (int i = 0; i < mFriendBean.Count; i++)
        {
            if (fBean.accountServers.Equals(mFriendBean[i].accountServers))
            {
                mFriendBean[i] = fBean;
                return -1;
            }
        }
        mFriendBean.Add(fBean);
        return 0;
    }

    /// <summary>
    /// Removes only the first entry with a matching accountServers and reports whether one was
    /// found.
    /// </summary>
    public static bool removeFriendBean(FriendBean fBean)
    {
        for (int i = 0; i < mFriendBean.Count; i++)
        {
            if (fBean.accountServers.Equals(mFriendBean[i].accountServers))
            {
                mFriendBean.RemoveAt(i);
                return true;
            }
        }
        return false;
    }
}

public class FriendBean
{
    public string accountServers;
    public string nickName;
    public string head;
    public int lv;
    public int[] currentFightSkin;

    public string getJsonString()
    {
        return JsonMapper.ToJson(this);
    }
}
