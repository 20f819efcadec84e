// The battle jobs: a single-player level, the fight, the result; through the Player's host against the server stand-in.
using System.Linq;
using Player;
using UnityEngine;
using Xunit;

public class BattleJobsTests
{
    // What a new process starts with (not logged in), as the start jobs' tests reset it.
    public BattleJobsTests() => new StartJobsTests().Dispose();

    static MyPlayer Me => BattleManage.Instant.GetPlayer(LoginManage.Instant.suid);
    static MyPlayer Ai => BattleManage.Instant.PlayerDict.Values.First(p => p != Me);
    static GameServer.Acc Account => ((System.Collections.Generic.Dictionary<string, GameServer.Acc>)typeof(GameServer.Server)
        .GetField("accounts", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(TestGame.Server))[LoginManage.Instant.suid];

    static Host InLobby()
    {
        var host = TestGame.Boot();
        Assert.True(host.Until(() => LoginManage.Instant.isLogin, 60));
        host.Do("call StartHUDControl.enter");
        Assert.True(host.Until(() => LobbyHUDControl.Instance != null && LobbyHUDControl.Instance.hongdian[4].activeSelf, 60));
        return host;
    }

    // A new guest past the tutorial (its progress is the tutorial test's), in the lobby with the level list open.
    static Host LevelList()
    {
        var host = InLobby();
        GameData.Instance.ui_jindu = 200;
        GameData.Instance.game_jindu = 13;
        host.Do("call LobbyHUDControl.openLevelInfo");
        host.RunFor(0.2f);
        return host;
    }

    static openLevel Row(int id) => LobbyHUDControl.Instance.levelPrefabsParent.GetChild(id).GetComponent<openLevel>();

    // Taps the level's row twice (select, then its intro) and the intro's fight button.
    static void Start(Host host, int id)
    {
        Row(id).open();
        Row(id).open();
        host.Do("call levelInfoScript.next");
    }

    static void InBattle(Host host)
    {
        Assert.True(host.Until(() => LoadLevel.sceneName == "LevelNet" && BattleManage.Instant.PlayerDict.Count == 2, 30));
        // charge on the launcher until the tops are launched, then they fight
        Assert.True(host.Until(() => { if (GameHUDControl.Instance != null) host.Do("call GameHUDControl.tuoluozhuan"); return Me.roleInfo.roleState == RoleState.Fight; }, 40));
        host.RunFor(2);                                          // the HP bars in place
    }

    // Steers the player's top at the AI top with the joystick axes, speeding up when it can, until the condition holds.
    static bool Ram(Host host, System.Func<bool> done, float seconds) => host.Until(() =>
    {
        if (!GameHUDControl.Instance.jiasujiange.gameObject.activeSelf) host.Do("call GameHUDControl.attackJiasu");
        var d = (Ai.transform.position - Me.transform.position).normalized;
        host.Do("axis Horizontal " + d.x.ToString(System.Globalization.CultureInfo.InvariantCulture));
        host.Do("axis Vertical " + d.z.ToString(System.Globalization.CultureInfo.InvariantCulture));
        return done();
    }, seconds);

    [Fact]
    public void TheListOpensOnTheFirstLevelAndStartsIt()
    {
        var host = LevelList();
        host.Do("call LobbyHUDControl.setNandu 0");       // again: the marker on the new row, not the one going
        host.RunFor(0.2f);
        Assert.Equal(8, LobbyHUDControl.Instance.levelPrefabsParent.childCount);
        Assert.True(LobbyHUDControl.Instance.levelPrefabsParent.GetChild(0).GetChild(10).gameObject.activeSelf);
        Row(1).open();
        host.RunFor(0.2f);
        Assert.Contains("请先通关上一关", host.Execute("show"));
        Start(host, 0);
        InBattle(host);
        Assert.Equal("TL_铁甲小兵", Ai.name);
        Assert.Equal(RoleType.NPlayer, Ai.roleInfo.roleType);
    }

    [Fact]
    public void ANewPlayersFirstLevelStartsAtOnceWithItsFixedTop()
    {
        var host = InLobby();
        host.Do("call LobbyHUDControl.openLevelInfo");
        Assert.True(host.Until(() => LoadLevel.sceneName == "LevelNet" && BattleManage.Instant.PlayerDict.Count == 2, 30));
        Assert.Equal(0, GameData.guanID);
        Assert.Equal("5", Me.roleInfo.skin[0]);
        Assert.Equal(1, GameData.Instance.ui_jindu);
    }

    [Fact]
    public void TheTopsFightOnTheJoystickAndTheAiRams()
    {
        var host = LevelList();
        Start(host, 0);
        InBattle(host);
        Assert.True(Me.roleInfo.hp > 900);                         // the charge gives the HP
        var at = Ai.transform.position;
        int me = Me.roleInfo.hp, ai = Ai.roleInfo.hp;
        Assert.True(Ram(host, () => Ai.roleInfo.hp < ai && Me.roleInfo.hp < me, 20));
        Assert.NotEqual(at, Ai.transform.position);
        Assert.True(host.Until(() => !GameHUDControl.Instance.jiasujiange.gameObject.activeSelf));
        Me.roleInfo.power = Me.roleInfo.maxPower;
        host.Do("call GameHUDControl.attackJiasu");                // speed-up: costs power, then cools down
        Assert.True(GameHUDControl.Instance.jiasujiange.gameObject.activeSelf && Me.roleInfo.power < Me.roleInfo.maxPower);
        Me.roleInfo.power = Me.roleInfo.maxPower;
        host.Do("call GameHUDControl.attackSkillDown");            // the aimed skill, on full power, spends it all
        host.Do("call GameHUDControl.attackSkillUp");
        Assert.Equal(0, Me.roleInfo.power);
        host.Do("call GameHUDControl.attackHudun");                // the shield needs 30% power
        Assert.False(GameHUDControl.Instance.hudunjiange.gameObject.activeSelf);
        host.Do("call PauseScript.OpenPause");                     // pause stops the clock
        int t = StageCtro.Instant.timeCount;
        host.RunFor(3);
        Assert.Equal(t, StageCtro.Instant.timeCount);
        host.Do("call PauseScript.ClosePause");
        host.RunFor(3);
        Assert.True(StageCtro.Instant.timeCount > t);
    }

    [Fact]
    public void WinningSettlesSavesTheStarsAndOpensTheNextLevel()
    {
        var host = LevelList();
        Start(host, 0);
        InBattle(host);
        Assert.True(Ram(host, () => Ai.roleInfo.roleState == RoleState.Death, 150));
        var jisha = GameHUDControl.Instance.jisha.transform;          // the kill banner: who took out whom
        Assert.True(jisha.gameObject.activeSelf);
        Assert.Equal("铁甲小兵", jisha.GetChild(2).GetChild(1).GetChild(0).GetComponent<UnityEngine.UI.Text>().text);
        Assert.True(host.Until(() => WinScript.Instance.shengliPanel.activeSelf, 10));
        Assert.True(host.Until(() => Account.wealth == 1100 && Account.diamond == 105 && Account.experience == 50, 10));
        Assert.True(host.Until(() => Account.standArchive.StartsWith("1,1,1~"), 10));
        host.Do("call QiangjinbiScript.openGold");                 // tap for gold: 50 a tap for five seconds
        host.Do("call QiangjinbiScript.qiangjinbi");
        host.RunFor(6);
        int gold = GameData.gold;
        host.Do("call QiangjinbiScript.buyGold");
        Assert.Equal(gold + 50, GameData.gold);
        host.Do("call WinScript.CloseShengli");                  // the lucky draw closes back on the win screen
        host.Do("call ChoujiangScript.OpenChoujiang");
        host.Do("call ChoujiangScript.CloseChoujiang");
        Assert.True(host.Until(() => WinScript.Instance.shengliPanel.activeSelf && !ChoujiangScript.Instance.choujiangPanel.activeSelf, 2));
        host.Do("call GameHUDControl.backLobby");
        Assert.True(host.Until(() => LoadLevel.sceneName == "LobbyHUD" && LobbyHUDControl.Instance != null, 30));
        host.RunFor(1);
        host.Do("call LobbyHUDControl.openLevelInfo");
        host.RunFor(0.2f);
        Assert.Equal(1, GameData.guanID);                        // the next level, open
        Start(host, 1);                                          // power 1300 below the recommended 1500
        host.RunFor(0.2f);
        host.Do("call yingchuangScript.yingchuang");
        Assert.True(host.Until(() => LoadLevel.sceneName == "LevelNet" && BattleManage.Instant.PlayerDict.Count == 2, 30));
    }

    static Host InLevel0()
    {
        var host = LevelList();
        Start(host, 0);
        InBattle(host);
        return host;
    }

    [Fact]
    public void TheDamageRuleWithTheShieldAndTheCritPassive()
    {
        InLevel0();
        int Hit()
        {
            Ai.roleInfo.hp = 500;
            Me.roleInfo.attackPower = 40;
            Ai.roleInfo.defenPower = 10;
            Me.moveSpeed = 10;      // the attacker's speed counts in full
            Ai.moveSpeed = 2;       // the defender's at least 6
            Ai.CalculatePlayerHart(Me);
            return 500 - Ai.roleInfo.hp;
        }
        Assert.Equal(188, Hit());                               // 40*10/2 - 10*6/5
        Ai.isShieldSpeed = true;
        Assert.Equal(94, Hit());                                // the shield halves it
        Ai.isShieldSpeed = false;
        Me.roleInfo.pSkill = BattleManage.Instant.pskills[7];  // the attacker's crit passive: 1.5 times, one hit in five
        var hits = Enumerable.Range(0, 60).Select(_ => Hit()).Distinct().OrderBy(x => x);
        Assert.Equal(new[] { 188, 282 }, hits);
    }

    [Fact]
    public void APlayerTopAt0HpDiesAndTheLevelIsLost()
    {
        var host = InLevel0();
        Me.CalculateHp(-Me.roleInfo.maxHp, Ai, 0);
        Assert.Equal(RoleState.Death, Me.roleInfo.roleState);
        Assert.True(host.Until(() => LoseScript.Instance.shibaiPanel.activeSelf, 10));
        Assert.Equal(StageCtro.State.DeadFollow, StageCtro.Instant.state);   // the camera follows the others
        Assert.False(WinScript.Instance.shengliPanel.activeSelf);
        Assert.Equal(1000, Account.wealth);
        host.Do("call LoseScript.CloseShibai");                   // tap for gold closes back on the defeat screen
        host.Do("call QiangjinbiScript.closeGold");
        Assert.True(LoseScript.Instance.shibaiPanel.activeSelf);
        Assert.False(FuhuoScript.Instance.fuhuoPanel.activeSelf);
        host.Do("call GameHUDControl.backMap 1");
        Assert.True(host.Until(() => MapHUDControl.Instance != null, 30));
    }

    [Fact]
    public void TimeRunningOutIsALoss()
    {
        var host = InLevel0();
        StageCtro.Instant.timeCount = 180;
        Assert.True(host.Until(() => LoseScript.Instance.shibaiPanel.activeSelf, 5));
        Assert.NotEqual(RoleState.Death, Ai.roleInfo.roleState);
        Assert.NotEqual(RoleState.Death, Me.roleInfo.roleState);
    }

    [Fact]
    public void TheAiFindsTheNearestPickupOfEachKind()
    {
        InLevel0();
        CreatBall.Instant.CreatProps("1|2~3|0");                // spot 1 a big power pickup, spot 3 a big HP one
        Assert.Equal(CreatBall.Instant.propDict[3].transform, Ai.GetNearHpBall());
        Assert.Equal(CreatBall.Instant.propDict[1].transform, Ai.GetNearPowerBall());
    }

    [Fact]
    public void TheBeltsAndTheJumpPadActAndTheStoryShows()
    {
        var host = InLevel0();
        Vector3 On(string tag) => GameObject.FindGameObjectsWithTag(tag)[0].transform.position + Vector3.up;
        Me.transform.position = On("SpeedUpBelt");
        host.RunFor(0.3f);
        Assert.Equal(Me.addBeltSpeed, Me.moveSpeed);
        Me.transform.position = On("SpeedCutBelt");
        host.RunFor(0.3f);
        Assert.Equal(Me.cutBeltSpeed, Me.moveSpeed);
        Me.transform.position = On("ElasticTrap");
        host.RunFor(0.3f);
        Assert.True(Me.transform.position.y > 5);
        host.Do("call GameHUDControl.showTalk");                // the level's story, a tap a line
        host.RunFor(0.5f);
        Assert.Contains("dialogBox text=\"新来的？", host.Execute("show"));
        Assert.True(host.Until(() => { host.Do("key Mouse0"); return !ScenarioManager._Instance.canvas.activeSelf; }, 10));
        Assert.Equal("放马过来吧！", ScenarioManager._Instance.dialogModule[0].dialogBox.text);
    }
}
