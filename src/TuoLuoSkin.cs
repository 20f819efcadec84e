/*
 * Keeps four part slots in sync with TL_Skin: Update compares TL_Skin with current_Skin, and on
 * any difference setSkin redraws. Under each group transform.GetChild(0).GetChild(i), all children
 * are hidden, then child skin[i] is shown, or the last child when skin[i] is -1. UseTLPart spawns
 * a prefab under a given part and destroys it after 2 seconds.
 */
using UnityEngine;

public class TuoLuoSkin : MonoBehaviour {

    public int[] TL_Skin;
    private int[] current_Skin;
    public void Awake()
    {
        // Both arrays start at -1 in every slot and so match, which means nothing is redrawn until
        // a value changes.
        TL_Skin = new int[4] { -1, -1, -1, -1 };
        current_Skin = new int[4] { -1, -1, -1, -1 };
    }
    public void setSkinData(int type, int id, bool isShow)
    {
        TL_Skin[type] = isShow ? id : -1;
    }
    public void UseTLPart(GameObject TL_part, Vector3 v3)
    {
        GameObject obj = Instantiate(Resources.Load("Prefabs/TX_ZuZhuangTuoLuo")) as GameObject;
        obj.transform.parent = TL_part.transform;
        obj.transform.localPosition = v3;
        obj.transform.localRotation = Quaternion.Euler(Vector3.zero);
        Destroy(obj, 2f);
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
        // TL_Skin now refers to the caller's array, so later edits to that array are picked up by
        // Update.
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
                transform.GetChild(0).GetChild(i).GetChild(count-1).gameObject.SetActive(true);
            }
            else
            {
                transform.GetChild(0).GetChild(i).GetChild(skin[i]).gameObject.SetActive(true);
                // Slot 2 is recoloured from slot 0's id when that id is 0 or more.
                if (skin[0] >= 0 && i == 2)
                { //设置坨螺的头发颜色
                    MyPlayer. changeTLZ_color(skin[0], transform.GetChild(0).GetChild(i).GetChild(skin[i]).gameObject);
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
        if(!getIsSameSkin())
        {
            setSkin(TL_Skin);
        }

    }
}
