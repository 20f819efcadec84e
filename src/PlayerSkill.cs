/*
 * Runs the player's active skill. Start builds an ActiveSkill from roleInfo.skill, using a fixed
 * parameter set and prefab names for each id from 1 to 8. CreatSkill sets the aim angle and
 * triggers the skill, and Update then calls the routine for that id every frame while
 * activeSkill.creat is set. Routines act once when activeSkill.ready is true; skills 1 and 6 keep
 * spawning on a timer until num hits have been made.
 */
using UnityEngine;

public class PlayerSkill : MonoBehaviour {
	ActiveSkill activeSkill;
	MyPlayer mPlayer;

	int skillId;

	float angle;
	double degree;
	// Use this for initialization
	void Start () {
		mPlayer=GetComponent<MyPlayer>();
		skillId=mPlayer.roleInfo.skill;
		if(skillId==1){
			activeSkill=new ActiveSkill(1,0.1f,1.5f,5,0.4f,new Vector2(3f,3f),"Skill01","SkillReady01");
		}
		if(skillId==2){
			activeSkill=new ActiveSkill(2,0.3f,2f,5,0.4f,new Vector2(2f,2f),"Skill02","SkillReady02");
		}
		if(skillId==3){
			activeSkill=new ActiveSkill(3,0f,5f,0,0f,new Vector2(0f,0f),"Skill03","SkillReady03");
		}
		if(skillId==4){
			activeSkill=new ActiveSkill(4,0f,5f,0,0.3f,new Vector2(0f,0f),"Skill04","SkillReady04");
		}
		if(skillId==5){
			activeSkill=new ActiveSkill(5,0f,3.5f,0,0.2f,new Vector2(0f,0f),"Skill05","SkillReady05");
		}
		if(skillId==6){
			activeSkill=new ActiveSkill(6,0.1f,2f,5,0.3f,new Vector2(6f,6f),"Skill06","SkillReady06");
		}
		if(skillId==7){
			activeSkill=new ActiveSkill(7,0f,1f,0,1f,new Vector2(0f,0f),"Skill07","SkillReady07");
		}
		if(skillId==8){
			activeSkill=new ActiveSkill(8,0.2f,1.5f,5,0.5f,new Vector2(1.5f,1.5f),"Skill08","SkillReady08");
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Only ids 1 to 8 build an ActiveSkill; any other id leaves it null, so there is nothing
		// to run.
		if(activeSkill==null){
			return;
		}
		switch(activeSkill.id){
		case 1:
			CreatSkill01();
			break;
		case 2:
			CreatSkill02();
			break;
		case 3:
			CreatSkill03();
			break;
		case 4:
			CreatSkill04();
			break;
		case 5:
			CreatSkill05();
			break;
		case 6:
			CreatSkill06();
			break;
		case 7:
			CreatSkill07();
			break;
		case 8:
			CreatSkill08();
			break;
		}
	}

	void OnGUI(){
	}

	#region 创建技能
	/// <summary>
	/// The angle arrives in degrees as a string and is stored both raw and in radians (degree)
	/// before Creat. The skill id must be 1 to 8, or activeSkill is null here.
	/// </summary>
	public void CreatSkill(string skillInfo){
		angle=float.Parse(skillInfo);
		degree=System.Math.PI/180*angle;
		activeSkill.Creat();
	}
	#endregion

	#region 技能1
	void CreatSkill01(){
		if(activeSkill.creat){
			if(activeSkill.ready){
				activeSkill.ready=false;
				activeSkill.origin=transform.position;
				GameObject skillReady=Instantiate(activeSkill.skillReady) as GameObject;//技能准备光效
				skillReady.transform.parent=transform;
				skillReady.transform.localPosition=new Vector3(0f,0f,0f);
				Destroy(skillReady,activeSkill.sustain);
			}
			// Spawns one hit each time the timer passes rate, then resets the timer, so hits come
			// roughly rate seconds apart.
			activeSkill.timer+=Time.deltaTime;
			if(activeSkill.timer>activeSkill.rate){
				GameObject skill=Instantiate(activeSkill.skill) as GameObject;
				skill.gameObject.GetComponent<Skill01>().SetProperty(mPlayer,activeSkill.factor);
				// Each hit lands along the aim: cos on x and sin on z, so 0° points along +x and
				// 90° along +z. Its distance from the recorded origin is 3 + count*space.x; with
				// space.x of 3 that gives 3, 6, 9, and so on.
				skill.transform.position=new Vector3(activeSkill.origin.x+(float)((3f+activeSkill.count*activeSkill.space.x)*System.Math.Cos(degree)),activeSkill.origin.y,activeSkill.origin.z+(float)((3f+activeSkill.count*activeSkill.space.x)*System.Math.Sin(degree)));
				Destroy(skill,1.5f);
				activeSkill.timer=0f;
				activeSkill.count++;
				// Stops after num hits, because count reaches num.
				if(activeSkill.count>activeSkill.num-1){
					activeSkill.creat=false;
				}
			}
		}
	}
	#endregion
	#region 技能2
	void CreatSkill02(){
		if(activeSkill.creat){
			if(activeSkill.ready){
				activeSkill.ready=false;
				activeSkill.origin=transform.position;
				GameObject skillReady=Instantiate(activeSkill.skillReady) as GameObject;//技能准备光效
				skillReady.gameObject.GetComponent<Skill02>().SetProperty(mPlayer,activeSkill.factor);
				skillReady.transform.parent=transform;
				// Hovers 1.5 units above the player; here the ready object itself carries the
				// Skill02 damage component.
				skillReady.transform.localPosition=new Vector3(0f,1.5f,0f);
				Destroy(skillReady,1f);
			}
		}
	}
	#endregion

	#region 技能3
	void CreatSkill03(){
		if(activeSkill.creat){
			if(activeSkill.ready){
				activeSkill.ready=false;
				GameObject skill=Instantiate(activeSkill.skill) as GameObject;
				skill.transform.parent=transform;
				skill.transform.localPosition=Vector3.zero;
				// The player becomes invincible while the skill object exists for sustain seconds.
				mPlayer.ChangeInvincibleState(true);
				Destroy(skill,activeSkill.sustain);
			}
		}
	}
	#endregion

	#region 技能4
	void CreatSkill04(){
		if(activeSkill.creat){
			if(activeSkill.ready){
				activeSkill.ready=false;
				GameObject skill=Instantiate(activeSkill.skillReady) as GameObject;
				skill.transform.parent=transform;
				skill.transform.localPosition=Vector3.zero;
				Destroy(skill,1f);

				GameObject fan=Instantiate(activeSkill.skill) as GameObject;
				fan.GetComponent<Skill04>().SetProperty(mPlayer,activeSkill.factor);
				fan.transform.parent=transform;
				fan.transform.localPosition=Vector3.zero;
				// Wind state is switched on alongside the fan, which is destroyed after sustain
				// seconds.
				mPlayer.ChangeWindState(true);
				Destroy(fan,activeSkill.sustain);
			}
		}
	}
	#endregion

	#region 技能5
	void CreatSkill05(){
		if(activeSkill.creat){
			if(activeSkill.ready){
				activeSkill.ready=false;
				GameObject skill=Instantiate(activeSkill.skillReady) as GameObject;
				skill.transform.parent=transform;
				skill.transform.localPosition=Vector3.zero;
				Destroy(skill,1f);
				
				GameObject blow=Instantiate(activeSkill.skill) as GameObject;
				blow.GetComponent<Skill05>().SetProperty(mPlayer,activeSkill.factor);
				blow.transform.parent=transform;
				blow.transform.localPosition=Vector3.zero;
				Destroy(blow,activeSkill.sustain);
			}
		}
	}
	#endregion

	#region 技能6
	void CreatSkill06(){
		if(activeSkill.creat){
			if(activeSkill.ready){
				activeSkill.ready=false;
				GameObject skillReady=Instantiate(activeSkill.skillReady) as GameObject;//技能准备光效
				skillReady.transform.parent=transform;
				skillReady.transform.localPosition=new Vector3(0f,0f,0f);
				Destroy(skillReady,activeSkill.sustain);
			}
			activeSkill.timer+=Time.deltaTime;
			if(activeSkill.timer>activeSkill.rate){
				GameObject skill=Instantiate(activeSkill.skill) as GameObject;
				skill.gameObject.GetComponent<Skill06>().SetProperty(mPlayer,activeSkill.factor);
				// Scatters each hit at random within ±space.x and ±space.y of the player's current
				// position, not a recorded origin, at height 0.1.
				skill.transform.position=new Vector3(Random.Range(mPlayer.transform.position.x-activeSkill.space.x,mPlayer.transform.position.x+activeSkill.space.x),0.1f,Random.Range(mPlayer.transform.position.z-activeSkill.space.y,mPlayer.transform.position.z+activeSkill.space.y));
				Destroy(skill,5f);
				activeSkill.timer=0f;
				activeSkill.count++;
				if(activeSkill.count>activeSkill.num-1){
					activeSkill.creat=false;
				}
			}
		}
	}
	#endregion
	#region 技能7
	void CreatSkill07(){
		if(activeSkill.creat){
			if(activeSkill.ready){
				activeSkill.ready=false;
				GameObject skill=Instantiate(activeSkill.skill) as GameObject;
				skill.gameObject.GetComponent<Skill07>().SetProperty(mPlayer,activeSkill.factor);
				skill.transform.parent=transform;
				skill.transform.localPosition=Vector3.zero;
				// Unity's Y rotation is clockwise seen from above, so -angle turns the local +x
				// axis onto the same cos/sin direction used for placement in skill 1.
				skill.transform.localEulerAngles=new Vector3(0f,-angle,0f);
				Destroy(skill,activeSkill.sustain);
				mPlayer.ChangeStrikeState(true,angle);
				Debug.Log("移动");
			}
		}
	}
	#endregion
	#region 技能8
	void CreatSkill08(){
		if(activeSkill.creat){
			if(activeSkill.ready){
				activeSkill.ready=false;
				GameObject skill=Instantiate(activeSkill.skill) as GameObject;
				skill.GetComponent<Skill08>().SetProperty(mPlayer,activeSkill.factor);
				// Placed at the player's position, 1.5 units up, and not parented; nothing in this
				// routine destroys it.
				skill.transform.position=new Vector3(transform.position.x,1.5f,transform.position.z);
				
			}
		}
	}
	#endregion
}
