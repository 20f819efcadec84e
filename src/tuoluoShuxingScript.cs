/*
 * Drives the overhead status display for the MyPlayer on the same object: name and head on Start,
 * bar sprite by side, tweened health and power bars, and per-frame debug texts for speed, damage
 * taken, role type and AI state. The bar sprite comes either from the game mode via
 * setXuetiaoSprite or from the player's camp via SetCamp; both pick from xuetiao indices 0, 1 and
 * 2, with 0 for the local player.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

[RequireComponent(typeof(MyPlayer))]
public class tuoluoShuxingScript : MonoBehaviour {

    public Sprite[] xuetiao;
    public Transform obj;

    public Image myHead;
    public Text myName;
    public Image hpTiao;
    public Image hpTiao1;
    public Image powerTiao;
    public Text speed;
    public Text hp;
    public Text roletype;
    public Text action;

    MyPlayer mPlayer;

    /// <summary>
    /// Also caches mPlayer, so it can run before Start. Single-player games split boss versus
    /// everyone else; only gameType 1 uses duiyou to give teammates index 1; gameType 0 and any
    /// other value treat every non-local player as index 2.
    /// </summary>
    public void setXuetiaoSprite(bool duiyou=false)
    {
        mPlayer = GetComponent<MyPlayer>();
        if (FrameworkInit.Instance.isSingleGame)
        {
            if (mPlayer.roleInfo.suid.Equals("boss"))
            {
                hpTiao.sprite = xuetiao[2];
            }
            else
            {
                hpTiao.sprite = xuetiao[0];
            }
        }
        else if (LobbyHUDControl.gameType == 0)
        {
            if (mPlayer.roleInfo.suid.Equals(LoginManage.Instant.suid))
            {
                hpTiao.sprite = xuetiao[0];
            }
            else
            {
                hpTiao.sprite = xuetiao[2];
            }
        }
        else if (LobbyHUDControl.gameType == 1)
        {
            if (mPlayer.roleInfo.suid.Equals(LoginManage.Instant.suid))
            {
                hpTiao.sprite = xuetiao[0];
            }
            else
            {
                if (duiyou)
                {
                    hpTiao.sprite = xuetiao[1];
                }
                else
                {
                    hpTiao.sprite = xuetiao[2];
                }
            }
        }
        else
        {
            if (mPlayer.roleInfo.suid.Equals(LoginManage.Instant.suid))
            {
                hpTiao.sprite = xuetiao[0];
            }
            else
            {
                hpTiao.sprite = xuetiao[2];
            }
        }
    }

    /// <summary>
    /// Camp-based variant: the Friend matching battleData.suid gets 0, other Friends 1 and every
    /// other camp 2.
    /// </summary>
    public void SetCamp(MyPlayer player)
    {
        if (player.roleInfo.roleCamp == RoleCamp.Friend)
        {
            if (player.roleInfo.suid == BattleManage.Instant.battleData.suid)
            {
                hpTiao.sprite = xuetiao[0];
            }
            else
            {
                hpTiao.sprite = xuetiao[1];
            }
        }
        else
        {
            hpTiao.sprite = xuetiao[2];
        }
    }

	// Use this for initialization
	void Start () {
        mPlayer = GetComponent<MyPlayer>();
        setName(mPlayer.roleInfo.name);
        if (mPlayer.roleInfo.suid.Equals("boss"))
        {
            setHead(GameData.Instance.headSprite[GameData.guanID]);
        }
        else
        {
            // Portraits shorter than three characters are parsed as a headSprite index, e.g. "12"
            // gives headSprite[12]; longer ones go through HeadManager.
            if (mPlayer.roleInfo.portrait.Length < 3)
            {
                setHead(GameData.Instance.headSprite[int.Parse(mPlayer.roleInfo.portrait)]);
            }
            else
            {
                setHead(HeadManager.Instant.getSpriteHead(mPlayer.roleInfo.portrait));
            }
        }
        
        
	}
	
	// Update is called once per frame
	void Update () {
        speed.text = "当前速度："+mPlayer.moveSpeed;
        hp.text = "受到伤害：" + mPlayer.shanghai;
        roletype.text ="roleType:"+ mPlayer.roleInfo.roleType;
        // AI state text is shown only for non-Player roles that have an aiPlayer.
        if (mPlayer.aiPlayer!=null && mPlayer.roleInfo.roleType!=RoleType.Player)
        {
            action.text = mPlayer.aiPlayer.state.ToString();
        }
	}

    public void setHead(Sprite sprite)
    {
        // A null sprite keeps the current head.
        if (sprite != null)
        {
            myHead.sprite = sprite;
        }
    }

    public void setName(string name)
    {
        myName.text = name;
    }

    public void setHp(float hpNum, float hpMax)
    {
        // Both bars tween to the same fraction, e.g. 30 of 120 gives 0.25; hpTiao gets there in
        // 0.05 s and hpTiao1 in 0.1 s, so the second trails behind.
        hpTiao.DOFillAmount(hpNum / hpMax, 0.05f);
         hpTiao1.DOFillAmount(hpNum / hpMax, 0.1f);
    }

    public void setPower(float powerNum, float powerMax)
    {
        powerTiao.DOFillAmount(powerNum / powerMax, 0.1f);
    }
}
