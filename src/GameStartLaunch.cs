/*
 * Waits 0.1 seconds after Start, then loads startScene asynchronously by its enum name; the
 * constructor's default of GameStart applies unless a value serialized in the inspector replaces
 * it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using LitJson;
using UnityEngine.SceneManagement;

public class GameStartLaunch : MonoBehaviour
{

    public static GameStartLaunch instance;
    public LoadLevel.SceneName startScene;
    private AsyncOperation async;

    public GameStartLaunch()
    {
        startScene = LoadLevel.SceneName.GameStart;
    }
    public void Awake()
    {
        instance = this;
    }
    void Start()
    {
        StartCoroutine(Launch());
    }
    IEnumerator Launch()
    {
        yield return new WaitForSeconds(0.1f);
        async = SceneManager.LoadSceneAsync(startScene.ToString());
        yield return async;
    }
}
