/*
 * Rolls the on-screen diamond count toward GameData.diamond instead of jumping to it. setDiamond
 * and setDiamond1 change GameData.diamond, keep the old total in diamond and work out a per-frame
 * step in addDiamond. Update then moves the shown value by that step until it reaches the total.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Diamond : MonoBehaviour {
	
	static private Diamond _instance;
	
	public Text text;
	
	private int diamond=0;
	
	/// <summary>
	/// Per-frame step. It is static, so every Diamond shares it. While it is 0, Update does
	/// nothing. setDiamond and setDiamond1 only ever set it to 1 or more.
	/// </summary>
	public static int addDiamond;

	/// <summary>
	/// Frames since the last setDiamond call. At 20 the shown value snaps to the total.
	/// </summary>
	private int numIndex=0;

	
	static public Diamond Instance{
		
		get{
			if (_instance == null) {
				_instance = new Diamond();
			}
			return _instance;
		}
	}
	
	public void Awake()
	{
		_instance = this;
	}
	
	void Start () {
		updateText (GameData.diamond);
	}
	
	void Update () {
		if (text != null && addDiamond != 0) {
			// Example: going from 100 to 150 uses a step of 2, so the text reads 102, 104 and so
			// on up to 140 at frame 20, then snaps to 150. Any overshoot is clamped to the total.
			if (diamond < GameData.diamond) {
				diamond+=addDiamond;
				if (diamond >= GameData.diamond) {
					diamond = GameData.diamond;
				}
				text.text =diamond+"";

				numIndex++;
				if (numIndex >= 20) {
					diamond = GameData.diamond;
					text.text =diamond+"";
				}
			}else if (diamond > GameData.diamond) {
				diamond-=addDiamond;
				if (diamond <= GameData.diamond) {
					diamond = GameData.diamond;
				}
				text.text =diamond+"";

				numIndex++;
				if (numIndex >= 20) {
					diamond = GameData.diamond;
					text.text =diamond+"";
				}
			}
		}
	}
	
	public void updateText(int num) {
		if (text != null) {
			text.text = num + "";
		}
	}
	
	public void setDiamond(int num) {
		// The total is captured before the change so the difference gives the step. Diamond1's
		// static copy is reset only while the shop panel is hidden.
		diamond=GameData.diamond;
		if (!Shop.Instance.shopPlane.activeSelf) {
			Diamond1.diamond=GameData.diamond;
		}
		GameData.diamond += num;
		Diamond1.Instance.updateText (GameData.diamond);
		if (LobbyHUDControl.Instance != null) {
			LobbyHUDControl.Instance.setGold(GameData.gold, GameData.diamond);
		}
		
		if (diamond < GameData.diamond) {
			// This is integer division. A gain of 5 gives 0, which is raised to 1, so the count
			// takes 5 frames.
			addDiamond=(GameData.diamond-diamond)/20;
			if (addDiamond < 1) {
				addDiamond=1;
			}
			numIndex=0;
		}else if (diamond > GameData.diamond) {
			addDiamond=(diamond-GameData.diamond)/20;
			if (addDiamond < 1) {
				addDiamond=1;
			}
			numIndex=0;
		}
		SaveData.save();
	}
	public void setDiamond1(int num) {
		// Does the same bookkeeping as setDiamond, but always resets Diamond1.diamond. It skips
		// Diamond1's text, numIndex and the save.
		diamond=GameData.diamond;
		Diamond1.diamond=GameData.diamond;
		GameData.diamond += num;
		if (LobbyHUDControl.Instance != null) {
			LobbyHUDControl.Instance.setGold(GameData.gold, GameData.diamond);
		}
		
		if (diamond < GameData.diamond) {
			addDiamond=(GameData.diamond-diamond)/20;
			if (addDiamond < 1) {
				addDiamond=1;
			}
		}else if (diamond > GameData.diamond) {
			addDiamond=(diamond-GameData.diamond)/20;
			if (addDiamond < 1) {
				addDiamond=1;
			}
		}
	}
}
