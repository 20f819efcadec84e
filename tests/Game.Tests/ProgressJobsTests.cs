// The progress jobs: achievements, daily missions, sign-in, the top workshop and the shop; through the Player's host
// against the server stand-in.
using System.Collections.Generic;
using System.Linq;
using Player;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test boots its own lobby through Lobby, drives the game with host commands ("call
/// Type.method args", "click path"), and checks both the client's state and what the server holds.
/// </summary>
public class ProgressJobsTests
{
    // A new guest logged in and in the lobby with its lists loaded, past the tutorial.
    static Host Lobby(string device = null)
    {
        var host = TestGame.Boot(device);
        host.Until(() => StartHUDControl.Instance != null, 5);   // LoadLevel.sceneName may be a former run's
        // A login counts only if it is for the device id that this boot reports, so a login left
        // by an earlier boot in the same process does not pass.
        bool In() => LoginManage.Instant.isLogin && LoginManage.Instant.loginData.uid == SystemInfo.deviceUniqueIdentifier;
        // Up to three retries, each a tap on the start screen's chongshi and a wait of up to 3 s;
        // if all of them fail, enter still runs and the lobby assertion below fails.
        for (int i = 0; i < 3 && !In(); i++)
        {
            host.Do("call StartHUDControl.chongshi");
            host.Until(In, 3);
        }
        host.Do("call StartHUDControl.enter");
        // Waits up to 10 s for the lobby and for both its jiangli and chengjiu flags to be true,
        // so the rows that tests look up with Row are there to be built.
        Assert.True(host.Until(() => LobbyHUDControl.Instance != null && LobbyHUDControl.Instance.jiangli && LobbyHUDControl.Instance.chengjiu, 10));
        // Set only once the lobby is up, so the jobs that follow read 200, the same value the
        // battle tests use.
        GameData.Instance.ui_jindu = 200;
        return host;
    }

    // The live script T on the object of that name (a list row), as its button would reach it.
    static T Row<T>(string name) where T : Component => EngineHost.Scenes().SelectMany(s => s.roots).Select(r => r.transform)
        .SelectMany(All).SelectMany(t => t.GetComponents<T>()).First(c => c.name == name && c.gameObject.activeInHierarchy);
    /// <summary>
    /// Yields the transform before its children, recursively (pre-order), so Row takes the first
    /// active match in that order when names repeat; a missing name makes Row's First throw, which
    /// is why tests run the host briefly after opening a list.
    /// </summary>
    static IEnumerable<Transform> All(Transform t) => new[] { t }.Concat(Enumerable.Range(0, t.childCount).SelectMany(i => All(t.GetChild(i))));
    /// <summary>
    /// The show dump lists objects with their text as name text="…", so a test can match either an
    /// object's path or a shown string.
    /// </summary>
    static bool Shows(Host host, string text) => host.Execute("show").Contains(text);

    // Finishes the first missions of the day one at a time, as play does: each upload's answer carries the whole list.
    static void FinishMissions(Host host, int count = 3)
    {
        // Takes the first count entries of missionID and maps each to its row in
        // renwuObj.dataArray; ToList fixes the rows before the first upload, so an answer that
        // changes the list mid-loop doesn't change which missions are finished.
        foreach (var row in MissionManager.Instant.missionID.Take(count).Select(i => GameData.Instance.renwuObj.dataArray[i]).ToList())
        {
            // Reports progress equal to the row's requirement Xuqiu, the bound that the claim test
            // compares missionProgress against.
            GameData.Instance.setRenwu(row.Type, row.Xuqiu);
            // One second per mission gives each upload time to be answered before the next one
            // goes out.
            host.RunFor(1);
        }
    }

    static void Rename(Host host, string name, bool answered = true)
    {
        host.Do("call tuoluolingjianScript.openSetName");
        tuoluolingjianScript.Instance.tuoluoName.text = name;
        host.Do("call tuoluolingjianScript.setName");
        // With answered false the wait is skipped: for a refused name gyroName never changes, and
        // the wait would only run out.
        if (answered) host.Until(() => tuoluolingjianScript.Instance.getTuoluo().gyroName == name);
    }

    [Fact]
    public void RenamingATopCountsTowardItsAchievementWhichIsThenClaimed()
    {
        var host = Lobby();
        host.Do("call tuoluolingjianScript.openTuoluo");
        // The first rename of a top sets the ACHIEVE_MINGMING progress to 1, which makes
        // achievement row "5" claimable.
        Rename(host, "旋风");
        Assert.True(Shows(host, "bg/1 text=\"旋风\""));   // the top's row
        Assert.Equal(1, AchievementManager.Instant.getProgress()[(int)AchievementId.ACHIEVE_MINGMING]);
        host.Do("call LobbyHUDControl.openShop 5");
        host.RunFor(0.5f);
        // Rows are named by their index; this test claims row "5" and then checks getRecive()[5].
        var row = Row<chengjiuObjScript>("5");
        Assert.True(row.transform.GetChild(4).gameObject.activeSelf);   // the claim button
        int gold = GameData.gold;
        row.lingqu();
        Assert.True(host.Until(() => AchievementManager.Instant.getRecive()[5] == 1));
        host.RunFor(0.2f);   // the rebuilt row: its claimed mark, no claim button
        // Looked up again, because claiming rebuilds the rows: children 4, 5 and 6 go from claim
        // button shown to only the claimed mark shown.
        Assert.Equal(new[] { false, false, true }, Enumerable.Range(4, 3).Select(i => Row<chengjiuObjScript>("5").transform.GetChild(i).gameObject.activeSelf));
        // The reward is 500 gold, and the same amount shows in the tip.
        Assert.Equal(gold + 500, GameData.gold);
        Assert.True(Shows(host, "金币x500"));
    }

    [Fact]
    public void DailyMissionsDoneAreClaimedOneByOneThenTheTotal()
    {
        var host = Lobby();
        host.Do("call LobbyHUDControl.openShop 4");
        host.RunFor(0.5f);
        var m = MissionManager.Instant;
        FinishMissions(host);
        // Each of the three missions' progress must be at least its row's Xuqiu before any claim
        // is made.
        Assert.True(m.missionProgress.Select((p, i) => p >= GameData.Instance.renwuObj.dataArray[m.missionID[i]].Xuqiu).All(x => x));
        for (int i = 0; i < 3; i++)
        {
            // Row i is looked up fresh on each pass, because the previous claim rebuilt the list.
            Row<renwuObjScript>(i.ToString()).lingqu();
            Assert.True(host.Until(() => m.missionReceive[i] == 1));
            host.RunFor(0.2f);   // the rebuilt rows start
        }
        Assert.True(Shows(host, "text=\"3/3\""));
        // The total claim is made only after all three single claims, and it sets
        // allMissionReceive.
        host.Do("call renwuScript.lingquAll");
        Assert.True(host.Until(() => m.allMissionReceive == 1));
    }

    [Fact]
    public void ProgressMadeInTheLobbyIsKeptOverARestartAndClaimed()
    {
        // The same device id is passed to both Lobby calls, so the second boot logs into the same
        // server account.
        string device = System.Guid.NewGuid().ToString("N");
        var host = Lobby(device);
        // Captured from the first login's missionID[0]; the check after the restart relies on the
        // same mission being at index 0 again.
        var row = GameData.Instance.renwuObj.dataArray[MissionManager.Instant.missionID[0]];
        FinishMissions(host, 1);
        host.Do("call tuoluolingjianScript.openTuoluo");
        Rename(host, "旋风");
        host.RunFor(1);   // the progress uploaded
        // The old host is dropped; from here on all state comes from the new login.
        host = Lobby(device);   // the same phone started again
        Assert.Equal(1, AchievementManager.Instant.getProgress()[(int)AchievementId.ACHIEVE_MINGMING]);
        Assert.True(MissionManager.Instant.missionProgress[0] >= row.Xuqiu);
        host.Do("call LobbyHUDControl.openShop 5");
        host.RunFor(0.5f);
        Row<chengjiuObjScript>("5").lingqu();
        Assert.True(host.Until(() => AchievementManager.Instant.getRecive()[5] == 1));
        host.Do("call LobbyHUDControl.openShop 4");
        host.RunFor(0.5f);
        Row<renwuObjScript>("0").lingqu();
        Assert.True(host.Until(() => MissionManager.Instant.missionReceive[0] == 1));
    }

    [Fact]
    public void SigningInGrantsTodaysReward()
    {
        var host = Lobby();
        int gold = GameData.gold;
        host.Do("call LobbyHUDControl.openShop 3");
        host.RunFor(0.5f);
        host.Do("call qiandaoScript.qiandao");
        Assert.True(host.Until(() => SignManage.Instant.isSignIn == 1));
        // Today's reward is 100 gold, and the sign-in count rises from 0 to 1.
        Assert.Equal(gold + 100, GameData.gold);
        Assert.Equal(1, SignManage.Instant.SignInNumMax);
        Assert.True(Shows(host, "qiandaoNum text=\"1\""));
        Assert.True(Shows(host, "day1/1 text=\"钻石x10\""));   // tomorrow's reward
    }

    [Fact]
    public void RefusedClaimsAnUnreachedAchievementATotalBeforeTheMissionsAndASecondSignIn()
    {
        var host = Lobby();
        host.Do("call LobbyHUDControl.openShop 5");
        host.RunFor(0.5f);
        int gold = GameData.gold;
        // An achievement that hasn't been reached shows child 5 (go-to) in place of child 4
        // (claim).
        Assert.False(Row<chengjiuObjScript>("0").transform.GetChild(4).gameObject.activeSelf);   // go-to, no claim button
        Assert.True(Row<chengjiuObjScript>("0").transform.GetChild(5).gameObject.activeSelf);
        Row<chengjiuObjScript>("0").lingqu();   // 15 kills needed
        Assert.True(host.Until(() => Shows(host, "数据异常")));
        Assert.Equal(0, AchievementManager.Instant.getRecive()[0]);
        Assert.Equal(gold, GameData.gold);
        // After the refusal the flag is cleared, so the list is loaded again on the next open.
        Assert.False(LobbyHUDControl.Instance.chengjiu);   // the list is fetched again on the next open

        host.Do("call LobbyHUDControl.openShop 4");
        host.RunFor(0.5f);
        var m = MissionManager.Instant;
        // Refused with a tip while any mission is still unfinished; allMissionReceive stays
        // unchanged.
        host.Do("call renwuScript.lingquAll");   // before the missions are done
        Assert.True(Shows(host, "请先完成所有任务"));
        FinishMissions(host);
        host.Do("call renwuScript.updata");
        host.Do("call renwuScript.lingquAll");   // all done, none claimed: the total is granted
        Assert.True(host.Until(() => m.allMissionReceive == 1));

        host.Do("call LobbyHUDControl.openShop 3");
        host.RunFor(0.5f);
        host.Do("call qiandaoScript.qiandao");
        Assert.True(host.Until(() => SignManage.Instant.isSignIn == 1));
        gold = GameData.gold;
        // A second sign-in on the same day leaves the gold and SignInNumMax at 1 unchanged.
        host.Do("call qiandaoScript.qiandao");
        host.RunFor(1);
        Assert.Equal(gold, GameData.gold);
        Assert.Equal(1, SignManage.Instant.SignInNumMax);
    }

    [Fact]
    public void WorkshopBuysPartsAssemblesANewTopRenamesAndDeploysIt()
    {
        var host = Lobby();
        var w = tuoluolingjianScript.Instance;
        host.Do("call tuoluolingjianScript.openTuoluo");
        // A new account starts with a single top.
        Assert.Single(w.list);
        host.Do("call tuoluolingjianScript.openZuzhuang");
        host.Do("call tuoluolingjianScript.buyLingjian 1");   // a core for 800 gold
        // The starting 1000 gold minus 800 for the core leaves 200; the buy is taken from the
        // client at once and only queued for the server.
        Assert.Equal(200, GameData.gold);
        host.Do("call tuoluolingjianScript.setZuzhuangShuxing 1");
        // Tabs 1 to 3 with attribute 0 fill the other three slots; each tab change sends the
        // queued buy, and 1.1 s is left for each answer.
        for (int t = 1; t < 4; t++)
        {
            host.Do("call tuoluolingjianScript.setZuzhuangBiaoqian " + t);   // the queued buy goes to the server
            host.Do("call tuoluolingjianScript.setZuzhuangShuxing 0");
            host.RunFor(1.1f);
        }
        // An empty buyQovdInfoDict means every queued buy was answered.
        Assert.True(host.Until(() => BagManage.Instant.buyQovdInfoDict.Count == 0));
        Assert.Equal(200, LoginManage.Instant.loginData.wealth);   // the server's account
        host.Do("call tuoluolingjianScript.zuhe");
        host.Do("call tuoluolingjianScript.zuhe1");
        Assert.True(host.Until(() => w.list.Count == 2));
        host.RunFor(0.2f);
        Assert.True(Shows(host, "新的陀螺已组合成功"));
        var top = BagManage.Instant.toupieList.First(t => t.gyroName == "我的新陀螺");
        // The new top's skinData is the part picked in each slot: core 1 and index 0 for the other
        // three, which becomes the deployed skin "1_0_0_0" further on.
        Assert.Equal(new[] { 1, 0, 0, 0 }, top.skinData);
        Assert.Equal(1, AchievementManager.Instant.getProgress()[6]);   // "assemble a new top"
        MyHttp.Instance.StartCoroutine(MyHttp.Instance.GetTuopieChip(LoginManage.Instant.suid));   // the parts as the server holds them
        // Both counts reaching zero, as the server reports them, shows that the assembly used up
        // core 1 and kui part 0 on the server too.
        Assert.True(host.Until(() => BagManage.Instant.toupieBag.tl_xin[1].num + BagManage.Instant.toupieBag.tl_kui[0].num == 0));
        // Top rows are named by the top's index in toupieList.
        Row<tuoluoObjScript>(BagManage.Instant.toupieList.IndexOf(top).ToString()).xuanzhong();
        host.RunFor(1.5f);
        // Same reference: the preview uses the top's skinData array itself, not a copy of it.
        Assert.Same(top.skinData, w.tuoluoliebiao3d.GetComponent<TuoLuoSkin>().TL_Skin);   // the 3D preview
        Assert.True(w.tuoluoShuxing.GetComponent<TFTRadarChart>().values.All(v => v > 0));   // the radar chart
        Rename(host, "旋风");
        Assert.Equal("旋风", top.gyroName);
        // The rename cost the account's 100 diamonds, leaving 0.
        Assert.Equal(0, GameData.diamond);
        host.Do("call tuoluolingjianScript.setChuzhan");
        // Deploying succeeds once loginData.id equals the new top's iuid.
        Assert.True(host.Until(() => LoginManage.Instant.loginData.id == top.iuid));
        Assert.Equal("1_0_0_0", LoginManage.Instant.loginData.skin);
        host.Do("call tuoluolingjianScript.back true");
        Assert.False(w.tuoluoPanel.activeSelf);
    }

    [Fact]
    public void WorkshopLevelsTheDeployedTopToFiveAdvancesItAndDismantlesAnother()
    {
        // Registers a redeem code with the server; redeeming it below puts the cards in the bag.
        TestGame.Server.AddCode("CARDS5", "4:2:5,4:3:1");   // five big exp cards, an advance card
        string device = System.Guid.NewGuid().ToString("N");
        var host = Lobby(device);
        gerenxinxiScript.Instance.cdkText.text = "CARDS5";
        host.Do("call gerenxinxiScript.cdkDuihuan");
        // The advance card in tl_expCard[3] is the last item to arrive, so the wait covers the
        // whole redeem.
        Assert.True(host.Until(() => BagManage.Instant.toupieBag.tl_expCard[3].num == 1));
        var w = tuoluolingjianScript.Instance;
        host.Do("call tuoluolingjianScript.openTuoluo");
        var top = w.getTuoluo();
        host.Do("call tuoluolingjianScript.openUpStar");
        // Five uses of item 2 take the deployed top to level 5 on the client; they reach the
        // server only when the panel closes.
        for (int i = 0; i < 5; i++) { host.Do("call tuoluolingjianScript.useItem 2"); host.RunFor(0.3f); }
        Assert.Equal(5, top.gyrolevel);
        host.Do("call tuoluolingjianScript.closeUpStar");   // the card uses go to the server, whose answer is kept
        Assert.True(host.Until(() => BagManage.Instant.toupieCradInfoDict.Count == 0));
        // Read again after the server's answer is kept, so the level checked is the one the answer
        // gave.
        top = w.getTuoluo();
        Assert.Equal(5, top.gyrolevel);
        host.Do("call tuoluolingjianScript.openUpStar");
        host.Do("call tuoluolingjianScript.useItem 3");
        Assert.True(host.Until(() => w.getTuoluo().advance == 1));
        // Advancing sets advance to 1 and resets gyrolevel to 0.
        Assert.Equal(0, w.getTuoluo().gyrolevel);

        // a second top from the parts held, dismantled for gold
        host.Do("call tuoluolingjianScript.closeUpStar");
        host.Do("call tuoluolingjianScript.openZuzhuang");
        // Tabs 0 to 3 with attribute 0 use parts already held, so nothing is bought here.
        for (int t = 0; t < 4; t++) { host.Do("call tuoluolingjianScript.setZuzhuangBiaoqian " + t); host.Do("call tuoluolingjianScript.setZuzhuangShuxing 0"); host.RunFor(1.1f); }
        host.Do("call tuoluolingjianScript.zuhe1");
        Assert.True(host.Until(() => w.list.Count == 2));
        host.RunFor(0.2f);
        int gold = GameData.gold;
        // The counts of part index 0 of each of the four kinds, the parts this second top was
        // built from.
        int[] Parts() { var b = BagManage.Instant.toupieBag; return new[] { b.tl_xin[0].num, b.tl_kui[0].num, b.tl_zuo[0].num, b.tl_jian[0].num }; }
        var parts = Parts();
        // The top that isn't deployed (isplay 0); the deployed one can't be dismantled.
        var other = BagManage.Instant.toupieList.First(t => t.isplay == 0);
        Row<tuoluoObjScript>(BagManage.Instant.toupieList.IndexOf(other).ToString()).xuanzhong();
        host.Do("call tuoluolingjianScript.openFenjie");
        host.Do("call tuoluofenjieScript.queding");
        Assert.True(host.Until(() => w.list.Count == 1));
        Assert.True(GameData.gold > gold);
        Assert.True(Shows(host, "分解成功"));
        gold = GameData.gold;
        Assert.Equal(parts.Select(n => n + 1), Parts());   // the four parts back in the bag
        // Lobby is called only for the new login; the checks compare its data with the values
        // taken just before.
        Lobby(device);   // a new login: the server holds the same gold and parts
        Assert.Equal(gold, GameData.gold);
        Assert.Equal(parts.Select(n => n + 1), Parts());
    }

    [Fact]
    public void WorkshopRefusesAPartShortOfGoldTheDeployedTopsDismantlingAndBadNames()
    {
        var host = Lobby();
        var w = tuoluolingjianScript.Instance;
        host.Do("call tuoluolingjianScript.openTuoluo");
        var top = w.getTuoluo();
        // Dismantling the deployed top is refused with a tip, and the list keeps its single top.
        host.Do("call tuoluolingjianScript.openFenjie");
        host.Do("call tuoluofenjieScript.queding");
        Assert.True(Shows(host, "无法分解已出战的陀螺"));
        host.RunFor(1);
        Assert.Single(w.list);

        // Three refusals: the name the top already has, seven characters against a limit of six,
        // and a name the filter rejects.
        foreach (var (name, tip) in new[] { ("我的陀螺", "昵称相同，无法修改"), ("一二三四五六七", "最多输入6个字"), ("大笨蛋", "存在敏感字，无法使用") })
        {
            Rename(host, name, false);
            Assert.True(Shows(host, tip));
        }
        Rename(host, "旋风");
        // Refused for diamonds: the 100 held went on the first rename, so the name stays "旋风" and
        // the diamond shop opens.
        Rename(host, "闪电", false);   // the first cost the 100 diamonds held
        Assert.Equal("旋风", top.gyroName);
        Assert.True(Shows(host, "钻石不足！"));
        Assert.True(Shop.Instance.diamondPlane.activeSelf);
        host.Do("call Shop.closeShop 0");

        host.Do("call tuoluolingjianScript.openZuzhuang");
        // Part 2 costs 1200 and only 1000 is held: gold and the bag stay as they were, and the
        // gold shop opens.
        host.Do("call tuoluolingjianScript.buyLingjian 2");   // 1200 gold, 1000 held
        Assert.Equal(1000, GameData.gold);
        Assert.Equal(0, BagManage.Instant.toupieBag.tl_xin[2].num);
        Assert.True(Shop.Instance.goldPlane.activeSelf);
        Assert.True(Shows(host, "金币不足！"));
    }

    [Fact]
    public void ShopSellsAnExpCardForGoldButRealMoneyBillingAnsweredUnpaidGrantsNothing()
    {
        var host = Lobby();
        host.Do("call LobbyHUDControl.openShop 0");
        // The shop opens on the gold tab; this click moves to the items tab.
        host.Do("click FrameworkInit/Shop/button0");   // from the gold tab, opened first, to the items tab
        Assert.True(Shop.Instance.buttonGuangxiao[0].activeSelf);
        Assert.True(Shop.Instance.libaoPlane.activeSelf);
        Assert.False(Shop.Instance.goldPlane.activeSelf);
        host.Do("call Shop.buyItem 0");   // a small exp card, 100 gold
        Assert.Equal(900, GameData.gold);
        // The bag held two small exp cards, so the buy makes three.
        Assert.Equal(3, BagManage.Instant.toupieBag.tl_expCard[0].num);
        Assert.True(Shows(host, "小经验卷+1"));
        // Closing the shop sends the queued buy; the server's wealth then matches the client's
        // 900.
        host.Do("call Shop.closeShop 0");   // the queued buy goes to the server
        Assert.True(host.Until(() => BagManage.Instant.buyQovdInfoDict.Count == 0));
        Assert.Equal(900, LoginManage.Instant.loginData.wealth);

        var log = new System.Text.StringBuilder();
        var was = EngineHost.Log;
        // Wraps the log so lines are both collected and still passed on; the lock covers log lines
        // that may arrive from other threads.
        EngineHost.Log = x => { lock (log) log.AppendLine(x); was(x); };
        try
        {
            host.Do("call LobbyHUDControl.openShop 1");
            host.Do("call Shop.buyDiamond 0");   // 5 yuan of diamonds, through SdkControl.onBilling and SdkManager
            Assert.Contains("计费点ID=4", log.ToString());
            // billingMsg.do answers unpaid ("sdk c:3")
            Assert.True(host.Until(() => log.ToString().Contains("sdk c:3"), 5));
            host.Do("call LobbyHUDControl.openLibao 0");   // the first-charge gift pack's window: its buy billed (queued behind the unpaid one), nothing granted
            Assert.True(Libao.Instance.libao[0].activeSelf);
            host.Do("call Libao.buy");
            host.RunFor(1);
            host.Do("call Libao.close");
            host.RunFor(0.1f);
            host.Do("call LobbyHUDControl.openLibao 2");   // pack 2 alone shows, its buy billed as pack 2's
            Assert.Equal(new[] { false, false, true, false, false }, Libao.Instance.libao.Select(p => p.activeSelf));
            host.Do("call Libao.buy");
            Assert.True(host.Until(() => log.ToString().Contains("计费点ID=10")));
            host.RunFor(1);
        }
        finally { EngineHost.Log = was; }
        // Neither unpaid billing granted anything: gold, diamonds and the first-charge flag are
        // all unchanged.
        Assert.Equal(900, GameData.gold);
        Assert.Equal(100, GameData.diamond);
        Assert.Equal(100, LoginManage.Instant.loginData.diamond);
        Assert.Equal(0, GameData.shouchonglibao);
        Assert.False(Shows(host, "购买成功"));
        host.Do("call Shop.buyItem 3");   // an advance card, 50 diamonds
        // 100 diamonds minus 50 for the advance card leaves 50.
        Assert.Equal(50, GameData.diamond);
        Assert.Equal(1, BagManage.Instant.toupieBag.tl_expCard[3].num);
    }

    [Fact]
    public void AQueuedPartBuyTheServerNeverConfirmsIsTakenBack()
    {
        var host = Lobby();
        // Port 0 lets the system pick a free port; the listener never accepts a connection, so the
        // request gets no answer.
        var hole = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);   // takes the request, never answers
        hole.Start();
        var url = HttpDelegate.MySrvicesUrl.mBuyOnexpend;
        // MySrvicesUrl is static and shared by every test in the process, so it is put back in
        // finally.
        HttpDelegate.MySrvicesUrl.mBuyOnexpend = "http://127.0.0.1:" + ((System.Net.IPEndPoint)hole.LocalEndpoint).Port + "/buyOnexpend.do?config=";
        try
        {
            host.Do("call tuoluolingjianScript.openTuoluo");
            host.Do("call tuoluolingjianScript.openZuzhuang");
            host.Do("call tuoluolingjianScript.buyLingjian 1");
            // The part is in the bag at once, before the server has answered.
            Assert.Equal(1, BagManage.Instant.toupieBag.tl_xin[1].num);
            host.Do("call tuoluolingjianScript.setZuzhuangBiaoqian 1");
            // Within 8 s the unanswered buy leaves the queue, the part is taken back out of the
            // bag and the network tip shows.
            Assert.True(host.Until(() => BagManage.Instant.buyQovdInfoDict.Count == 0, 8));
            Assert.Equal(0, BagManage.Instant.toupieBag.tl_xin[1].num);
            Assert.True(Shows(host, "网络异常"));
        }
        finally
        {
            HttpDelegate.MySrvicesUrl.mBuyOnexpend = url;
            hole.Stop();
        }
    }
}
