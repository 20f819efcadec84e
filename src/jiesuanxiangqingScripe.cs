/*
 * Fills the post-battle detail panel from BattleManage's qovdDataList, one panel slot per entry in
 * list order. Outside single-player games it first adapts the background panels to
 * LobbyHUDControl.gameType and starts each panel's shopItemMoveScript slide, then totals three
 * stats across all entries to show each entry's share as a fill bar and a one-decimal percentage
 * beside the raw value. Each slot's rank text, skin sprites, frame sprites by Pinzhi and star row
 * come from the BattlePlayer found by the entry's suid and from GameData's sprite tables. All of
 * it happens once in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class jiesuanxiangqingScripe : MonoBehaviour {

    /// <summary>
    /// Background sprites; only index 1 is used, for the panels the game type restyles.
    /// </summary>
    public Sprite[] bgSprite;
    /// <summary>
    /// Frame sprites indexed by the Pinzhi value of the equipped skin's table row.
    /// </summary>
    public Sprite[] lingjiankuangSprite;

    /// <summary>
    /// The per-slot arrays below are indexed by the entry's position in qovdDataList.
    /// </summary>
    public Image[] bg;
    public Image[] head;
    public Text[] heroName;
    public Text[] lv;
    public Text[] jisha;

    public Image[] shanghaitiao;
    public Image[] daojutiao;
    public Image[] jinengtiao;

    public Text[] shanghaiNum;
    public Text[] shanghaiNum1;
    public Text[] daojuNum;
    public Text[] daojuNum1;
    public Text[] jinengNum;
    public Text[] jinengNum1;

    /// <summary>
    /// Each holds four images for one slot, one per skin part 0 to 3 returned by GetSkinData.
    /// </summary>
    public Image[] tuoluo1;
    public Image[] tuoluo2;
    public Image[] tuoluo3;
    public Image[] tuoluo4;

    /// <summary>
    /// Star objects for one slot; the star loop touches indices 0 to 4, so each needs at least
    /// five.
    /// </summary>
    public GameObject[] xx1;
    public GameObject[] xx2;
    public GameObject[] xx3;
    public GameObject[] xx4;

    /// <summary>
    /// Per-slot skin icons whose parent Image shows the quality frame.
    /// </summary>
    public Image[] lingjian1;
    public Image[] lingjian2;
    public Image[] lingjian3;
    public Image[] lingjian4;

    int[] paixu;

    // Use this for initialization
    void Start()
    {
        // Single-player games leave the panel exactly as laid out in the scene.
        if (FrameworkInit.Instance.isSingleGame)
        {

        }
        else
        {
            // gameType 0 shows two panels: the third and fourth are hidden, the first loses its
            // child at index 2 and the second is restyled. gameType 1 keeps all four and restyles
            // the second and fourth; other values leave the backgrounds alone.
            if (LobbyHUDControl.gameType == 0)
            {
                bg[2].gameObject.SetActive(false);
                bg[3].gameObject.SetActive(false);
                bg[0].transform.GetChild(2).gameObject.SetActive(false);
                bg[1].sprite = bgSprite[1];
            }
            else if (LobbyHUDControl.gameType == 1)
            {
                bg[1].sprite = bgSprite[1];
                bg[3].sprite = bgSprite[1];
            }
            // Every panel, hidden or not, is reset with initY and then animated by the moveY
            // coroutine, which runs on this component.
            for (int i = 0; i < bg.Length; i++)
            {
                bg[i].GetComponent<shopItemMoveScript>().initY();
                StartCoroutine(bg[i].GetComponent<shopItemMoveScript>().moveY());
            }

            // Totals used as denominators: shanghaiSum sums makeDamage, daojuSum sums propNum and
            // jinengSum sums bearDamage.
            float shanghaiSum = 0;
            float daojuSum = 0;
            float jinengSum = 0;

            // One full pass before any slot is filled, so every share is taken against the
            // complete totals.
            for (int i = 0; i < BattleManage.Instant.qovdDataList.Count; i++)
            {
                shanghaiSum += BattleManage.Instant.qovdDataList[i].makeDamage;
                daojuSum += BattleManage.Instant.qovdDataList[i].propNum;
                jinengSum += BattleManage.Instant.qovdDataList[i].bearDamage;
            }

            // Slots are filled in list order; the switch has cases for indices 0 to 3 only, so any
            // later entry gets no skin or star setup.
            for (int i = 0; i < BattleManage.Instant.qovdDataList.Count; i++)
            {
                QovdData mqovdData = BattleManage.Instant.qovdDataList[i];
                head[i].sprite = mqovdData.image;
                heroName[i].text = mqovdData.name;
                jisha[i].text = mqovdData.killNum.ToString();
                // A zero total shows 0% rather than dividing by zero.
                if (shanghaiSum > 0)
                {
                    shanghaitiao[i].fillAmount = mqovdData.makeDamage / shanghaiSum;
                    // Scaling by 1000, rounding and dividing by 10 keeps one decimal: 250 of a 750
                    // total gives 0.3333, then 333.33, rounded to 333, shown as 33.3%.
                    shanghaiNum[i].text = Mathf.RoundToInt(mqovdData.makeDamage / shanghaiSum * 100 * 10) / 10f + "%";
                }
                else
                {
                    shanghaitiao[i].fillAmount = 0;
                    shanghaiNum[i].text = 0 + "%";
                }
                if (daojuSum > 0)
                {
                    // Same share calculation for propNum against daojuSum.
                    daojutiao[i].fillAmount = (float)mqovdData.propNum / daojuSum;
                    daojuNum[i].text = Mathf.RoundToInt((float)mqovdData.propNum / daojuSum * 100 * 10) / 10f + "%";
                }
                else
                {
                    daojutiao[i].fillAmount = 0;
                    daojuNum[i].text = 0 + "%";
                }
                if (jinengSum > 0)
                {
                    // Same share calculation for bearDamage against jinengSum.
                    jinengtiao[i].fillAmount = (float)mqovdData.bearDamage / jinengSum;
                    jinengNum[i].text = Mathf.RoundToInt((float)mqovdData.bearDamage / jinengSum * 100 * 10) / 10f + "%";
                }
                else
                {
                    jinengtiao[i].fillAmount = 0;
                    jinengNum[i].text = 0 + "%";
                }


                // Raw values are shown whatever the totals are.
                shanghaiNum1[i].text = mqovdData.makeDamage.ToString();
                daojuNum1[i].text = mqovdData.propNum.ToString();
                jinengNum1[i].text = mqovdData.bearDamage.ToString();

                // The BattlePlayer looked up by suid supplies level, skins, advance and starlevel
                // for the rest of this slot.
                BattlePlayer mBattlePlayer = BattleManage.Instant.GetBattlePlayer(mqovdData.suid);
                // The rank name goes on the parent Text of lv and the rank number on lv itself,
                // both derived from level.
                lv[i].transform.parent.GetComponent<Text>().text = GameData.Instance.getDuanwei(mBattlePlayer.level);
                lv[i].text = GameData.Instance.getDuanweiNum(mBattlePlayer.level).ToString();

                // Each case repeats the same setup on its own slot's arrays, since each slot's
                // arrays are separate fields.
                switch (i)
                {
                    case 0:
                        {
                            // Skin part k from GetSkinData selects the matching sprite table: 0
                            // xinSprite, 1 kuiSprite, 2 zuoSprite, 3 jianSprite.
                            tuoluo1[0].sprite = GameData.Instance.xinSprite[mBattlePlayer.GetSkinData()[0]];
                            tuoluo1[1].sprite = GameData.Instance.kuiSprite[mBattlePlayer.GetSkinData()[1]];
                            tuoluo1[2].sprite = GameData.Instance.zuoSprite[mBattlePlayer.GetSkinData()[2]];
                            tuoluo1[3].sprite = GameData.Instance.jianSprite[mBattlePlayer.GetSkinData()[3]];
                            // The same part values index the lingjian icon tables in the same
                            // order.
                            lingjian1[0].sprite = GameData.Instance.lingjianXin[mBattlePlayer.GetSkinData()[0]];
                            lingjian1[1].sprite = GameData.Instance.lingjianKui[mBattlePlayer.GetSkinData()[1]];
                            lingjian1[2].sprite = GameData.Instance.lingjianZuo[mBattlePlayer.GetSkinData()[2]];
                            lingjian1[3].sprite = GameData.Instance.lingjianJian[mBattlePlayer.GetSkinData()[3]];
                            // The frame is chosen by the Pinzhi of the table row at that skin
                            // value, so one value indexes both dataArray and the sprite tables.
                            lingjian1[0].transform.parent.GetComponent<Image>().sprite = lingjiankuangSprite[GameData.Instance.xinObj.dataArray[mBattlePlayer.GetSkinData()[0]].Pinzhi];
                            lingjian1[1].transform.parent.GetComponent<Image>().sprite = lingjiankuangSprite[GameData.Instance.kuiObj.dataArray[mBattlePlayer.GetSkinData()[1]].Pinzhi];
                            lingjian1[2].transform.parent.GetComponent<Image>().sprite = lingjiankuangSprite[GameData.Instance.zuoObj.dataArray[mBattlePlayer.GetSkinData()[2]].Pinzhi];
                            lingjian1[3].transform.parent.GetComponent<Image>().sprite = lingjiankuangSprite[GameData.Instance.jianObj.dataArray[mBattlePlayer.GetSkinData()[3]].Pinzhi];
                            // Five passes each style one background star and one star: pass 0 uses
                            // the child at index 10 of the star row's parent, passes 1 to 4 use
                            // that child's children 0 to 3.
                            for (int ii = 0; ii < 5; ii++)
                            {
                                if (ii == 0)
                                {
                                    // The star row's parent therefore needs at least eleven
                                    // children.
                                    xx1[0].transform.parent.GetChild(10).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[mBattlePlayer.advance];
                                }
                                else
                                {
                                    // Background stars use xingxing_Xiao[advance].
                                    xx1[0].transform.parent.GetChild(10).GetChild(ii - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[mBattlePlayer.advance];
                                }
                                // Foreground stars use the sprite three places further on, so
                                // advance 1 gives backgrounds index 1 and stars index 4.
                                xx1[ii].GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[mBattlePlayer.advance + 3];

                            }
                            // Only activates the first starlevel stars, e.g. starlevel 3 turns on
                            // xx1[0] to xx1[2]; later stars are not switched off here.
                            for (int ii = 0; ii < mBattlePlayer.starlevel; ii++)
                            {
                                xx1[ii].SetActive(true);
                            }

                        }
                        break;
                    // Slot 1: same steps as slot 0 using tuoluo2, lingjian2 and xx2.
                    case 1:
                        {
                            tuoluo2[0].sprite = GameData.Instance.xinSprite[mBattlePlayer.GetSkinData()[0]];
                            tuoluo2[1].sprite = GameData.Instance.kuiSprite[mBattlePlayer.GetSkinData()[1]];
                            tuoluo2[2].sprite = GameData.Instance.zuoSprite[mBattlePlayer.GetSkinData()[2]];
                            tuoluo2[3].sprite = GameData.Instance.jianSprite[mBattlePlayer.GetSkinData()[3]];
                            lingjian2[0].sprite = GameData.Instance.lingjianXin[mBattlePlayer.GetSkinData()[0]];
                            lingjian2[1].sprite = GameData.Instance.lingjianKui[mBattlePlayer.GetSkinData()[1]];
                            lingjian2[2].sprite = GameData.Instance.lingjianZuo[mBattlePlayer.GetSkinData()[2]];
                            lingjian2[3].sprite = GameData.Instance.lingjianJian[mBattlePlayer.GetSkinData()[3]];
                            lingjian2[0].transform.parent.GetComponent<Image>().sprite = lingjiankuangSprite[GameData.Instance.xinObj.dataArray[mBattlePlayer.GetSkinData()[0]].Pinzhi];
                            lingjian2[1].transform.parent.GetComponent<Image>().sprite = lingjiankuangSprite[GameData.Instance.kuiObj.dataArray[mBattlePlayer.GetSkinData()[1]].Pinzhi];
                            lingjian2[2].transform.parent.GetComponent<Image>().sprite = lingjiankuangSprite[GameData.Instance.zuoObj.dataArray[mBattlePlayer.GetSkinData()[2]].Pinzhi];
                            lingjian2[3].transform.parent.GetComponent<Image>().sprite = lingjiankuangSprite[GameData.Instance.jianObj.dataArray[mBattlePlayer.GetSkinData()[3]].Pinzhi];
                            // Star row for slot 1 uses the parent of xx2[0], laid out like slot 0.
                            for (int ii = 0; ii < 5; ii++)
                            {
                                if (ii == 0)
                                {
                                    xx2[0].transform.parent.GetChild(10).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[mBattlePlayer.advance];
                                }
                                else
                                {
                                    xx2[0].transform.parent.GetChild(10).GetChild(ii - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[mBattlePlayer.advance];
                                }
                                xx2[ii].GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[mBattlePlayer.advance + 3];

                            }
                            for (int ii = 0; ii < mBattlePlayer.starlevel; ii++)
                            {
                                xx2[ii].SetActive(true);
                            }
                        }
                        break;
                    // Slot 2: same steps with tuoluo3, lingjian3 and xx3.
                    case 2:
                        {
                            tuoluo3[0].sprite = GameData.Instance.xinSprite[mBattlePlayer.GetSkinData()[0]];
                            tuoluo3[1].sprite = GameData.Instance.kuiSprite[mBattlePlayer.GetSkinData()[1]];
                            tuoluo3[2].sprite = GameData.Instance.zuoSprite[mBattlePlayer.GetSkinData()[2]];
                            tuoluo3[3].sprite = GameData.Instance.jianSprite[mBattlePlayer.GetSkinData()[3]];
                            lingjian3[0].sprite = GameData.Instance.lingjianXin[mBattlePlayer.GetSkinData()[0]];
                            lingjian3[1].sprite = GameData.Instance.lingjianKui[mBattlePlayer.GetSkinData()[1]];
                            lingjian3[2].sprite = GameData.Instance.lingjianZuo[mBattlePlayer.GetSkinData()[2]];
                            lingjian3[3].sprite = GameData.Instance.lingjianJian[mBattlePlayer.GetSkinData()[3]];
                            lingjian3[0].transform.parent.GetComponent<Image>().sprite = lingjiankuangSprite[GameData.Instance.xinObj.dataArray[mBattlePlayer.GetSkinData()[0]].Pinzhi];
                            lingjian3[1].transform.parent.GetComponent<Image>().sprite = lingjiankuangSprite[GameData.Instance.kuiObj.dataArray[mBattlePlayer.GetSkinData()[1]].Pinzhi];
                            lingjian3[2].transform.parent.GetComponent<Image>().sprite = lingjiankuangSprite[GameData.Instance.zuoObj.dataArray[mBattlePlayer.GetSkinData()[2]].Pinzhi];
                            lingjian3[3].transform.parent.GetComponent<Image>().sprite = lingjiankuangSprite[GameData.Instance.jianObj.dataArray[mBattlePlayer.GetSkinData()[3]].Pinzhi];
                            for (int ii = 0; ii < 5; ii++)
                            {
                                if (ii == 0)
                                {
                                    xx3[0].transform.parent.GetChild(10).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[mBattlePlayer.advance];
                                }
                                else
                                {
                                    xx3[0].transform.parent.GetChild(10).GetChild(ii - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[mBattlePlayer.advance];
                                }
                                xx3[ii].GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[mBattlePlayer.advance + 3];

                            }
                            for (int ii = 0; ii < mBattlePlayer.starlevel; ii++)
                            {
                                xx3[ii].SetActive(true);
                            }
                        }
                        break;
                    // Slot 3: same steps with tuoluo4, lingjian4 and xx4.
                    case 3:
                        {
                            tuoluo4[0].sprite = GameData.Instance.xinSprite[mBattlePlayer.GetSkinData()[0]];
                            tuoluo4[1].sprite = GameData.Instance.kuiSprite[mBattlePlayer.GetSkinData()[1]];
                            tuoluo4[2].sprite = GameData.Instance.zuoSprite[mBattlePlayer.GetSkinData()[2]];
                            tuoluo4[3].sprite = GameData.Instance.jianSprite[mBattlePlayer.GetSkinData()[3]];
                            lingjian4[0].sprite = GameData.Instance.lingjianXin[mBattlePlayer.GetSkinData()[0]];
                            lingjian4[1].sprite = GameData.Instance.lingjianKui[mBattlePlayer.GetSkinData()[1]];
                            lingjian4[2].sprite = GameData.Instance.lingjianZuo[mBattlePlayer.GetSkinData()[2]];
                            lingjian4[3].sprite = GameData.Instance.lingjianJian[mBattlePlayer.GetSkinData()[3]];
                            lingjian4[0].transform.parent.GetComponent<Image>().sprite = lingjiankuangSprite[GameData.Instance.xinObj.dataArray[mBattlePlayer.GetSkinData()[0]].Pinzhi];
                            lingjian4[1].transform.parent.GetComponent<Image>().sprite = lingjiankuangSprite[GameData.Instance.kuiObj.dataArray[mBattlePlayer.GetSkinData()[1]].Pinzhi];
                            lingjian4[2].transform.parent.GetComponent<Image>().sprite = lingjiankuangSprite[GameData.Instance.zuoObj.dataArray[mBattlePlayer.GetSkinData()[2]].Pinzhi];
                            lingjian4[3].transform.parent.GetComponent<Image>().sprite = lingjiankuangSprite[GameData.Instance.jianObj.dataArray[mBattlePlayer.GetSkinData()[3]].Pinzhi];
                            for (int ii = 0; ii < 5; ii++)
                            {
                                if (ii == 0)
                                {
                                    xx4[0].transform.parent.GetChild(10).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[mBattlePlayer.advance];
                                }
                                else
                                {
                                    xx4[0].transform.parent.GetChild(10).GetChild(ii - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[mBattlePlayer.advance];
                                }
                                xx4[ii].GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[mBattlePlayer.advance + 3];

                            }
                            // As for slot 0, starlevel must not exceed the length of xx4.
                            for (int ii = 0; ii < mBattlePlayer.starlevel; ii++)
                            {
                                xx4[ii].SetActive(true);
                            }
                        }
                        break;
                }
            }
        }
    }

	// Update is called once per frame
	void Update () {
	
	}



}
