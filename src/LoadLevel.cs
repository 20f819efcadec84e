/*
 * Static helpers around SceneManager that record a target scene name and load it either directly
 * or through the LoadingHUD scene, plus additive loading and unloading. loadLevel stores the name
 * and then opens LoadingHUD, so code in that scene can read sceneName to find the real target.
 * loadNewLevel stores the name and loads the scene directly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


   /**
    * 用于加载的类
    */
public class LoadLevel
    {
        public enum SceneName
        {
            StartHUD,
            LoadingHUD,
            Logo,
            CG,
            Cover,
            LobbyHUD,//要有进度条的，为已经选系了角色
            SelectLevel,//要有进度条的
            MapHUD,//要有进度条的
            Game,
            GameHUD,
            DebugHUD,
            Pause,
            Win,
            Fail,
            GameStart
        }

        /// <summary>
        /// 当前加载的场景
        /// </summary>
        public static string sceneName
        {
            get;
            // Protected setter, so only this class or a subclass can change the recorded name.
            protected set;
        }



        /// <summary>
        /// 加载场景 不可回退
        /// </summary>
        public static void loadNewLevel(string name)
        {
            sceneName = name;
            SceneManager.LoadScene(name);
  
        }



        /// <summary>
        /// 进入loading场景
        /// </summary>
        /// <param name="name"></param>
        public static void loadLevel(string name)
        {
		    Debug.Log("Load Scene Name: " + name);
            sceneName = name;
            // The requested scene is not loaded here; sceneName is the only thing that carries it
            // forward.
            SceneManager.LoadScene("LoadingHUD");
        }





        /// <summary>
        /// 添加场景，用于听歌界面
        /// </summary>
        /// <param name="name"></param>
        public static void loadLevelAdd(string name)
        {
            // Additive mode keeps the current scene loaded, and sceneName is left unchanged.
            SceneManager.LoadScene(name, LoadSceneMode.Additive);
        }



        /// <summary>
        /// 卸载添加的场景
        /// </summary>
        /// <param name="name"></param>
        public static void unLoadLevel(string name)
        {
            // The unload is asynchronous and the returned operation is not kept, so the scene may
            // still be present when this returns.
            SceneManager.UnloadSceneAsync(name);
        }
    }
