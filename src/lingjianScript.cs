/*
 * Buttons for one part item whose id is parsed from the object's name; goumai forwards a purchase
 * and shiyong forwards a use to tuoluolingjianScript.Instance.
 */
using UnityEngine;
using System.Collections;

public class lingjianBean
{
    public int num = 0;
}

public class lingjianScript : MonoBehaviour {

    private int id;
    private bool shiyongCD=false;
    // Use this for initialization
    void Start () {
        id = int.Parse(name);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void goumai()
    {
        Music.Instance().playSound("SureButton");
        tuoluolingjianScript.Instance.buyLingjian(id);
    }

    public void shiyong()
    {
        if (!shiyongCD)
        {
            // The flag blocks repeat uses for one second, and cd clears it.
            shiyongCD = true;
            tuoluolingjianScript.Instance.setZuzhuangShuxing(id);
            StartCoroutine(cd());
        }
    }

    IEnumerator cd()
    {
        yield return new WaitForSeconds(1);
        shiyongCD = false;
    }
}
