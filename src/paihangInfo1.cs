/*
 * Animates one ranking-list row into view and opens its detail. SetDelay parks aniChild 550 units
 * to the left and schedules Move with Invoke after the given delay. Move slides it to the origin
 * in 0.2 s, and when that finishes, move1 snaps each of the first ten children of aniChild to a
 * start X and tweens them to a fixed target X over 0.3 s. closeMove slides the row back to the
 * left. open passes the row's id, parsed from the GameObject name in Start, to LobbyHUDControl
 * together with the lobby's current ranking type.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class paihangInfo1 : MonoBehaviour {
    public Transform aniChild;
    /// <summary>
    /// Row index parsed from the GameObject name, so rows must be named with integers such as "3";
    /// otherwise int.Parse throws.
    /// </summary>
    private int id;
    private float time;

    // Use this for initialization
    private void Start() {
        id = int.Parse(transform.name);
    }

    // Update is called once per frame
    private void Update() {
    }

    /// <summary>
    /// Invoke looks up Move by its name string, so renaming Move stops the scheduled slide without
    /// any compile error.
    /// </summary>
    public void SetDelay(float time) {
        this.time = time;
        // The start position is reset on every call, so each call replays the slide from x = -550.
        aniChild.localPosition = new Vector2(-550, 0);
        Invoke("Move", time);
    }

    private void Move() {
        aniChild.DOLocalMove(Vector2.zero, .2f).SetEase(Ease.Linear).OnComplete(move1);
    }

    private void move1() {
        // Children 0 and 1 start at x = 110 and move to 41. Children 2 to 4 start at -80 and move
        // to -26.8, and child 5 goes from -80 to 95. Children 6 to 9 start between -137 and -170
        // and move right. Each child's Y is read back and kept. aniChild needs at least ten
        // children, each with a RectTransform.
        aniChild.GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(110, aniChild.GetChild(0).GetComponent<RectTransform>().anchoredPosition.y);
        aniChild.GetChild(0).GetComponent<RectTransform>().DOAnchorPosX(41, 0.3f);
        aniChild.GetChild(1).GetComponent<RectTransform>().anchoredPosition = new Vector2(110, aniChild.GetChild(1).GetComponent<RectTransform>().anchoredPosition.y);
        aniChild.GetChild(1).GetComponent<RectTransform>().DOAnchorPosX(41, 0.3f);

        aniChild.GetChild(2).GetComponent<RectTransform>().anchoredPosition = new Vector2(-80, aniChild.GetChild(2).GetComponent<RectTransform>().anchoredPosition.y);
        aniChild.GetChild(2).GetComponent<RectTransform>().DOAnchorPosX(-26.8f, 0.3f);
        aniChild.GetChild(3).GetComponent<RectTransform>().anchoredPosition = new Vector2(-80, aniChild.GetChild(3).GetComponent<RectTransform>().anchoredPosition.y);
        aniChild.GetChild(3).GetComponent<RectTransform>().DOAnchorPosX(-26.8f, 0.3f);
        aniChild.GetChild(4).GetComponent<RectTransform>().anchoredPosition = new Vector2(-80, aniChild.GetChild(4).GetComponent<RectTransform>().anchoredPosition.y);
        aniChild.GetChild(4).GetComponent<RectTransform>().DOAnchorPosX(-26.8f, 0.3f);
        aniChild.GetChild(5).GetComponent<RectTransform>().anchoredPosition = new Vector2(-80, aniChild.GetChild(5).GetComponent<RectTransform>().anchoredPosition.y);
        aniChild.GetChild(5).GetComponent<RectTransform>().DOAnchorPosX(95, 0.3f);

        aniChild.GetChild(6).GetComponent<RectTransform>().anchoredPosition = new Vector2(-137, aniChild.GetChild(6).GetComponent<RectTransform>().anchoredPosition.y);
        aniChild.GetChild(6).GetComponent<RectTransform>().DOAnchorPosX(133, 0.3f);
        aniChild.GetChild(7).GetComponent<RectTransform>().anchoredPosition = new Vector2(-170, aniChild.GetChild(7).GetComponent<RectTransform>().anchoredPosition.y);
        aniChild.GetChild(7).GetComponent<RectTransform>().DOAnchorPosX(100, 0.3f);
        aniChild.GetChild(8).GetComponent<RectTransform>().anchoredPosition = new Vector2(-170, aniChild.GetChild(8).GetComponent<RectTransform>().anchoredPosition.y);
        aniChild.GetChild(8).GetComponent<RectTransform>().DOAnchorPosX(100, 0.3f);
        aniChild.GetChild(9).GetComponent<RectTransform>().anchoredPosition = new Vector2(-140, aniChild.GetChild(9).GetComponent<RectTransform>().anchoredPosition.y);
        aniChild.GetChild(9).GetComponent<RectTransform>().DOAnchorPosX(198, 0.3f);
    }

    public void closeMove() {
        // Slides back to -450, not to the -550 start used by SetDelay, and nothing is chained on
        // completion.
        aniChild.DOLocalMoveX(-450, .2f).SetEase(Ease.Linear);
    }

    public void open() {
        // id is set in Start, so calling open before Start has run passes 0.
        LobbyHUDControl.Instance.openPaihangInfo(LobbyHUDControl.Instance.allPaihangType, id);
    }
}
