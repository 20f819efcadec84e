/*
 * Rolls the on-screen gold count toward GameData.gold over about twenty frames. setGold changes
 * the total, reports task and achievement progress, refreshes Gold1 and the lobby HUD, sets the
 * step in addGold and saves. Update then moves the shown value by that step each frame.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Gold : MonoBehaviour {
	
	static private Gold _instance;
	
	public Text text;
	
	private int gold=0;
	
	/// <summary>
	/// Static per-frame step. While it is 0, Update stays idle.
	/// </summary>
	public static int addGold;

	private int numIndex=0;

	
	static public Gold Instance{
		
		get{
			if (_instance == null) {
				_instance = new Gold();
			}
			return _instance;
		}
	}
	
	public void Awake()
	{
		_instance = this;
	}
	
	void Start () {
		updateText (GameData.gold);
	}
	
	void Update () {
		if (text != null && addGold != 0) {
			// Example: going from 1000 to 1400 uses a step of 20, so after 20 frames the shown
			// value reaches 1400. Overshoot is clamped to the total.
			if (gold < GameData.gold) {
				gold+=addGold;
				if (gold >= GameData.gold) {
					gold = GameData.gold;
				}
				text.text =gold+"";

				numIndex++;
				if (numIndex >= 20) {
					gold = GameData.gold;
					text.text =gold+"";
				}
			}else if (gold > GameData.gold) {
				gold-=addGold;
				if (gold <= GameData.gold) {
					gold = GameData.gold;
				}
				text.text =gold+"";

				numIndex++;
				if (numIndex >= 20) {
					gold = GameData.gold;
					text.text =gold+"";
				}
			}
		}
	}
	
	public void updateText(int num) {
		if (text != null) {
			text.text = num + "";
		}
	}
	
	public void setGold(int num)
	{
		// Spending reports the absolute amount to setRenwu(5). Gaining reports it to
		// setChengjiu(12). A num of 0 reports neither.
		if(num<0){
			GameData.Instance.setRenwu(5,Mathf.Abs(num));
		}else if(num>0){
			GameData.Instance.setChengjiu (12, num);
		}
		// The old total is kept so the step is the difference divided by 20. A change of 7 gives
		// 0, which is raised to 1.
		gold=GameData.gold;
		if (!Shop.Instance.shopPlane.activeSelf) {
			Gold1.gold=GameData.gold;
		}
		GameData.gold += num;
		if (LobbyHUDControl.Instance != null) {
			LobbyHUDControl.Instance.setGold(GameData.gold,GameData.diamond);
		}
		Gold1.Instance.updateText (GameData.gold);
		
		if (gold < GameData.gold) {
			addGold=(GameData.gold-gold)/20;
			if (addGold < 1) {
				addGold=1;
			}
			numIndex=0;
		}else if (gold > GameData.gold) {
			addGold=(gold-GameData.gold)/20;
			if (addGold < 1) {
				addGold=1;
			}
			numIndex=0;
		}
		SaveData.save();
	}
	public void setGold1(int num) {
		// Updates the total and the lobby HUD like setGold, but records no task or achievement
		// progress, always resets Gold1.gold and does not save.
		gold=GameData.gold;
		Gold1.gold=GameData.gold;
		GameData.gold += num;
		if (LobbyHUDControl.Instance != null) {
			LobbyHUDControl.Instance.setGold (GameData.gold, GameData.diamond);
		}
		
		if (gold < GameData.gold) {
			addGold=(GameData.gold-gold)/20;
			if (addGold < 1) {
				addGold=1;
			}
		}else if (gold > GameData.gold) {
			addGold=(gold-GameData.gold)/20;
			if (addGold < 1) {
				addGold=1;
			}
		}
	}
}
