/*
 * Moves a projectile each frame according to skillType and reacts to trigger contacts according to
 * atkType. Update does nothing while BattleManage reports a pause. Otherwise it runs one movement
 * routine, then destroys the object once its screen x is at or below -100. TagetPosBomb flies
 * toward tagetPos and starts a looping pulse on arrival. It detonates when the static isBomb flag
 * is set, and every instance shares that flag. OnTriggerEnter tests Player, Ground and bullet
 * contacts separately, so one contact can match more than one branch.
 */
using System.Collections;
using UnityEngine;

using DG.Tweening;
public class SkillStraight : MonoBehaviour
{
    public enum SkillType
    {
        Straight,
        ChangeStraight,
        TagetStraight,
        LocalStraight,
        TagetPosBomb,
        TagetPosTrace,
        Null
    }
    public enum AtkType
    {
        One,
        OneNull,
        Last
    }
    public SkillType skillType;
    public AtkType atkType;
    public bool isBulletAtk;
    [HideInInspector]
    public Vector3 tagetPos;
    public float moveSpeed = 3;
    private bool isLockTaget;
    public int damage;
    public GameObject hitEffect;

    [HideInInspector]public bool isStartBomb;


    public static bool isBomb;
    private bool isBombyet;
  
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (BattleManage.Instant.GetPause())
        {
            return;
        }
        switch (skillType)
        {
            case SkillType.Straight:
                Straight();
                break;
            case SkillType.ChangeStraight:
                ChangeStraight();
                break;
            case SkillType.TagetStraight:
                TagetStraight();
                break;
            case SkillType.LocalStraight:
                LocalStraight();
                break;
            case SkillType.TagetPosBomb:
                TagetPosBomb();
                break;
            case SkillType.TagetPosTrace:
                TagetPosTrace();
                break;
        }
		// The limit is in screen pixels of the main camera, 100 past its left edge, whatever the
		// world position.
		if(Camera.main.WorldToScreenPoint(transform.position).x <= -100){
			Destroy(gameObject);
		}
    }
    private void TagetPosTrace()
    {
        transform.Translate(Vector3.forward * Time.deltaTime * moveSpeed, Space.Self);
    }
    //直线
    private void Straight()
    {

        // Only Straight moves along world -X regardless of rotation; the other modes move along
        // their own local forward.
        transform.Translate(Vector3.left * Time.deltaTime * moveSpeed, Space.World);

    }
    private void ChangeStraight()
    {
        // Speed grows by 0.1 per frame, not per second, so from the default 3 it reaches the cap
        // of 10 after about 70 frames.
        moveSpeed += 0.1f;
        if (moveSpeed >= 10)
        {
            moveSpeed = 10;
        }
        transform.Translate(Vector3.forward * Time.deltaTime * moveSpeed, Space.Self);
    }
    private void TagetStraight()
    {
        if (!isLockTaget)
        {
            isLockTaget = true;
        }
        transform.Translate(Vector3.forward * Time.deltaTime * moveSpeed, Space.Self);
    }
    private void LocalStraight()
    {
        transform.Translate(Vector3.forward * Time.deltaTime * moveSpeed, Space.Self);
    }
    private void TagetPosBomb()
    {
       // Direction and distance are recomputed every frame, so the projectile follows tagetPos if
       // it changes.
       Vector3 tagetDir = (tagetPos- transform.position).normalized;

	   float dis = Vector3.Distance(tagetPos,transform.position);

        // At exactly 0.1 both checks pass: one last step is taken and the pulse starts in the same
        // frame.
        if ( dis>= 0.1f && !isStartBomb)
        {
            transform.Translate(tagetDir * moveSpeed*Time.deltaTime,Space.World);
            transform.localScale =new Vector3(0.4f,0.4f,0.4f);
        }

		if(dis <= 0.1f && !isStartBomb){
			isStartBomb = true;
					// The pulse swings between the flight scale of 0.4 and 0.6 once per second,
					// and with -1 loops it never ends by itself.
					transform.DOScale(new Vector3(0.6f,0.6f,0.6f),1).SetLoops(-1,LoopType.Yoyo);
		}
	

		// isBomb is static, so setting it detonates every waiting bomb at once. isBombyet makes
		// each bomb schedule its destruction only once, and isBomb is not reset here.
		if(isBomb && !isBombyet){
			if( transform.GetComponent<Collider>() != null)
			{
				// The collider is switched on for a short burst, removed after 0.02 seconds, and
				// the whole object follows after 0.2 seconds.
				transform.GetComponent<Collider>().enabled = true;
			}
			Destroy(transform.GetComponent<Collider>(),0.02f);
			Destroy(gameObject,0.2f);
			isBombyet = true;
		}
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(MyData.Tag.Player.ToString()))
        {
            switch (atkType)
            {
                // One only plays an effect at the player and leaves the projectile alive. OneNull
                // plays it at the projectile and destroys it. Last turns the collider off for a
                // while.
                case AtkType.One:
                    OneAtk(other);
                    break;
                case AtkType.OneNull:
                    OneNull();
                    break;
                case AtkType.Last:
                    LastAtk();
                    break;
            }
        }
        // Ground contact always destroys the projectile; the half-second effect appears only if
        // hitEffect is set.
        if (other.CompareTag("Ground"))
        {
            if (hitEffect != null)
            {
                GameObject effect = Instantiate(hitEffect);
                effect.transform.position = transform.position;
                Destroy(effect, 0.5f);
            }
            Destroy(gameObject);
        }
        if (other.CompareTag(MyData.Tag.Bullet.ToString()) || other.gameObject.layer == LayerMask.NameToLayer("PlayerBullet"))
        {
			// Bullets cancel only projectiles that are flagged isBulletAtk and also use OneNull.
			if(isBulletAtk && atkType == AtkType.OneNull){
				GameObject effect = null;
                if (hitEffect != null)
                {
                    effect = Instantiate(hitEffect);
                    effect.transform.position = transform.position;
                    Destroy(effect, 0.5f);
                }
                Destroy(gameObject);
			}


        }
    }
    private void OneAtk(Collider other)
    {
        if (hitEffect != null)
        {
            GameObject effect = null;
            effect = Instantiate(hitEffect);
            effect.transform.position = other.transform.position;
            Destroy(effect, 0.5f);
        }
    }
    private void OneNull()
    {
        GameObject effect = null;
        if (hitEffect != null)
        {
            effect = Instantiate(hitEffect);
            effect.transform.position = transform.position;
            Destroy(effect, 0.5f);
        }
        Destroy(gameObject);
    }
    private void BulletNull()
    {
        Destroy(gameObject);
    }
    private void LastAtk()
    {
        StartCoroutine(LastAtkIE());
    }
    /// <summary>
    /// The coroutine waits out any pause, then one more frame, then disables the collider so the
    /// trigger cannot fire again. The second pause check runs only before the 0.3-second wait, so a
    /// pause that starts during the wait does not lengthen it.
    /// </summary>
    IEnumerator LastAtkIE()
    {
        while (BattleManage.Instant.GetPause())
        {
            yield return null;
        }
        yield return null;
        Collider co = GetComponent<Collider>();
        co.enabled = false;
        while (BattleManage.Instant.GetPause())
        {
            yield return null;
        }
        yield return new WaitForSeconds(0.3f);
        co.enabled = true;
    }
}
