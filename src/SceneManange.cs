/*
 * SwitchScene starts an async Unity scene load and ends the old scene. SceneUpdate, called each
 * frame, waits for the load, then runs the new scene's SceneStart once and its SceneUpdate every
 * frame.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class SceneManange
{
	//当前场景
	private SceneBase currentScene;
	private bool inSwitch;
	private AsyncOperation asyc;
	public SceneManange ()
	{

	}
	public void SwitchScene(SceneBase scene,string sceneName){
		// Cleared so that the next finished load runs SceneStart for the new scene.
		inSwitch = false;
		this.LoadScene (sceneName);
		if (this.currentScene !=null) {
			//结束前一个场景
			this.currentScene.SceneEnd ();
		}
		currentScene = scene;
	}
	private void LoadScene(string sceneName){
		if (!string.IsNullOrEmpty (sceneName)) {
			this.asyc =SceneManager.LoadSceneAsync (sceneName);
		}
	}
	public void SceneUpdate(){
		if (asyc.isDone) {
			if (this.currentScene != null && inSwitch == false) {
				this.currentScene.SceneStart ();
				this.inSwitch = true;
			}
			if (this.currentScene != null) {
				this.currentScene.SceneUpdate ();
			}
		}
	}
}
