/*
 * Spins a model and uses DOTween to slide its four parts along local Z, either together
 * (assembled) or spread apart (taken apart), and records which of these two modes is active. Awake
 * caches the first child and its first four children, along with their starting local positions.
 * Update turns the first child every frame. The assemble and take-apart methods start one-second
 * tweens, and only the fourth part's completion callback logs or spawns an effect. showInit and
 * reset snap the parts back without tweening.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class TuoLuoZuZHuang : MonoBehaviour
{
    GameObject obj_tl; //陀螺
    GameObject[] obj_tl_ZuJian; //陀螺配件
    /// <summary>
    /// Grows without bound each frame; Quaternion.Euler accepts any degree value, so it is never
    /// wrapped.
    /// </summary>
    float angle;

    private int[] off_y = new int[2] {
        10,
        20
    };
    /// <summary>
    /// Local positions captured in Awake, restored only by reset.
    /// </summary>
    private Vector3[] savePosition;
    /// <summary>
    /// Degrees per second added to angle; at 5, one full turn takes 360 / 5 = 72 seconds.
    /// </summary>
    public int addAngle = 5;
    /// <summary>
    /// Set true by showZuHe and showInit and false by showChaiJie; CreatNewTL leaves it unchanged.
    /// </summary>
    bool isTypeZuhe = true;
    /// <summary>
    /// Target local Z for each part in showChaiJie, indexed in the same child order as
    /// obj_tl_ZuJian.
    /// </summary>
    float[] v3z_CJposition = new float[] {
        0.93f, 0.3f, -0.12f, -0.37f
    };

    public void Awake()
    {
        // Requires at least one child, which itself has four or more children; otherwise GetChild
        // throws.
        obj_tl = transform.GetChild(0).gameObject;
        obj_tl_ZuJian = new GameObject[4];
        savePosition = new Vector3[4];
        for (int i = 0; i < 4; i++)
        {
            obj_tl_ZuJian[i] = obj_tl.transform.GetChild(i).gameObject;
            savePosition[i] = obj_tl.transform.GetChild(i).localPosition;
        }
    }
    void Start()
    {
    }

    void Update()
    {
        angle += addAngle * Time.deltaTime;
        // X stays at 270 while the spin accumulates on Y.
        obj_tl.transform.localRotation = Quaternion.Euler(new Vector3(270, angle, 0));
    
    }
    public void CreatNewTL()
    {
        foreach (GameObject tl_zujian in obj_tl_ZuJian)
        {

            bool isCreatTX = false;
            // All parts use the same one-second linear tween, so only the fourth part's callback
            // acts, and the effect fires once.
            if (tl_zujian == obj_tl_ZuJian[3])
            {
                isCreatTX = true;
            }
            tl_zujian.transform.DOLocalMoveZ(0, 1).SetEase(Ease.Linear).OnComplete(() =>
            {
                if (isCreatTX)
                {
                    Debug.Log("陀螺到位");
                    UseTLPart();
                }
            });
            // FastBeyond360 makes the part spin the full 1000 degrees (about 2.8 turns) instead of
            // taking the shortest path.
            tl_zujian.transform.DOLocalRotate(new Vector3(0, 0, 1000), 1, RotateMode.FastBeyond360);

        }
    }
    public void UseTLPart()
    {
        GameObject tx_tlchenggong = Instantiate(Resources.Load("Prefabs/TX_ZuHeChengGong")) as GameObject;
        // Parenting first makes the zero local position place the effect at this object's origin;
        // Destroy removes it after two seconds.
        tx_tlchenggong.transform.parent = transform;
        tx_tlchenggong.transform.localPosition = Vector3.zero;
        tx_tlchenggong.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        tx_tlchenggong.transform.localRotation = Quaternion.Euler(Vector3.zero);
        Destroy(tx_tlchenggong, 2);
    }
    public void showZuHe()
    {
        isTypeZuhe = true;
        foreach (GameObject tl_zujian in obj_tl_ZuJian)
        {

            bool isCreatTX = false;
            if (tl_zujian == obj_tl_ZuJian[3])
            {
                isCreatTX = true;
            }
            tl_zujian.transform.DOLocalMoveZ(0, 1).SetEase(Ease.Linear).OnComplete(() =>
            {
                if (isCreatTX)
                {
                    Debug.Log("组合到位");
                }
            });
            tl_zujian.transform.DOLocalRotate(new Vector3(0, 0, 1000), 1, RotateMode.FastBeyond360);

        }
    }
    public bool getIsTypeZuHe()
    {
        return isTypeZuhe;
    }
    public void showChaiJie()
    {
        isTypeZuhe = false;
        for (int i = 0; i < obj_tl_ZuJian.Length; i++)
        {
            GameObject tl_zujian = obj_tl_ZuJian[i];
            bool isCreatTX = false;
            if (tl_zujian == obj_tl_ZuJian[3])
            {
                isCreatTX = true;
            }
            // Each part moves to its own offset, for example part 0 to Z 0.93.
            tl_zujian.transform.DOLocalMoveZ(v3z_CJposition[i], 1).SetEase(Ease.Linear).OnComplete(() =>
            {
                if (isCreatTX)
                {
                    Debug.Log("拆解到位");
                }
            });
            tl_zujian.transform.DOLocalRotate(new Vector3(0, 0, 1000), 1, RotateMode.FastBeyond360);

        }
    }
    public void showInit()
    {
        isTypeZuhe = true;

        foreach (GameObject tl_zujian in obj_tl_ZuJian)
        {
            // Kills running tweens so they cannot overwrite the snap below; their completion
            // callbacks do not run.
            tl_zujian.transform.DOKill();
            // Snaps to zero rather than to savePosition, unlike reset.
            tl_zujian.transform.localPosition = Vector3.zero;
            tl_zujian.transform.localRotation = Quaternion.Euler(Vector3.zero);
        }

    }
    public void reset()
    {
        // Does not kill tweens or change isTypeZuhe.
        for (int i = 0; i < obj_tl_ZuJian.Length; i++)
        {
            GameObject tl_zujian = obj_tl_ZuJian[i];
            tl_zujian.transform.localPosition = savePosition[i];
            tl_zujian.transform.localRotation = Quaternion.Euler(Vector3.zero);
        }
    }
}
