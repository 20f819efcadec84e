/*
 * Fills the icon, name, price and description from the id given to init, and buys that id through
 * Shop.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 购买道具窗口 (升星缺少道具时打开)
/// </summary>
public class GouMaiDaoJuScript : MonoBehaviour
{
    public Image icon;
    public Text nameText, priceText, infoText;
    private int id;

    /// <summary>
    /// id indexes both itemSprite and itemObj.dataArray, so it must be valid in both.
    /// </summary>
    public void init(int id)
    {
        this.id = id;
        icon.sprite = GameData.Instance.itemSprite[id];
        nameText.text = GameData.Instance.itemObj.dataArray[id].Name;
        priceText.text = GameData.Instance.itemObj.dataArray[id].Price.ToString();
        infoText.text = GameData.Instance.itemObj.dataArray[id].Info;
    }

    //购买
    public void buy()
    {
        Shop.Instance.buyItem(id);
        close();
    }

    public void close()
    {
        // Turns the 3D top view of tuoluolingjianScript back on before closing the window.
        tuoluolingjianScript.Instance.qianghuatuoluo3d.SetActive(true);
        GetComponent<ButtonCall>().CloseThisWindow();
    }
}
