/*
 * One selectable avatar tile whose GameObject name is its index into GameData.headSprite. Start
 * shows that sprite and hides children 1 and 2. setHead plays a confirm sound and passes the index
 * to xiugaitouxiangScript.
 */
using UnityEngine;
using UnityEngine.UI;

public class setHeadScript : MonoBehaviour {
    private Transform mTransform;
    private int id;

    // Use this for initialization
    private void Start() {
        mTransform = transform;
        id = int.Parse(transform.name);
        mTransform.GetComponent<Image>().sprite = GameData.Instance.headSprite[id];
        mTransform.GetChild(1).gameObject.SetActive(false);
        mTransform.GetChild(2).gameObject.SetActive(false);
    }

    // Update is called once per frame
    private void Update() {
    }

    public void setHead() {
        Music.Instance().playSound("SureButton");
        xiugaitouxiangScript.Instance.setHead(id);
    }
}
