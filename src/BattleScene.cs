/*
 * Battle scene state: the constructor names it BattleScene, and the start, update and end hooks
 * only run the SceneBase behaviour.
 */
using UnityEngine;

public class BattleScene : SceneBase {

    public BattleScene(SceneManange sceneManange) : base(sceneManange)
    {
        // 设置当前运行场景
        sceneName = "BattleScene";
        
    }
    public override void SceneStart()
    {
        base.SceneStart();
    }


    public override void SceneUpdate()
    {
        base.SceneUpdate();
    }

    public override void SceneEnd()
    {
        base.SceneEnd();
    }
}
