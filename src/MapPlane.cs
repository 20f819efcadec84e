/*
 * Holds two integer indices set in the Inspector.
 */
using UnityEngine;

public class MapPlane : MonoBehaviour {

    public int index_changjing;
    public int index_Pan;

    public void Awake() {

    }

}
