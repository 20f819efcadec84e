/*
 * Builds one reward entry under MyParent for each element of the parallel type, id and num arrays.
 * Each entry is an item prefab loaded from Resources, and it gets a background sprite, a caption
 * on its first child, and for part types an icon on its second child. The type code chooses which
 * GameData table and sprite array id indexes: 0 to 3 for four part tables, 4 for consumable items,
 * and 10 and 11 for two currencies. Each call only appends new entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class InitHuoDeJiangLi : MonoBehaviour
{
    public Transform MyParent;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// The loop is bounded by type.Length alone, so id and num must be at least that long. An empty
    /// type array creates nothing. A type code outside 0–4, 10 and 11 leaves the entry with the
    /// prefab's own sprite and text.
    /// </summary>
    public void AddItem(int[] type, int[] id, int[] num)
    {
        for (int i = 0; i < type.Length; i++)
        {
            // The prefab is reloaded by path on every iteration. The as cast gives null if the
            // loaded resource is not a GameObject.
            GameObject obj = Instantiate(Resources.Load("Prefabs/UI/huodejiangli/HuoDeJiangLi_Item")) as GameObject;
            obj.transform.SetParent(MyParent);
            // Position and scale are reset after reparenting so each entry starts at the parent's
            // local origin at unit scale, whatever the parent's scale.
            obj.transform.rectTransform().localPosition = Vector3.zero;
            obj.transform.rectTransform().localScale = Vector3.one;
            // Entries are named by loop index, so the third entry is named "2".
            obj.name = i.ToString();
            switch (type[i])
            {
                case 0:
                    // The part's Pinzhi value indexes the shared lingjianIconBg array. The same id
                    // indexes both the data row and the matching icon array on the second child.
                    obj.GetComponent<Image>().sprite = tuoluolingjianScript.Instance.lingjianIconBg[GameData.Instance.xinObj.dataArray[id[i]].Pinzhi];
                    obj.transform.GetChild(0).GetComponent<Text>().text = GameData.Instance.xinObj.dataArray[id[i]].Name + "x" + num[i];
                    obj.transform.GetChild(1).gameObject.SetActive(true);
                    obj.transform.GetChild(1).GetComponent<Image>().sprite = GameData.Instance.lingjianXin[id[i]];
                    break;
                case 1:
                    obj.GetComponent<Image>().sprite = tuoluolingjianScript.Instance.lingjianIconBg[GameData.Instance.kuiObj.dataArray[id[i]].Pinzhi];
                    obj.transform.GetChild(0).GetComponent<Text>().text = GameData.Instance.kuiObj.dataArray[id[i]].Name + "x" + num[i];
                    obj.transform.GetChild(1).gameObject.SetActive(true);
                    obj.transform.GetChild(1).GetComponent<Image>().sprite = GameData.Instance.lingjianKui[id[i]];
                    break;
                case 2:
                    obj.GetComponent<Image>().sprite = tuoluolingjianScript.Instance.lingjianIconBg[GameData.Instance.zuoObj.dataArray[id[i]].Pinzhi];
                    obj.transform.GetChild(0).GetComponent<Text>().text = GameData.Instance.zuoObj.dataArray[id[i]].Name + "x" + num[i];
                    obj.transform.GetChild(1).gameObject.SetActive(true);
                    obj.transform.GetChild(1).GetComponent<Image>().sprite = GameData.Instance.lingjianZuo[id[i]];
                    break;
                case 3:
                    obj.GetComponent<Image>().sprite = tuoluolingjianScript.Instance.lingjianIconBg[GameData.Instance.jianObj.dataArray[id[i]].Pinzhi];
                    obj.transform.GetChild(0).GetComponent<Text>().text = GameData.Instance.jianObj.dataArray[id[i]].Name + "x" + num[i];
                    obj.transform.GetChild(1).gameObject.SetActive(true);
                    obj.transform.GetChild(1).GetComponent<Image>().sprite = GameData.Instance.lingjianJian[id[i]];
                    break;
                case 4:
                    // For consumables the id indexes itemSprite directly. Only ids 0 to 4 get a
                    // fixed label; any other id keeps the prefab's caption.
                    obj.GetComponent<Image>().sprite = GameData.Instance.itemSprite[id[i]];
                    switch (id[i])
                    {
                        case 0:
                            obj.transform.GetChild(0).GetComponent<Text>().text = "经验卷小x" + num[i];
                            break;
                        case 1:
                            obj.transform.GetChild(0).GetComponent<Text>().text = "经验卷中x" + num[i];
                            break;
                        case 2:
                            obj.transform.GetChild(0).GetComponent<Text>().text = "经验卷大x" + num[i];
                            break;
                        case 3:
                            obj.transform.GetChild(0).GetComponent<Text>().text = "一级进阶卡x" + num[i];
                            break;
                        case 4:
                            obj.transform.GetChild(0).GetComponent<Text>().text = "二级进阶卡x" + num[i];
                            break;
                    }
                    break;
                case 10:
                    // Currency entries ignore id. Type 10 always uses jiangliIcon[0] and type 11
                    // uses jiangliIcon[1].
                    obj.GetComponent<Image>().sprite = GameData.Instance.jiangliIcon[0];
                    obj.transform.GetChild(0).GetComponent<Text>().text = "金币x" + num[i];
                    break;
                case 11:
                    obj.GetComponent<Image>().sprite = GameData.Instance.jiangliIcon[1];
                    obj.transform.GetChild(0).GetComponent<Text>().text = "钻石x" + num[i];
                    break;
            }
        }
    }
}
