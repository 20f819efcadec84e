/*
 * Holds the player's inventory in one lazily created shared instance: the owned ToupieData list, a
 * ToupieBag of five part lists, and dictionaries that accumulate pending part and card purchases
 * under composite string keys. AlterToupieBag(ToupieBag) must run before any chip lookup, since
 * GetChip reads the toupieBag field; it pads every list with zero-count entries up to sizes taken
 * from GameData tables and sorts each by id. ToupieData entries are matched by iuid and updated
 * either from parsed server strings or from a cached ToupieCach. The same file defines the data
 * classes these containers hold, plus battle server address and battle session settings.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 背包管理
/// </summary>
public class BagManage
{
    /// <summary>
    /// Owned entries; lookups scan linearly by iuid, and sortToupieList reorders it by power,
    /// highest first.
    /// </summary>
    public List<ToupieData> toupieList = new List<ToupieData>();
    
    /// <summary>
    /// 陀螺背包
    /// </summary>
    public ToupieBag toupieBag;


    //组件buy  
    public Dictionary<string, BuyQovdInfo> buyQovdInfoDict = new Dictionary<string, BuyQovdInfo>();
    //消耗品
    public Dictionary<string, ToupieCradInfo> toupieCradInfoDict = new Dictionary<string, ToupieCradInfo>();

    //积分
    public Dictionary<int, int> goldDict = new Dictionary<int, int>();
    

    /// <summary>
    /// Private, so the only instance is the one created by Instant.
    /// </summary>
    private BagManage()
    {
        
    }


    /// <summary>
    /// Set by SetToupieCach and read by the parameterless AlterToupieBag, which copies level,
    /// advance and exp onto the entry with the same iuid; while it is null that call does nothing.
    /// </summary>
    private ToupieCach toupieCach;
    public void SetToupieCach(ToupieCach cach)
    {
        toupieCach = cach;
    }

    #region 单例
    private static BagManage instant;
    public static BagManage Instant
    {
        get
        {
            if (instant == null) instant = new BagManage();
            return instant;
        }
    } 
    #endregion

    #region 背包
    /// <summary>
    /// 修改过的背包
    /// </summary>
    /// <param name="toupieBag"></param>
    public void AlterToupieBag(ToupieBag toupieBag)
    {
        // Assigned first because FillChip works on the field, not the parameter. Card ids are
        // padded to 0 to 4; the other four lists use the lengths of their GameData tables. E.g. a
        // xin table of length 3 and a list holding only id 1 gains ids 0 and 2 with num 0.
        this.toupieBag = toupieBag;
        FillChip(ChipType.Xin, GameData.Instance.xinObj.dataArray.Length);
        FillChip(ChipType.Kui, GameData.Instance.kuiObj.dataArray.Length);
        FillChip(ChipType.Zuo, GameData.Instance.zuoObj.dataArray.Length);
        FillChip(ChipType.Jian, GameData.Instance.jianObj.dataArray.Length);
        FillChip(ChipType.Card, 5);
        //排序
        toupieBag.tl_xin.Sort((x, y) => { return x.id.CompareTo(y.id); });
        toupieBag.tl_kui.Sort((x, y) => { return x.id.CompareTo(y.id); });
        toupieBag.tl_zuo.Sort((x, y) => { return x.id.CompareTo(y.id); });
        toupieBag.tl_jian.Sort((x, y) => { return x.id.CompareTo(y.id); });
        toupieBag.tl_expCard.Sort((x, y) => { return x.id.CompareTo(y.id); });
        Debug.Log(string.Format("[xin.Count={0},tl_kui.Count={1},zuo.Count={2},tl_jian.Count={3},expCard.Count={4}]", toupieBag.tl_xin.Count, toupieBag.tl_kui.Count, toupieBag.tl_zuo.Count, toupieBag.tl_jian.Count, toupieBag.tl_expCard.Count));
    }
    /// <summary>
    /// 修改过的背包
    /// </summary>
    /// <param name="part"></param>
    public void AlterToupieBag(ToupieChipData part)
    {
        SetChipNum(part.type, part.id, part.num);
    }
    /// <summary>
    /// infos is read as level, advance, exp in that order; every entry with this iuid is updated,
    /// not only the first.
    /// </summary>
    public void AlterToupieBag(int iuid, string[] infos)
    {
        foreach (var item in toupieList)
        {
            if (item.iuid == iuid)
            {
                item.gyrolevel = int.Parse(infos[0]);
                item.advance = int.Parse(infos[1]);
                item.gyroexp = int.Parse(infos[2]);
            }
        }
    }

    public void AlterToupieBag()
    {
        if (toupieCach == null) return;
        foreach (var item in toupieList)
        {
            if (item.iuid == toupieCach.iuid)
            {
                item.gyrolevel = toupieCach.gyrolevel;
                item.advance = toupieCach.advance;
                item.gyroexp = toupieCach.gyroexp;
            }
        }
    }

    /// <summary>
    /// 查询
    /// </summary>
    /// <param name="type"></param>
    /// <param name="id"></param>
    /// <returns></returns>
    public ToupieChipData GetChip(ChipType type, int id)
    {
        // type must be one of the five ChipType values handled below, because the loop reads bag;
        // an id absent from the list returns null.
        List<ToupieChipData> bag = null;
        switch (type)
        {
            case ChipType.Xin:
                bag = toupieBag.tl_xin;
                break;
            case ChipType.Kui:
                bag = toupieBag.tl_kui;
                break;
            case ChipType.Zuo:
                bag = toupieBag.tl_zuo;
                break;
            case ChipType.Jian:
                bag = toupieBag.tl_jian;
                break;
            case ChipType.Card:
                bag = toupieBag.tl_expCard;
                break;
        }
        for (int i = 0; i < bag.Count; i++)
        {
            if (bag[i].id == id)
            {
                return bag[i];
            }
        }
        return null;
    }
    /// <summary>
    /// 填充陀螺背包
    /// </summary>
    /// <param name="max"></param>
    public void FillChip(ChipType type, int max)
    {
        // A null list is replaced with an empty one; existing entries keep their counts, and only
        // ids from 0 to max minus 1 not already present are added. Each check scans the list, so
        // filling costs about max times the list length.
        switch (type)
        {
            case ChipType.Xin:
                toupieBag.tl_xin = toupieBag.tl_xin ?? new List<ToupieChipData>();
                for (int i = 0; i < max; i++)
                {
                    if (!ContainNum(i, toupieBag.tl_xin))
                        toupieBag.tl_xin.Add(SetToupieChipData(type, i));
                }
                break;
            case ChipType.Kui:
                toupieBag.tl_kui = toupieBag.tl_kui ?? new List<ToupieChipData>();
                for (int i = 0; i < max; i++)
                {
                    if (!ContainNum(i, toupieBag.tl_kui))
                        toupieBag.tl_kui.Add(SetToupieChipData(type, i));
                }
                break;
            case ChipType.Zuo:
                toupieBag.tl_zuo = toupieBag.tl_zuo ?? new List<ToupieChipData>();
                for (int i = 0; i < max; i++)
                {
                    if (!ContainNum(i, toupieBag.tl_zuo))
                        toupieBag.tl_zuo.Add(SetToupieChipData(type, i));
                }
                break;
            case ChipType.Jian:
                toupieBag.tl_jian = toupieBag.tl_jian ?? new List<ToupieChipData>();
                for (int i = 0; i < max; i++)
                {
                    if (!ContainNum(i, toupieBag.tl_jian))
                        toupieBag.tl_jian.Add(SetToupieChipData(type, i));
                }
                break;
            case ChipType.Card:
                toupieBag.tl_expCard = toupieBag.tl_expCard ?? new List<ToupieChipData>();
                for (int i = 0; i < max; i++)
                {
                    if (!ContainNum(i, toupieBag.tl_expCard))
                        toupieBag.tl_expCard.Add(SetToupieChipData(type, i));
                }
                break;
        }
    }
    private bool ContainNum(int num, List<ToupieChipData> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id == num)
                return true;
        }
        return false;
    }
    private ToupieChipData SetToupieChipData(ChipType type, int id)
    {
        ToupieChipData data = new ToupieChipData();
        data.type = type;
        data.id = id;
        // Padding entries start with zero count, and state keeps its default 0.
        data.num = 0;
        data.name = GetChipName(data);
        return data;
    }

    public void SetChipNum(ChipType type, int id, int num)
    {
        // The chip must already exist, so the bag should have been filled for this type and id.
        GetChip(type, id).num = num;
    }

    private string GetChipName(ToupieChipData chipData)
    {
        string name = string.Empty;
        switch (chipData.type)
        {
            case ChipType.Xin:
                name = "陀螺心" + chipData.id;
                break;
            case ChipType.Kui:
                name = "陀螺盔" + chipData.id;
                break;
            case ChipType.Zuo:
                name = "陀螺座" + chipData.id;
                break;
            case ChipType.Jian:
                name = "陀螺尖" + chipData.id;
                break;
            case ChipType.Card:
                name = "经验卡" + chipData.id;
                break;
        }
        return name;
    }

    #endregion

    #region 陀螺
    public void AddToupie(ToupieData data)
    {
        // No duplicate check: a second entry with the same iuid is added as well.
        toupieList.Add(data);
    }

    public void ToupieClear()
    {
        toupieList.Clear();
    }

    public int ToupieListCount()
    {
        return toupieList.Count;
    }

    public void DeleteToupie(int id, string award)
    {
        foreach (var item in toupieList)
        {
            // The break is needed because continuing a foreach after removing from its list throws
            // InvalidOperationException; only the first match is removed.
            if (item.iuid == id)
            {
                toupieList.Remove(item);
                break;
            }
        }
        // The award string is '~'-separated "type:index:num" triples: the parts returned to the bag.
        string[] datas = award.Split('~');
        for (int i = 0; i < datas.Length; i++)
        {
            // Each piece is cast to ChipType, so its type must name one of the five lists and its
            // index must exist there. E.g. "0:3:2~4:1:1" adds 2 to index 3 of type 0 and 1 to
            // index 1 of type 4.
            string[] infos = datas[i].Split(':');
            int type = int.Parse(infos[0]);
            int index = int.Parse(infos[1]);
            int num = int.Parse(infos[2]);
            toupieBag.AlterChipNum((ChipType)type, index, num);
        }
        
    }

    public void sortToupieList()
    {
        for (int i = 0; i < toupieList.Count; i++)
        {
            // Recomputed first because doUpDataPower is the only place power is set, and level or
            // advance may have changed.
            toupieList[i].doUpDataPower();
        }

        // Comparing y to x sorts descending, so the strongest entry ends up first.
        toupieList.Sort((x, y) => { return y.getPower().CompareTo(x.getPower());});
    }

    public void AlterToupie(int id, string name)
    {
        foreach (var item in toupieList)
        {
            if (item.iuid == id)
            {
                item.gyroName = name;
                // The UI is told once per matching entry.
                tuoluolingjianScript.Instance.setNameOK(name);
            }
        }
    }


    /// <summary>
    /// Every entry is rewritten: isplay is 1 for a matching iuid and 0 for all others.
    /// </summary>
    public void SetToupie(int id)
    {
        foreach (var item in toupieList)
        {
            if (item.iuid == id)
            {
                item.isplay = 1;
            }
            else
            {
                item.isplay = 0;
            }
        }
    }

    public void AddToupieExp(int id, int exp)
    {
        foreach (var item in toupieList)
        {
            if (item.iuid == id)
            {
                // Adds to gyroexp directly; level and advance are left as they are.
                item.gyroexp += exp;
            }
        }
    }

    public ToupieData getToupie(int id)
    {
        foreach (var item in toupieList)
        {
            if (item.iuid == id)
            {
                return item;
            }
        }

        return null;
    }



    #endregion

    #region BuyQovdInfoDict
    /// <summary>
    /// 设置组件信息
    /// </summary>
    /// <param name="qovd"></param>
    public void AlterBuyQovdInfoDict(BuyQovdInfo qovd, int num = 1)
    {
        // The first add for a key stores the passed object with num 1; later adds only raise the
        // stored object's num and discard the passed one. E.g. buying type 2 id 7 at price 50
        // twice leaves one entry "2&7" with num 2 and expendNumber 100.
        if (!buyQovdInfoDict.ContainsKey(qovd.qovdId))
        {
            buyQovdInfoDict.Add(qovd.qovdId,qovd);
        }
        else
        {
            buyQovdInfoDict[qovd.qovdId].AlterNum(num);
        }
    }
    public bool hasQovdInfo(string qovdId)
    {
        return buyQovdInfoDict.ContainsKey(qovdId);
    }
    public void RemoveBuyQovdInfo(string id)
    {
        if (buyQovdInfoDict.ContainsKey(id))
        {
            buyQovdInfoDict.Remove(id);
        }
    } 
    #endregion

    #region ToupieCradInfoDict
    /// <summary>
    /// 设置消耗卡牌信息
    /// </summary>
    /// <param name="card"></param>
    public void AlterToupieCradInfoDict(ToupieCradInfo card, int num = 1)
    {
        // Same accumulation as for parts, keyed by iuid, type and id; the stored card's
        // gyroexpCount grows with its num.
        if (!toupieCradInfoDict.ContainsKey(card.cardUseId))
        {
            toupieCradInfoDict.Add(card.cardUseId, card);
        }
        else
        {
            toupieCradInfoDict[card.cardUseId].AlterNum(num);
        }
    }
    public bool HasToupieCardUse(string cardUseId)
    {
        return toupieCradInfoDict.ContainsKey(cardUseId);
    }
    public void RemovetoupieCradInfo(string cardUseId)
    {
        if (toupieCradInfoDict.ContainsKey(cardUseId))
        {
            toupieCradInfoDict.Remove(cardUseId);
        }
    } 
    #endregion

    #region 积分
    /// <summary>
    /// Ids not present are ignored.
    /// </summary>
    public void RemoveGoidDict(int id)
    {
        if (goldDict.ContainsKey(id))
        {
            goldDict.Remove(id);
        }    
    }
    #endregion
}


#region 组件购买信息
/// <summary>
/// 组件购买信息
/// </summary>
public class BuyQovdInfo
{
    /// <summary>
    /// 组件Id
    /// </summary>
    public string qovdId;
    public int expendType;
    public int type;
    public int id;
    private int price;
    public int expendNumber;
    public int num;

    /// <summary>
    /// qovdId joins type and id with '&amp;', e.g. type 1 id 4 gives "1&amp;4", which is the
    /// dictionary key; price stays private and only the total expendNumber is exposed.
    /// </summary>
    public BuyQovdInfo(int expendType, int price, int type, int id)
    {
        this.expendType = expendType;
        this.price = price;
        this.type = type;
        this.id = id;
        num = 1;
        expendNumber = (this.price * num);
        qovdId = type + "&" + id;
    }
    /// <summary>
    /// 变化
    /// </summary>
    /// <param name="num"></param>
    public void AlterNum(int num = 1)
    {
        this.num += num;
        // The total is recomputed from the unit price, so it always equals num times price.
        expendNumber = this.num * price;
    }
    public override string ToString()
    {
        return string.Format("{0}", qovdId);
    }
}
#endregion

#region 资源信息
/// <summary>
/// 资源信息
/// </summary>
public class ResourceData
{
    /// <summary>
    /// 财富，金币
    /// </summary>
    public int wealth;
    /// <summary>
    /// 钻石
    /// </summary>
    public int diamond;
    /// <summary>
    /// 等级
    /// </summary>
    public int level;
    /// <summary>
    /// 经验值
    /// </summary>
    public int experience; 
}
#endregion

#region 陀螺背包
/// <summary>
/// 陀螺背包
/// </summary>
public class ToupieBag
{
    /// <summary>
    /// Start empty; FillChip or GetToupieChipList pad them with zero-count entries.
    /// </summary>
    public List<ToupieChipData> tl_xin = new List<ToupieChipData>();
    public List<ToupieChipData> tl_kui = new List<ToupieChipData>();
    public List<ToupieChipData> tl_zuo = new List<ToupieChipData>();
    public List<ToupieChipData> tl_jian = new List<ToupieChipData>();
    public List<ToupieChipData> tl_expCard = new List<ToupieChipData>();
    /// <summary>
    /// 填充
    /// </summary>
    /// <param name="bag"></param>
    /// <param name="type"></param>
    /// <param name="idMax"></param>
    /// <returns></returns>
    public List<ToupieChipData> GetToupieChipList(List<ToupieChipData> bag, ChipType type, int idMax)
    {
        // A bag whose count already equals idMax is returned untouched, whatever ids it holds.
        if (bag.Count == idMax)
        {
            return bag;
        }
        // Builds candidate ids 0 to idMax minus 1, strikes out each id the bag holds and appends
        // zero-count entries for the rest; e.g. idMax 4 with ids 0 and 2 appends 1 and 3. The
        // result is not re-sorted.
        List<int> numList = new List<int>();
        for (int i = 0; i < idMax; i++)
        {
            numList.Add(i);
        }
        foreach (var item in bag)
        {
            for (int i = 0; i < numList.Count; i++)
            {
                if (item.id== numList[i])
                {
                    numList.RemoveAt(i);
                    break;
                }
            }
        }
        for (int i = 0; i < numList.Count; i++)
        {
            bag.Add(SetToupieChipData(type, numList[i],0));
        }
        return bag;
    }
    /// <summary>
    /// 创建陀螺碎片
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    private ToupieChipData SetToupieChipData(ChipType type, int id, int num)
    {
        ToupieChipData data = new ToupieChipData();
        data.type = type;
        data.id = id;
        data.num = num;
        data.name = GetChipName(data);
        return data;
    }

    /// <summary>
    /// A fixed prefix per type followed by the id; a type outside the five cases gives an empty
    /// name.
    /// </summary>
    private string GetChipName(ToupieChipData chipData)
    {
        string name = string.Empty;
        switch (chipData.type)
        {
            case ChipType.Xin:
                name = "陀螺心" + chipData.id;
                break;
            case ChipType.Kui:
                name = "陀螺盔" + chipData.id;
                break;
            case ChipType.Zuo:
                name = "陀螺座" + chipData.id;
                break;
            case ChipType.Jian:
                name = "陀螺尖" + chipData.id;
                break;
            case ChipType.Card:
                name = "经验卡" + chipData.id;
                break;
        }
        return name;
    }

    /// <summary>
    /// 设置数量
    /// </summary>
    public void SetChipNum(ChipType type, int id, int numVil)
    {
        GetChip(type, id).num = numVil;
    }
    /// <summary>
    /// 修改数量
    /// </summary>
    /// <param name="type"></param>
    /// <param name="id"></param>
    /// <param name="numVil"></param>
    public void AlterChipNum(ChipType type, int id, int numVil)
    {
        // Adds numVil to the current count, so a negative value lowers it; the chip must exist.
        GetChip(type, id).num += numVil;
    }
    /// <summary>
    /// 查询
    /// </summary>
    /// <param name="type"></param>
    /// <param name="id"></param>
    /// <returns></returns>
    public ToupieChipData GetChip(ChipType type, int id)
    {
        List<ToupieChipData> bag = null;
        switch (type)
        {
            case ChipType.Xin:
                bag = tl_xin;
                break;
            case ChipType.Kui:
                bag = tl_kui;
                break;
            case ChipType.Zuo:
                bag = tl_zuo;
                break;
            case ChipType.Jian:
                bag = tl_jian;
                break;
            case ChipType.Card:
                bag = tl_expCard;
                break;
        }
        for (int i = 0; i < bag.Count; i++)
        {
            if (bag[i].id == id)
            {
                return bag[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 打印结构
    /// </summary>
    public void DebugThis()
    {
        Debug.Log("****************************************************************");
        Debug.Log("tl_xin.Count=" + tl_xin.Count);
        Debug.Log("tl_kui.Count=" + tl_kui.Count);
        Debug.Log("tl_zuo.Count=" + tl_zuo.Count);
        Debug.Log("tl_jian.Count=" + tl_jian.Count);
        Debug.Log("tl_expCard.Count=" + tl_expCard.Count);
        // Serialises the whole bag, including all five lists, with LitJson for the log.
        Debug.Log("json=>" + LitJson.JsonMapper.ToJson(this));
        Debug.Log("****************************************************************");
    }
}
/// <summary>
/// 陀螺背包数据
/// </summary>
public class ToupieChipData
{
    /// <summary>
    /// 部件类
    /// </summary>
    public ChipType type;
    /// <summary>
    /// 名称
    /// </summary>
    public string name;
    /// <summary>
    /// 部件ID
    /// </summary>
    public int id;
    /// <summary>
    /// 拥有数量
    /// </summary>
    public int num;
    /// <summary>
    /// 激活状态
    /// 0 未拥有
    /// 1 碎片
    /// 2 已激活
    /// </summary>
    public int state;
}

#endregion

#region 消耗品购买信息
/// <summary>
/// 消耗品购买信息
/// </summary>
public class ToupieCradInfo
{
    public string cardUseId;
    public string iuid;
    public int gyroexp;
    public int gyroexpCount;
    public int type;
    public int id;
    public int num;

    public ToupieCradInfo(string iuid, int gyroexp, int type, int id)
    {
        this.iuid = iuid;
        this.gyroexp = gyroexp;
        this.type = type;
        this.id = id;
        num = 1;
        // The key joins iuid, type and id with '&', so one card type used on two different entries
        // is tracked separately.
        cardUseId = iuid + "&" + type + "&" + id;
        gyroexpCount = (this.gyroexp*num);
    }
    /// <summary>
    /// 变化
    /// </summary>
    /// <param name="num"></param>
    public void AlterNum(int num)
    {
        this.num += num;
        gyroexpCount = (this.gyroexp * this.num);
    }
}
#endregion

#region 陀螺数据
/// <summary>
/// 陀螺数据
/// </summary>
public class ToupieData
{
        public int iuid;
        public string gyroinfo;
        public int isplay;
        public int gyroexp;
        public int gyrolevel;
        public int advance;
        public int gyroskill;
        public int isZhanshi;
        private float power;

        public string gyroName = string.Empty;
        public int[] skinData = new int[4];

        public void GetSkinData()
        {
            // gyroinfo must hold at least four '_'-separated integers; e.g. "2_0_1_3" gives
            // skinData [2,0,1,3] and gyroskill 3, the first value plus one.
            string[] result = gyroinfo.Split('_');
            skinData = new int[4];
            for (int i = 0; i < 4; i++)
            {
                skinData[i] = int.Parse(result[i].Trim());
            }
            gyroskill = skinData[0] + 1;
        }
        public int getPower()
        {
            return (int)power;
        }
        /// <summary>
        /// power is 5a + 4b + 0.2c + 200d + e over the first five values from getShuXing; e.g.
        /// [10,20,500,1,30] gives 50 + 80 + 100 + 200 + 30 = 460. It is summed as a float and
        /// getPower truncates it to int.
        /// </summary>
        public void doUpDataPower()
        {
            power = 0;
            int[] shuxing = GameData.Instance.getShuXing(advance, gyrolevel, skinData);

            power += shuxing[0] * 5;
        
            power += shuxing[1] * 4;
        
            power += shuxing[2] * 0.2f;
           
            power += shuxing[3] * 200;
            
            power += shuxing[4];
        }
}

#endregion

#region 战斗信息
/// <summary>
/// 战斗服务器地址
/// </summary>
public class BattleAddress
{
    public string ip;

    public int port;

    public BattleAddress() { }
    public BattleAddress(string ip,int port)
    {
        this.ip = ip;
        this.port = port;
    }

    public override string ToString()
    {
        return string.Format("[IP={0},Port={1}]", ip, port);
    }
}

public class BattleData
{
    /// <summary>
    /// 房间号
    /// </summary>
    public int roomId;
    /// <summary>
    /// 房间类型
    /// </summary>
    public int roomType;
    /// <summary>
    /// 用户码
    /// </summary>
    public string suid;
    /// <summary>
    /// 回话id
    /// </summary>
    public int sessionId;
    /// <summary>
    /// 战斗准备中倒计时
    /// </summary>
    public int readyTime;
    /// <summary>
    /// 玩家数量
    /// </summary>
    public int playerNum;
    /// <summary>
    /// 排队中倒计时
    /// </summary>
    public int matchTime;
    /// <summary>
    /// 战斗倒计时
    /// </summary>
    public int countDown;
    /// <summary>
    /// 游戏暂停
    /// </summary>
    public bool pause;
    /// <summary>
    /// 战斗场景ID
    /// </summary>
    public int battleScene;
    /// <summary>
    /// 战略盘ID
    /// </summary>
    public int battlePlate;
    /// <summary>
    /// 战斗状态
    /// </summary>
    public BattleState battleState;
    /// <summary>
    /// 座位下标
    /// </summary>
    public int weizhiIndex;
    /// <summary>
    /// 人机数量
    /// </summary>
    public int aiNum;

    public BattleData(int roomType, int roomId)
    {
        // Starts in the Load state. playerNum by roomType: 0 gives 2, 1 or 2 gives 4, 3 or 4 gives
        // 3; any other type leaves it 0.
        this.roomId = roomId;
        this.roomType = roomType;
        // Taken from the login manager when the object is built.
        suid = LoginManage.Instant.suid;
        readyTime = 0;
        matchTime = 0;
        countDown = 0;
        sessionId = 1;
        pause = false;
        battleState = BattleState.Load;
        //战斗类型不做判空处理 [0=1v1,1=2v2,2=组队2v2]
        if (this.roomType == 0)
        {
            playerNum = 2;
        }
        if (this.roomType == 1 || this.roomType == 2)
        {
            playerNum = 4;
        }
        if (this.roomType == 3 || this.roomType == 4)
        {
            playerNum = 3;
        }
    }

    public BattleData(int roomType)
    {
        // Starts with room 0 in the Ready state; same player counts as the other constructor
        // except that types 3 and 4 give 2.
        roomId = 0;
        this.roomType = roomType;
        suid = LoginManage.Instant.suid;
        readyTime = 0;
        matchTime = 0;
        countDown = 0;
        sessionId = 1;
        pause = false;
        battleState = BattleState.Ready;
        //战斗类型不做判空处理 [0=1v1,1=2v2,2=组队2v2]
        if (this.roomType == 0)
        {
            playerNum = 2;
        }
        if (this.roomType == 1 || this.roomType == 2)
        {
            playerNum = 4;
        }
        if (this.roomType == 3 || this.roomType == 4)
        {
            playerNum = 2;
        }
    }
}

#endregion
