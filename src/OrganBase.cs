/*
 * Base for trap components: subclasses override the empty activation, play/pause and attack hooks,
 * while Drop is shared. Drop works once per InitBase. It disables every BoxCollider on the object,
 * hands the Rigidbody to physics with gravity and OrganDropForce, and ten seconds later freezes it
 * through an Invoke of FreezeRigibody.
 */
using UnityEngine;

/// <summary>
/// 角色5大机关基类
/// </summary>
public class OrganBase :MonoBehaviour {
	//机关状态
	[HideInInspector]
    public bool isActivation;
	//当前机关类型
    public OrganType m_curType;
	//下落地面位置
	public Transform ShoutDownTran;
    //抛飞机关 的时候的力
    public Vector3 OrganDropForce;
  
    private Rigidbody temp;
    /// <summary>
    /// Makes Drop a one-shot until InitBase clears it.
    /// </summary>
    private bool isDropDown;
    private BoxCollider[] organBaseBoxColliders;
    
	public virtual void InitBase(){
        isDropDown = false;
    }

    public virtual void setActivation(){
		
	}
	
	public virtual void setDeactivation(){
		
	}
	
	public virtual void activation(){
		
	}
	
	public virtual void deactivation(){
		
	}
	
	public virtual void setPlay(){
		
	}
	
	public virtual void setPause(){
		
	}

    public virtual void UnderAttack(int att, float dis, Vector2 attPower, bool isDir)
    {

    }

    public virtual void act(){

	}

	public virtual void Drop(){
		if(isDropDown){
			return;
		}
		
		organBaseBoxColliders = GetComponents<BoxCollider>();
		for (int i = 0; i < organBaseBoxColliders.Length; i++)
		{
			organBaseBoxColliders[i].enabled = false;
		}
        isDropDown = true;
        OrganDropForce.Set(OrganDropForce.x * 1, OrganDropForce.y, OrganDropForce.z);

        temp = GetComponent<Rigidbody>();
        // A kinematic body ignores forces, so it is released before the throw.
        temp.isKinematic = false;
        // With ForceMode.Force a single call acts for one physics step, changing velocity by force
        // times fixedDeltaTime divided by mass.
        temp.AddForce(OrganDropForce, ForceMode.Force);
        temp.useGravity = true;
        temp.constraints = RigidbodyConstraints.None;
        // FreezeRigibody works on temp, cached above, so it freezes this same body; the name
        // string must match that method.
        Invoke("FreezeRigibody", 10);
        if (!ShoutDownTran)
        {
            Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!  " + name + " oranBase.shoutDown is null!");
        }
    }

    void FreezeRigibody()
    {
        temp.constraints = RigidbodyConstraints.FreezeAll;
    }

    public enum OrganType{
        Dici,//地刺
        Axe,//砍刀
        Fir,//火焰
        xianrenzhang,//麦克卡牌
        guanzi//管子
    }
}
