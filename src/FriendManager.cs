/*
 * Keeps three friend lists in a lazily created singleton: friends, requests and search results.
 * Each setter rebuilds its list from server strings through getFriends. getFriends also starts one
 * batched head download for any portrait that is neither cached nor on disk, tagged with the type
 * string "2", "3" or "4" of the list being built. The set...Head methods later match entries by
 * portrait and assign the sprite.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// 好友管理：好友列表、好友申请列表、查找(随机)列表。
/// 列表字符串是服务器的好友记录，由 Friend.setFriendData 解析。
/// </summary>
public class FriendManager {
    private List<Friend> friendList = new List<Friend>();           //好友列表
    private List<Friend> friendProposerList = new List<Friend>();   //好友申请列表
    private List<Friend> friendFindList = new List<Friend>();       //查找/随机好友列表

    private static FriendManager instant;
    public static FriendManager Instant
    {
        get
        {
            if (instant == null) instant = new FriendManager();
            return instant;
        }
    }

    /// <summary>
    /// Each setter replaces its list outright, so earlier entries, and any heads already set on
    /// them, are dropped.
    /// </summary>
    public void setFriendList(List<string> data, string rank) { friendList = getFriends(data, "2"); }
    public void setFriendProposerList(List<string> data) { friendProposerList = getFriends(data, "3"); }
    public void setFindFriendList(List<string> data) { friendFindList = getFriends(data, "4"); }

    public List<Friend> getFriendList() { return friendList; }
    public List<Friend> getFriendProposerList() { return friendProposerList; }
    public List<Friend> getFriendFindList() { return friendFindList; }

    /// <summary>
    /// Returns null when no request has that suid.
    /// </summary>
    public Friend getFriendProposer(string suid) { return friendProposerList.Find(f => f.suid == suid); }

    //同意申请后加入好友列表
    public void addFriend(Friend friend)
    {
        // Null friends and suids already listed are ignored, which keeps suids unique in
        // friendList.
        if (friend != null && !friendList.Exists(f => f.suid == friend.suid)) friendList.Add(friend);
    }
    public void deleteFriend(string suid) { friendList.RemoveAll(f => f.suid == suid); }
    public void deleteFriendProposer(string suid) { friendProposerList.RemoveAll(f => f.suid == suid); }

    //好友状态 0:离线 1:在线 2:战斗中
    public void setFriendState(string suid, string state)
    {
        // state must be an integer string, or int.Parse throws; every entry with that suid is
        // updated.
        foreach (Friend f in friendList) if (f.suid == suid) f.online = int.Parse(state);
    }

    //好友suid，逗号分隔
    public string getFriendSuids() { return string.Join(",", friendList.ConvertAll(f => f.suid).ToArray()); }

    public void setFriendListHead(string portrait, Sprite head) { setHead(friendList, portrait, head); }
    public void setFriendProposerListHead(string portrait, Sprite head) { setHead(friendProposerList, portrait, head); }
    public void setFriendFindListHead(string portrait, Sprite head) { setHead(friendFindList, portrait, head); }

    private void setHead(List<Friend> list, string portrait, Sprite head)
    {
        // The portrait is the key, so all friends who share one portrait receive the sprite.
        foreach (Friend f in list) if (f.portrait == portrait) f.head = head;
    }

    /// <summary>
    /// 解析好友记录。自定义头像先从缓存、本地文件取，没有的一次请求下载(type: 2列表 3申请 4查找)。
    /// </summary>
    private List<Friend> getFriends(List<string> data, string type)
    {
        List<Friend> list = new List<Friend>();
        string suids = string.Empty;
        string portraits = string.Empty;
        foreach (string str in data)
        {
            Friend friend = new Friend();
            friend.setFriendData(str);
            list.Add(friend);
            // Portraits shorter than three characters, such as "1", are listed but get no cache,
            // file or download lookup.
            if (friend.portrait.Length < 3) continue;
            string path = FrameworkInit.downPath + friend.portrait + ".png";
            // Heads are looked up in order: the in-memory HeadManager cache, then the png under
            // FrameworkInit.downPath, and only then the network.
            if (HeadManager.Instant.getSpriteHead(friend.portrait) != null)
            {
                friend.head = HeadManager.Instant.getSpriteHead(friend.portrait);
            }
            else if (File.Exists(path))
            {
                friend.head = MyHttp.Instance.LoadImage_saveHeadData(friend.portrait, path);
            }
            else
            {
                // Builds parallel comma-separated lists in matching order, for example "11,12"
                // with "p1,p2", so one request covers every missing head.
                if (suids.Length > 0) { suids += ","; portraits += ","; }
                suids += friend.suid;
                portraits += friend.portrait;
            }
        }
        // No request starts when every head was found locally.
        if (suids.Length > 0)
        {
            MyHttp.Instance.StartCoroutine(MyHttp.Instance.LoadIconInfo(suids, portraits, type));
        }
        return list;
    }
}
