/*
 * Base scene with a settable name and empty SceneStart, SceneUpdate and SceneEnd hooks that
 * SceneManange calls and subclasses override.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class SceneBase
{
	protected SceneManange sceneManange;
	string _sceneName="SceneBase";
	public string sceneName{
		get{ return this._sceneName;}
		set{ this._sceneName = value;}
	}
	public SceneBase (SceneManange sceneManange)
	{
		this.sceneManange = sceneManange;
	}
	public virtual void SceneStart(){

	}
	public virtual void SceneUpdate(){

	}
	public virtual void SceneEnd(){

	}
	public override string ToString ()
	{
		return string.Format ("[SceneName={0}]", this._sceneName);
	}
}
