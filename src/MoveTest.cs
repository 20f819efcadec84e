/*
 * Tweens this object linearly towards queued waypoint transforms, using buttons drawn in OnGUI.
 * The AddPos buttons append one, two or three of the pos fields to posList. The Test button starts
 * a four-second move to the first entry, so posList must already hold at least one entry.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class MoveTest : MonoBehaviour {
    public Transform pos2;
    public Transform pos3;
    public Transform pos4;
    public Transform pos5;
    public Transform pos6;
    public Transform pos7;

    public List<Transform> posList = new List<Transform>();

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}


    private void Move(Vector3 pos, float time) {
        // On every tween update, if more than one waypoint is queued it starts a new four-second
        // move to the last one. The list is then cleared, so later updates find it empty and the
        // current tween runs on. For example, with [pos2, pos3, pos4] queued, the first update
        // retargets to pos4.
        transform.DOMove(pos, time).SetEase(Ease.Linear).OnUpdate(() => {
            if (posList.Count > 1)
            {
                Move(posList[posList.Count - 1].position, 4);
            }
            posList.Clear();
        });
    }

    private void OnGUI()
    {
        if (GUILayout.Button("Test"))
        {
            Move(posList[0].position, 4);
        }
        if (GUILayout.Button("AddPos1"))
        {
            posList.Add(pos2);
        }
        if (GUILayout.Button("AddPos2"))
        {
            posList.Add(pos3);
            posList.Add(pos4);
        }
        if (GUILayout.Button("AddPos3"))
        {
            posList.Add(pos5);
            posList.Add(pos6);
            posList.Add(pos7);
        }
    }
}
