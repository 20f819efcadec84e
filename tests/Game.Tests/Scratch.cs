using Xunit;
using Xunit.Abstractions;
public class Scratch
{
    readonly ITestOutputHelper o; public Scratch(ITestOutputHelper o) { this.o = o; }
    [Fact]
    public void Debug1()
    {
        var host = TestGame.Boot();
        host.Do("call StartHUDControl.tiaoguo");
        host.Until(() => LoginManage.Instant.isLogin, 60);
        host.Do("call StartHUDControl.enter");
        host.Until(() => LoadLevel.sceneName == "LobbyHUD", 60);
        host.RunFor(4);
        var sw = new System.IO.StringWriter(); System.Console.SetOut(sw);
        host.Do("call gerenxinxiScript.openGerenxinxi");
        host.RunFor(2);
        host.Do("call gerenxinxiScript.openXiugaiziliao");
        host.Do("set LobbyHUD/nicheng 小明");
        host.Do("call gerenxinxiScript.setXingbie 1");
        host.Do("call gerenxinxiScript.xiugaiziliao");
        host.RunFor(2);
        o.WriteLine("name " + LoginManage.Instant.loginData.name + " d=" + GameData.diamond);
        host.Do("call gerenxinxiScript.openGenghuantouxiang");
        host.RunFor(2);
        o.WriteLine(host.Do("call xiugaitouxiangScript.setHead 3"));
        host.Do("call xiugaitouxiangScript.xiugai");
        host.RunFor(2);
        o.WriteLine("portrait " + LoginManage.Instant.loginData.portrait);
        host.Do("call xiugaitouxiangScript.xiangcexuanqu");
        host.RunFor(3);
        o.WriteLine("heads " + LoginManage.Instant.headImageStateList.Count);
        host.Do("call gerenxinxiScript.openDuihuanma");
        host.Do("set LobbyHUD/cdkText GIFT2026");
        host.Do("call gerenxinxiScript.cdkDuihuan");
        host.RunFor(2);
        o.WriteLine("gold " + GameData.gold + " d=" + GameData.diamond);
        o.WriteLine(host.Do("show"));
        o.WriteLine(sw.ToString());
    }
}
