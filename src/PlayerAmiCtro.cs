using UnityEngine;

public class PlayerAmiCtro : MonoBehaviour {


    public GameObject[] aims;


	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {		
	}

    /// <summary>
    /// Shows only the marker at index id; an id outside the array hides all of them.
    /// </summary>
    public void SetActiveAim(int id)
    {
        for (int i = 0; i < aims.Length;i++ )
        {
            aims[i].SetActive(i==id);
        }
    }

    public void DeactiveAim()
    {
        for (int i = 0; i < aims.Length; i++)
        {
            aims[i].SetActive(false);
        }
    }
}
