/*
 * Parses server ranking rows into RankPlayer objects and stores them as either the lobby's short
 * world ranking or the full ranking. It refreshes the lobby HUD for that view, then requests
 * downloads of every custom portrait involved. Downloaded sprites come back through SetRanksHead,
 * which fills in players still lacking a picture. RankPlayer turns one '|'-separated row into
 * typed fields and derives a win-rate label.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class RankManage{
	private static RankManage instant;  // 私有静态引用
	public static RankManage Instant   // 公共静态引用
	{
		get
		{
			if(null == instant)
			{
				instant = new RankManage();
			}
			return instant;
		}
	}

    /// <summary>
    /// Lobby view list, replaced wholesale when SetWorldRankList is called with type 0.
    /// </summary>
    public List<RankPlayer> rankWorld_menu = new List<RankPlayer>();
    public List<RankPlayer> rankWorld_All = new List<RankPlayer>();
    public RankPlayer rankInWorld_mine;

    /// <summary>
    /// 设置RankList
    /// </summary>
    /// <param name="type">类型 0:主界面 1:榜中榜</param>
    /// <param name="rankInfos">排行数据信息</param>
    public void SetWorldRankList(int type,List<string> rankInfos,string rank_mine)
    {

        // Every row, including the player's own, must parse; a malformed row throws before any
        // list or HUD is touched.
        RankPlayer rank_player_mine = new RankPlayer(rank_mine);
        List<RankPlayer> newRankWorld_All = new List<RankPlayer>();
        foreach (string str in rankInfos)
        {
            newRankWorld_All.Add(new RankPlayer(str));
        }

        // A type other than 0 or 1 updates no list or HUD here, but the portrait requests below
        // still run.
        switch (type)
        {
            case 0:
                rankWorld_menu = newRankWorld_All;
                rankInWorld_mine = rank_player_mine;

                //清除列表;
                LobbyHUDControl.Instance.paihangList.Clear();

                //根据列表数据，生成列表对象
                for (int i = 0; i < rankWorld_menu.Count; i++)
                {
                    LobbyHUDControl.Instance.addPaihangPrefabs(rankWorld_menu[i]);
                }

                GameData.Instance.StartCoroutine(LobbyHUDControl.Instance.setPaihangValue());
                GameData.Instance.StartCoroutine(LobbyHUDControl.Instance.getPaihangImage());

                LobbyHUDControl.Instance.myRank.text = GameData.rankInWorld_mine.top.ToString();



                break;
            case 1:
                rankWorld_All = newRankWorld_All;

                LobbyHUDControl.Instance.openAllPaihang(1);
                GameData.Instance.StartCoroutine(LobbyHUDControl.Instance.getAllPaihangImage());

                // A portrait under three characters is treated as a built-in head, so the current
                // head sprite is reused instead of fetching one.
                if(GameData.rankInWorld_mine.portrait.Length<3)
                {
                    if(LobbyHUDControl.Instance!=null)
                    {
                        LobbyHUDControl.Instance.allPaihangMyHead.sprite=LobbyHUDControl.Instance.head.sprite;
                    }
                }
                else
                {
                    GameData.Instance.StartCoroutine(LobbyHUDControl.Instance.getMyPaihangHead());
                }
                

                break;
        }

        // Builds two parallel comma lists of suids and portraits for rows whose portrait is longer
        // than two characters. For example, rows (a,p1), (b,3) and (c,p2) give a,c and p1,p2. The
        // first-entry check keeps a leading comma out.
        string iuid = string.Empty;
        string portrait = string.Empty;
        for (int i = 0; i < newRankWorld_All.Count; i++)
        {
            if (newRankWorld_All[i].portrait.Length > 2)
            {
                if (!iuid.Equals(string.Empty))
                {
                    iuid += ",";
                    portrait += ",";
                }

                iuid += newRankWorld_All[i].suid;
                portrait += newRankWorld_All[i].portrait;
            }
        }

        // The player's own entry is appended last; on a type 1 call it is the value kept from the
        // latest type 0 call.
        if (rankInWorld_mine != null && rankInWorld_mine.portrait.Length > 2)
        {
            if(iuid.Length>0)
            {
                iuid += ",";
                portrait += ",";
            }
            iuid += rankInWorld_mine.suid;
            portrait += rankInWorld_mine.portrait;
        }

        if (!iuid.Equals(string.Empty))
        {
            // No request is made when no row qualifies; this call passes "0", where the message
            // board's equivalent request passes "1".
            MyHttp.Instance.StartCoroutine(MyHttp.Instance.LoadIconInfo(iuid, portrait, "0"));
        }
    }
    
    /// <summary>
    /// 给相应的排行榜赋值头像
    /// </summary>
    /// <param name="iuid"></param>
    /// <param name="imageSprite"></param>
    public void SetRanksHead(string iuid,Sprite imageSprite)
    {
        Debug.Log("将下载好的头像 给排行榜赋值       iuid==" + iuid);
        // Matches on the portrait string and fills only entries whose sprite is still null. Every
        // unfilled player sharing that portrait, in both lists and in the own entry, receives it,
        // while already-set sprites stay.
        foreach (RankPlayer rankPlayer in rankWorld_menu)
        {
            if (rankPlayer.sprite == null && rankPlayer.portrait == iuid)
            {
                rankPlayer.sprite = imageSprite;
                Debug.Log("世界排行中找到 iuid="+iuid);
            }
        }

        foreach (RankPlayer rankPlayer in rankWorld_All)
        {
            if (rankPlayer.sprite == null && rankPlayer.portrait == iuid)
            {
                rankPlayer.sprite = imageSprite;
                Debug.Log("世界全部排行中找到 iuid=" + iuid);
            }
        }
        
        if (rankInWorld_mine != null&&rankInWorld_mine.sprite==null&&rankInWorld_mine.portrait == iuid)
        {
            rankInWorld_mine.sprite = imageSprite;
            Debug.Log("自己找到 iuid=" + iuid);
        }
    }
}


public class RankPlayer
{
    public string suid;
    public string name;
    public int level;
    public string portrait;
    public int winNum;
    public int arenaintegral;
    public int combatNum;
    public int killNum;
    public int exp;
    public int nextExp;
    public string skin;
    public int starLevel;
    public int advance;
    public int top;
    public string tlName;
    public string winRate;
    public Sprite sprite;


    public RankPlayer(string info)
    {
        // Expects at least 15 '|'-separated fields in a fixed order, with tlName at field 13 and
        // top at field 14. Numeric fields are trimmed and then int.Parse'd, so a missing or
        // non-numeric field throws.
        string[] infos = info.Split('|');
        suid = infos[0];
        name = infos[1];
        level = int.Parse(infos[2].Trim());
        portrait = infos[3];
        winNum = int.Parse(infos[4].Trim());
        arenaintegral = int.Parse(infos[5].Trim());
        combatNum = int.Parse(infos[6].Trim());
        killNum = int.Parse(infos[7].Trim());
        exp = int.Parse(infos[8].Trim());
        nextExp = int.Parse(infos[9].Trim());
        skin = infos[10];
        starLevel = int.Parse(infos[11].Trim());
        advance = int.Parse(infos[12].Trim());
        tlName = infos[13];
        top = int.Parse(infos[14].Trim());
        // Truncated percentage: 7 wins of 20 battles gives 35%, and 2 of 3 gives 66%. Zero or
        // negative battles give 0%.
        winRate = this.combatNum <= 0 ? "0%" : ((int)(1.0f * this.winNum / this.combatNum * 100)).ToString() + "%";
    }

    public int[] getSkinData()
    {
        // Splits an underscore-separated skin code into integers, so 3_1_2 becomes [3,1,2]; any
        // non-numeric part throws.
        string[] str = this.skin.Split('_');
        int[] result = new int[str.Length];
        for(int i=0;i<result.Length;i++)
        {
            result[i] = int.Parse(str[i]);
        }

        return result;
    }
    public void SetPortrait(Sprite sprite)
    {
        this.sprite = sprite;
    }
}
