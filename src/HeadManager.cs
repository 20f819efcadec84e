/*
 * Caches downloaded head sprites by iuid in a lazily created singleton; FriendManager checks it
 * before it reads files or downloads.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 已下载的玩家头像 (iuid -> 图片)
/// </summary>
public class HeadManager
{
    private static HeadManager instant;
    public static HeadManager Instant
    {
        get
        {
            if (instant == null)
            {
                instant = new HeadManager();
            }
            return instant;
        }
    }

    private Dictionary<string, Sprite> heads = new Dictionary<string, Sprite>();

    public void addHeadData(HeadData data)
    {
        // Uses indexer assignment, so adding the same iuid again replaces the sprite instead of
        // throwing.
        heads[data.iuid] = data.sprite;
    }

    //没有返回null
    public Sprite getSpriteHead(string iuid)
    {
        Sprite sprite;
        // TryGetValue leaves sprite null on a miss; a null iuid still makes the Dictionary throw.
        heads.TryGetValue(iuid, out sprite);
        return sprite;
    }

    public class HeadData
    {
        public string iuid;
        public Sprite sprite;
        public HeadData(string iuid, Sprite sprite)
        {
            this.iuid = iuid;
            this.sprite = sprite;
        }
    }
}
