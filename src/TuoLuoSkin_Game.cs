/*
 * Same skin sync as TuoLuoSkin without the spawn method: TL_Skin holds the wanted child index for
 * four slots, current_Skin the shown ones, and Update calls setSkin when they differ; -1 shows a
 * slot's last child.
 */
using UnityEngine;

public class TuoLuoSkin_Game : MonoBehaviour {

    public int[] TL_Skin;
    private int[] current_Skin;
    public void Awake()
    {
        TL_Skin = new int[4] { -1, -1, -1, -1 };
        current_Skin = new int[4] { -1, -1, -1, -1 };
    }
    public void setSkinData(int type, int id, bool isShow)
    {
        // isShow false stores -1, which shows the slot's last child.
        TL_Skin[type] = isShow ? id : -1;
    }
    public void setSkinData(int x, int k, int z, int j)
    {
        TL_Skin[0] = x;
        TL_Skin[1] = k;
        TL_Skin[2] = z;
        TL_Skin[3] = j;
    }
    public void setSkin(int[] skin)
    {
        TL_Skin = skin;
        for (int i = 0; i < 4; i++)
        {
            int count = transform.GetChild(0).GetChild(i).childCount;

            for (int j = count - 1; j >= 0; j--)
            {
                transform.GetChild(0).GetChild(i).GetChild(j).gameObject.SetActive(false);
            }
            if (skin[i] == -1)
            {
                // Each slot group needs at least one child, since -1 selects index count - 1.
                transform.GetChild(0).GetChild(i).GetChild(count - 1).gameObject.SetActive(true);
            }
            else
            {
                transform.GetChild(0).GetChild(i).GetChild(skin[i]).gameObject.SetActive(true);
                if (skin[0] >= 0 && i == 2)
                { //设置坨螺的头发颜色
                    // GetChild(2) is the same group as GetChild(i), because this runs only when i
                    // is 2.
                    MyPlayer.changeTLZ_color(skin[0], transform.GetChild(0).GetChild(2).GetChild(skin[i]).gameObject);
                }
            }

            current_Skin[i] = skin[i];
        }
    }
    bool getIsSameSkin()
    {
        for (int i = 0; i < 4; i++)
        {
            if (current_Skin[i] != TL_Skin[i])
                return false;
        }
        return true;
    }
    void Update()
    {
        if (!getIsSameSkin())
        {
            setSkin(TL_Skin);
        }

    }
}
