/*
 * Runs an axe trap built on OrganBase. Awake freezes the Animator and starts a DOTween delay of
 * waitTime seconds, after which setPlay restores the saved speed. The activation hooks set the
 * Animator's "open" bool. Drop swaps the static mesh for the skinned drop model and shows the
 * separate death Animation object.
 */
using UnityEngine;
using DG.Tweening;
public class AxeControl : OrganBase {

	public Animator m_animator;
	public float waitTime;
	public float tempSpeed;

	public MeshRenderer m_originMesh;
	public SkinnedMeshRenderer m_dropModelMesh;
	public Animator m_dropAnimator;
	public Animation m_anim;

	int m_attack = 10;

	public void Start(){
		InitBase ();

		m_attack = 10;
	}

	public void Awake() {
		tag = MyData.Tag.Scene_DropOrgan.ToString();

		// A tempSpeed of 0 means none was set in the Inspector, so the Animator's own speed is
		// captured before it is zeroed; otherwise setPlay would restore 0.
		if(tempSpeed == 0) {
			tempSpeed = m_animator.speed;
		}
		m_animator.speed = 0;
		Sequence temSeq = DOTween.Sequence();
		temSeq.SetDelay(waitTime).OnComplete(setPlay);
		temSeq.Play();
        // The death clip is slowed to 0.4 and its object hidden until Drop turns it on for the Axe
        // type.
        m_anim["m2_AxeDie"].speed = 0.4f;
        m_anim.gameObject.SetActive(false);
    }

	
	public  void OnTriggerEnter(Collider other) {
	}

	public override void setActivation() {
		isActivation = true;
		m_animator.SetBool("open", true);
	}
	
	public override void setDeactivation() {
		isActivation = false;
		m_animator.SetBool("open", false);
	}

	public override void setPlay() {
		m_animator.speed = tempSpeed;
	}

	public override void setPause() {
		m_animator.speed = 0;
	}

	/// <summary>
	/// 作为机关掉落后
	/// </summary>
	public override void Drop(){
		// base.Drop returns early once the trap has dropped, but the mesh swap below still runs on
		// every call.
		base.Drop ();

		switch(m_curType){
            case OrganType.Dici:
                break;
            case OrganType.Axe:
                m_originMesh.enabled = false;
                m_dropModelMesh.enabled = true;
                m_anim.gameObject.SetActive(true);
                break;
            case OrganType.Fir:
                break;
        }
     }

}
