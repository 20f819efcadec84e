/*
 * Sets an attack value of 10 on Start and exposes isContinue; its trigger handlers are empty.
 */
using UnityEngine;

public class ThornControl : MonoBehaviour {
	int m_attack;

    public bool isContinue;
	
	void Start () {
		m_attack = 10;
	}

	public void OnTriggerEnter(Collider other) {
    }

    public void OnTriggerStay(Collider other)
    {
    }
	
}
