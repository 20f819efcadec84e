/*
 * Shows a rank-progress panel. init fills the rank icon, number image, rank name, sub-number and
 * score text, taking them from login data for type 0 and from LobbyHUDControl otherwise, shows the
 * signed change, and starts setExp. For type 0, setExp tweens the bar toward the login score plus
 * num and then calls GradingManager.addScoreFinish. For 1 or -1 it runs the bar to full or empty,
 * and up then redraws from login data, refills to the login ratio and calls GradingManager.rest.
 * Both paths finish in update, which copies the login-data rank and score into the lobby HUD. All
 * widgets are found by fixed child index paths, so the panel hierarchy must keep that layout.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class tishengduanweiScript : MonoBehaviour {

    public Sprite[] duanweiIcon;
    public Sprite[] numImage;
    public GameObject[] texiao;

    float targetFill = 0;
    /// <summary>
    /// This is the ratio that up animates toward. It is computed in setExp before the first tween
    /// starts.
    /// </summary>
    float finalFill = 0;
    /// <summary>
    /// type and num are stored by setExp so that up, a tween callback with no parameters, can tell
    /// which direction ran.
    /// </summary>
    int type;
    int num;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void init(int type, int num)
    {
        Debug.Log("aaaaaaaa保存段位:" + type + LobbyHUDControl.Instance.grading + " " + LobbyHUDControl.Instance.surplusintegral+"/"+ LobbyHUDControl.Instance.arenaintegralMax);
        // grading / 5 picks the effect and icon, so every five grading steps share one. For
        // example, grading 12 gives index 2.
        texiao[LoginManage.Instant.loginData.grading / 5].SetActive(true);
        if (type == 0)
        {
            transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = duanweiIcon[LoginManage.Instant.loginData.grading / 5];
            // The index is getDuanweiNum - 1, so that method is expected to return a value
            // starting at 1.
            transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Image>().sprite = numImage[GameData.Instance.getDuanweiNum(LoginManage.Instant.loginData.grading) - 1];
            transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Text>().text = GameData.Instance.getDuanwei(LoginManage.Instant.loginData.grading);
            transform.GetChild(0).GetChild(1).GetChild(1).GetComponent<Text>().text = GameData.Instance.getDuanweiNum(LoginManage.Instant.loginData.grading).ToString();
            transform.GetChild(0).GetChild(2).GetChild(1).GetComponent<Text>().text = LoginManage.Instant.loginData.surplusintegral + "/" + LoginManage.Instant.loginData.arenaintegralMax;
        }
        else
        {
            transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = duanweiIcon[LobbyHUDControl.Instance.grading / 5];
            transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Image>().sprite = numImage[GameData.Instance.getDuanweiNum(LobbyHUDControl.Instance.grading) - 1];
            transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Text>().text = GameData.Instance.getDuanwei(LobbyHUDControl.Instance.grading);
            transform.GetChild(0).GetChild(1).GetChild(1).GetComponent<Text>().text = GameData.Instance.getDuanweiNum(LobbyHUDControl.Instance.grading).ToString();
            transform.GetChild(0).GetChild(2).GetChild(1).GetComponent<Text>().text = LobbyHUDControl.Instance.surplusintegral + "/" + LobbyHUDControl.Instance.arenaintegralMax;
        }
        // A zero change leaves the delta text as the prefab set it.
        if (num > 0)
        {
            transform.GetChild(0).GetChild(2).GetChild(2).GetComponent<Text>().text = "+" + num;
        }
        else if (num < 0)
        {
            // A negative value already carries its minus sign, so only positive values get a "+"
            // prefix.
            transform.GetChild(0).GetChild(2).GetChild(2).GetComponent<Text>().text = "" + num;
        }

        StartCoroutine(setExp(type, num));
    }

    IEnumerator setExp(int type,int num)
    {
        this.type = type;
        this.num = num;
        if (type == 0)
        {
            // Multiplying by 1f forces float division, so 30/100 gives 0.3 instead of integer 0.
            transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Image>().fillAmount = LoginManage.Instant.loginData.surplusintegral * 1f / LoginManage.Instant.loginData.arenaintegralMax;
        }
        else
        {
            transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Image>().fillAmount = LobbyHUDControl.Instance.surplusintegral * 1f / LobbyHUDControl.Instance.arenaintegralMax;
        }
        // The bar shows the starting ratio for half a second before it animates.
        yield return new WaitForSeconds(0.5f);
        if (type == 0)
        {
            // The login score is shown with num added here, so num must not already be applied to
            // it. For example, 80/100 with num 15 shows 95/100 and fills to 0.95.
            transform.GetChild(0).GetChild(2).GetChild(1).GetComponent<Text>().text = (LoginManage.Instant.loginData.surplusintegral + num) + "/" + LoginManage.Instant.loginData.arenaintegralMax;
            targetFill = (LoginManage.Instant.loginData.surplusintegral + num) * 1f / LoginManage.Instant.loginData.arenaintegralMax;
            transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Image>().DOFillAmount(targetFill,0.3f);
            // This wait matches the 0.3 s tween, so addScoreFinish runs after the bar settles.
            yield return new WaitForSeconds(0.3f);
            GradingManager.Instant.addScoreFinish();
            update();
        }
        else
        {
            targetFill = LobbyHUDControl.Instance.surplusintegral * 1f / LobbyHUDControl.Instance.arenaintegralMax;
            // The bar starts at the LobbyHUDControl ratio, and up later shows the login-data
            // ratio, so each source gives one end of the animation.
            finalFill = LoginManage.Instant.loginData.surplusintegral * 1f / LoginManage.Instant.loginData.arenaintegralMax;
            if (type == 1)
            {
                // A rank up fills the bar to full over one second before up redraws the rank. A
                // type of -1 drains it to empty over 0.3 s instead.
                transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Image>().DOFillAmount(1f, 1f).OnComplete(up);
            }
            else if (type == -1)
            {
                transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Image>().DOFillAmount(0f, 0.3f).OnComplete(up);
            }
        }

    }


    void up()
    {

        transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = duanweiIcon[LoginManage.Instant.loginData.grading / 5];
        transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Image>().sprite = numImage[GameData.Instance.getDuanweiNum(LoginManage.Instant.loginData.grading) - 1];
        transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Text>().text = GameData.Instance.getDuanwei(LoginManage.Instant.loginData.grading);
        transform.GetChild(0).GetChild(1).GetChild(1).GetComponent<Text>().text = GameData.Instance.getDuanweiNum(LoginManage.Instant.loginData.grading).ToString();
        transform.GetChild(0).GetChild(2).GetChild(1).GetComponent<Text>().text = LoginManage.Instant.loginData.surplusintegral + "/" + LoginManage.Instant.loginData.arenaintegralMax;
        if(type == 1)
        {
            // The bar resets to the opposite end, empty after a rise and full after a drop, so the
            // final tween moves in the same direction as the first one.
            transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Image>().fillAmount = 0;
        }else if (type == -1)
        {
            transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Image>().fillAmount = 1f;
        }
        transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Image>().DOFillAmount(finalFill, 1f);
        GradingManager.Instant.rest();
        update();
    }

    void update()
    {
        // The lobby HUD is synced from login data so it matches what the panel finally shows.
        LobbyHUDControl.Instance.myLv.text = GameData.Instance.getDuanwei(LoginManage.Instant.loginData.grading);
        LobbyHUDControl.Instance.myDuanwei.text = GameData.Instance.getDuanweiNum(LoginManage.Instant.loginData.grading).ToString();
        LobbyHUDControl.Instance.myExp.text = LoginManage.Instant.loginData.surplusintegral + "/" + LoginManage.Instant.loginData.arenaintegralMax;
        LobbyHUDControl.Instance.myExpTiao.fillAmount = LoginManage.Instant.loginData.surplusintegral * 1f / LoginManage.Instant.loginData.arenaintegralMax;
    }
}
