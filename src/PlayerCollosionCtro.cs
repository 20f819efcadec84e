/*
 * Handles a player's physical contacts. Collisions with other players' tops and with walls push
 * the player back and play effects and sounds. Trigger contacts with health and power pickups
 * raise stats, remove the pickup and, in networked games, report it over the battle socket. The
 * owning MyPlayer is found three levels up the hierarchy in Start, so Start must run before any
 * contact event, because both handlers read it. Both handlers return at once while the player is
 * dead.
 */
using UnityEngine;

public class PlayerCollosionCtro : MonoBehaviour {

    /// <summary>
    /// Player root transform; its name tells this player's own colliders apart from other players'.
    /// </summary>
    private Transform root;

    private MyPlayer myPlayer;
    private MyPlayer ePlayer;


    public void Start()
    {
        // The collider sits exactly three levels below the player root, so changing the prefab
        // depth changes which object is found here.
        root = transform.parent.parent.parent;
        myPlayer = root.GetComponent<MyPlayer>();
    }


    void OnCollisionEnter(Collision collision)
    {
        // Dead players ignore all collisions, including the AI state switch at the end.
        if (myPlayer.roleInfo.roleState == RoleState.Death) { return; }


        // A PlayerKui-tagged collider belongs to another player's top.
        if (collision.gameObject.tag.Equals(MyData.Tag.PlayerKui.ToString()))
        {
            // Hitting a collider under a root with the same name counts as hitting yourself and
            // ends the whole handler. The check compares names, so two roots with equal names
            // would also be skipped.
            if (collision.transform.parent.parent.parent.name.Equals(root.name))
            { return; }

            // Kept in a field and overwritten on every player hit.
            ePlayer = collision.transform.parent.parent.parent.gameObject.GetComponent<MyPlayer>();

            if (ePlayer) { myPlayer.CalculatePlayerHart(ePlayer); }


            // The opponent's passive skill pskills[5] triggers with probability Pskill8Rate, since
            // Random.value lies in [0,1]; a rate of 0.2 fires on about one hit in five.
            if (ePlayer.roleInfo.pSkill == BattleManage.Instant.pskills[5] && Random.value < DebugVariable.Pskill8Rate)
            {
                // In single-player the damage state and a one-second effect are applied locally.
                // Otherwise a "5:<opponent suid>" passive-skill message is sent under this
                // player's suid.
                if (FrameworkInit.Instance.isSingleGame)
                {
                    myPlayer.ChangeDamageState(ePlayer.roleInfo.suid);
                    GameObject obj = Instantiate(Resources.Load("Skill/PassiveSkill05")) as GameObject;
                    obj.transform.parent = myPlayer.transform;
                    obj.transform.localPosition = Vector3.zero;

                    Destroy(obj, 1.0f);
                }
                else
                {
                    string datastr = "5:" + ePlayer.roleInfo.suid;
                    SocketManage.battleClient.SendClient(myPlayer.roleInfo.suid, SocketSend.BattleSend.PassiveSkill, datastr);
                }
            }

            
            // Only the first contact point is used for both the push direction and the effect
            // position.
            Vector3 point = collision.contacts[0].normal;
            // The vertical part is dropped and each horizontal axis gets up to 0.5 of jitter
            // before scaling by 20. For a normal of (1,0,0), x ends between 10 and 30 and z
            // between -10 and 10.
            Vector3 _dir = new Vector3(point.x + Random.Range(-0.5f, 0.5f), 0, point.z + Random.Range(-0.5f, 0.5f)) * 20;

            // Having pskills[3] as your own passive doubles the push and shows a one-second
            // effect.
            if (myPlayer.roleInfo.pSkill == BattleManage.Instant.pskills[3])
            {
                _dir *= 2;
                GameObject obj = Instantiate(Resources.Load("Skill/PassiveSkill03")) as GameObject;
                obj.transform.parent = myPlayer.transform;
                obj.transform.localPosition = Vector3.zero;
                Destroy(obj, 1.0f);
            }

            // The push is applied before the impact effect is broadcast at the contact point.
            myPlayer.CollisionRebound(_dir);
            Messenger<Vector3, EffType, float>.Broadcast<GameObject>(Eff_Messenger.play_eff.ToString(), collision.contacts[0].point, EffType.eff_TLPengZhuang, 1f, EffectConsole.instance.addEffCallback);
        }


        // Elastic walls react only when they carry a WallProp; without one nothing happens for
        // this tag.
        if (collision.gameObject.tag.Equals(MyData.Tag.ElasticWall.ToString()))
        {
            WallProp wall = collision.gameObject.GetComponent<WallProp>();
            if (wall != null)
            {
                // The wall is told it was hit before the player is pushed off it.
                wall.UpdateState(true);

                Vector3 point = collision.contacts[0].normal;
                // Push strength grows with move speed. If rebound were 2 and moveSpeed 10, the
                // push is the normal times 25.
                Vector3 _dir = point * (DebugVariable.rebound * myPlayer.moveSpeed + 5);
                myPlayer.CollisionRebound(_dir);

                Messenger<Vector3, EffType, float>.Broadcast<GameObject>(Eff_Messenger.play_eff.ToString(), collision.contacts[0].point, EffType.eff_TLPengZhuang, 1f, EffectConsole.instance.addEffCallback);

                myPlayer.setCollosionPlaySound("ElasticWall");
            }
        }


        // Plane walls use the same push formula as elastic walls but have no wall state to update
        // and play a different sound.
        if (collision.gameObject.tag.Equals(MyData.Tag.PlaneWall.ToString()))
        {
            Vector3 point = collision.contacts[0].normal;
            Vector3 _dir = point * (DebugVariable.rebound * myPlayer.moveSpeed + 5);
            myPlayer.CollisionRebound(_dir);

            Messenger<Vector3, EffType, float>.Broadcast<GameObject>(Eff_Messenger.play_eff.ToString(), collision.contacts[0].point, EffType.eff_TLPengZhuang, 1f, EffectConsole.instance.addEffCallback);

            myPlayer.setCollosionPlaySound("Wall");
        }


        // AI-controlled players switch state after any collision that reaches this point, whatever
        // was hit.
        if (myPlayer.roleInfo.roleType == RoleType.NPlayer && myPlayer.aiPlayer != null)
        {
            myPlayer.aiPlayer.CollisionSwitchState();
        }
    }


    void OnTriggerEnter(Collider other)
    {
        if (myPlayer.roleInfo.roleState == RoleState.Death) { return; }

		// Passive skill id 6 boosts every pickup amount below by 30 percent; other ids give a
		// factor of 1.
		float a = myPlayer.roleInfo.pSkill == 6 ? 1.3f : 1f;
        // Health pickups are taken only while hp is below maxHp; at full health they stay in
        // place.
        if (other.gameObject.tag.Equals(MyData.Tag.BigHp.ToString()) && myPlayer.roleInfo.hp < myPlayer.roleInfo.maxHp)
        {
            // With pskills[6], a single-player game shows the effect locally. Online, only the
            // client whose session matches the local battle session sends the passive-skill
            // message, so it is reported once.
            if (myPlayer.roleInfo.pSkill == BattleManage.Instant.pskills[6])
            {
                if (FrameworkInit.Instance.isSingleGame)
                {
                    GameObject obj = Instantiate(Resources.Load("Skill/PassiveSkill06")) as GameObject;
                    obj.transform.parent = this.transform;
                    obj.transform.localPosition = Vector3.zero;
                    Destroy(obj, 1.0f);
                }
                else if (myPlayer.roleInfo.sessionId == BattleManage.Instant.battleData.sessionId)
                {
                    SocketManage.battleClient.SendClient(myPlayer.roleInfo.suid, SocketSend.BattleSend.PassiveSkill, "6");
                }
            }

            // Adds a fraction of maxHp, truncated. With maxHp 1000, bigHp 0.3 and a 1.3, 390 is
            // added.
            int hp = myPlayer.roleInfo.hp + (int)(myPlayer.roleInfo.maxHp * DebugVariable.bigHp * a);
			myPlayer.ReceiveHpData( hp );

            if (FrameworkInit.Instance.isSingleGame == false)
            {
                // The pickup's removal is sent as "seats|propId" only while battle sending is on
                // and the game has not ended.
                if (BattleClient.isBattleSend && !LevelControl.isGameOver)
                {
                    PropCtro ctr = other.gameObject.GetComponent<PropCtro>();
                    SocketManage.battleClient.SendClient(myPlayer.roleInfo.suid, SocketSend.BattleSend.DestroyProp, ctr.GetSeats() + "|" + ctr.GetPropId());
                }
            }
            // The pickup is removed locally in every mode, whether or not a message was sent.
            CreatBall.Instant.RemoveProp(other.gameObject);
            

            GameObject obj1 = (GameObject)Instantiate(Resources.Load("Prop/HPEff"));
            // The heal effect is attached to the player root, so it follows the player rather than
            // the collider.
            obj1.transform.parent = this.transform.parent.parent.parent;
            obj1.transform.localPosition = Vector3.zero;
            Destroy(obj1, 1.0f);

            Music.Instance().playSound("Heal");
        }


        // Same flow as the large health pickup, using the smallHp fraction.
        if (other.gameObject.tag.Equals(MyData.Tag.SmallHp.ToString()) && myPlayer.roleInfo.hp < myPlayer.roleInfo.maxHp)
        {
            if (myPlayer.roleInfo.pSkill == BattleManage.Instant.pskills[6])
            {
                if (FrameworkInit.Instance.isSingleGame)
                {
                    GameObject obj = Instantiate(Resources.Load("Skill/PassiveSkill06")) as GameObject;
                    obj.transform.parent = this.transform;
                    obj.transform.localPosition = Vector3.zero;
                    Destroy(obj, 1.0f);
                }
                else if (myPlayer.roleInfo.sessionId == BattleManage.Instant.battleData.sessionId)
                {
                    SocketManage.battleClient.SendClient(myPlayer.roleInfo.suid, SocketSend.BattleSend.PassiveSkill, "6");
                }
            }
			int hp = myPlayer.roleInfo.hp + (int)(myPlayer.roleInfo.maxHp * DebugVariable.smallHp * a);
			myPlayer.ReceiveHpData( hp );

            if (FrameworkInit.Instance.isSingleGame == false)
            {
                if (BattleClient.isBattleSend && !LevelControl.isGameOver)
                {
                    PropCtro ctr = other.gameObject.GetComponent<PropCtro>();
                    SocketManage.battleClient.SendClient(myPlayer.roleInfo.suid, SocketSend.BattleSend.DestroyProp, ctr.GetSeats() + "|" + ctr.GetPropId());
                }
            }
            CreatBall.Instant.RemoveProp(other.gameObject);
			
			GameObject obj1 = (GameObject)Instantiate( Resources.Load("Prop/HPEff") );
			obj1.transform.parent = this.transform.parent.parent.parent;
			obj1.transform.localPosition = Vector3.zero;
			Destroy( obj1 , 1.0f);

            Music.Instance().playSound("Heal");
        }


        // Unlike the other pickups, the large power pickup has no full-power test in its
        // condition; each branch handles that itself.
        if (other.gameObject.tag.Equals(MyData.Tag.BigPower.ToString()) )
        {
            // During the guide, before progress 13, power is granted with no full-power check, no
            // passive effect and no network message.
            if (GameData.Instance.game_jindu < 13 && FrameworkInit.Instance.isShowGuide)
            { 
			    int power = myPlayer.roleInfo.power + (int)(myPlayer.roleInfo.maxPower * DebugVariable.bigPower * a);
			    myPlayer.ReceivePowerData( power );

                CreatBall.Instant.RemoveProp(other.gameObject);

                GameObject obj1 = (GameObject)Instantiate(Resources.Load("Prop/PowerEff"));
                obj1.transform.parent = this.transform.parent.parent.parent;
                obj1.transform.localPosition = Vector3.zero;
                Destroy(obj1, 1.0f);

                Music.Instance().playSound("Heal");
            }
            else
            { 
                // A full-power player leaves the pickup. This return also skips the SmallPower
                // check further down.
                if (myPlayer.roleInfo.power >= myPlayer.roleInfo.maxPower) { return; }

                if (myPlayer.roleInfo.pSkill == BattleManage.Instant.pskills[6])
                {
                    if (FrameworkInit.Instance.isSingleGame)
                    {
                        GameObject obj = Instantiate(Resources.Load("Skill/PassiveSkill06")) as GameObject;
                        obj.transform.parent = this.transform;
                        obj.transform.localPosition = Vector3.zero;
                        Destroy(obj, 1.0f);
                    }
                    else if (myPlayer.roleInfo.sessionId == BattleManage.Instant.battleData.sessionId)
                    {
                        SocketManage.battleClient.SendClient(myPlayer.roleInfo.suid, SocketSend.BattleSend.PassiveSkill, "6");
                    }
                }

                // Adds a fraction of maxPower, boosted by the same factor a as the health pickups.
                int power = myPlayer.roleInfo.power + (int)(myPlayer.roleInfo.maxPower * DebugVariable.bigPower * a);
                myPlayer.ReceivePowerData(power);

                if (FrameworkInit.Instance.isSingleGame == false)
                {
                    if (BattleClient.isBattleSend && !LevelControl.isGameOver)
                    {
                        PropCtro ctr = other.gameObject.GetComponent<PropCtro>();
                        SocketManage.battleClient.SendClient(myPlayer.roleInfo.suid, SocketSend.BattleSend.DestroyProp, ctr.GetSeats() + "|" + ctr.GetPropId());
                    }
                 }

                CreatBall.Instant.RemoveProp(other.gameObject);

                GameObject obj1 = (GameObject)Instantiate(Resources.Load("Prop/PowerEff"));
                obj1.transform.parent = this.transform.parent.parent.parent;
                obj1.transform.localPosition = Vector3.zero;
                Destroy(obj1, 1.0f);

                Music.Instance().playSound("Heal");
            }
        }


        // Small power pickups need power below maxPower in every mode, guide included.
        if (other.gameObject.tag.Equals(MyData.Tag.SmallPower.ToString()) && myPlayer.roleInfo.power < myPlayer.roleInfo.maxPower)
        {

            if (myPlayer.roleInfo.pSkill == BattleManage.Instant.pskills[6])
            {
                if (FrameworkInit.Instance.isSingleGame)
                {
                    GameObject obj = Instantiate(Resources.Load("Skill/PassiveSkill06")) as GameObject;
                    obj.transform.parent = this.transform;
                    obj.transform.localPosition = Vector3.zero;
                    Destroy(obj, 1.0f);
                }
                else if (myPlayer.roleInfo.sessionId == BattleManage.Instant.battleData.sessionId)
                {
                    SocketManage.battleClient.SendClient(myPlayer.roleInfo.suid, SocketSend.BattleSend.PassiveSkill, "6");
                }
            }

			// Same formula as the large power pickup but with the smallPower fraction.
			int power = myPlayer.roleInfo.power + (int)(myPlayer.roleInfo.maxPower * DebugVariable.smallPower * a);
			myPlayer.ReceivePowerData( power );

            if (FrameworkInit.Instance.isSingleGame == false)
            {
                if (BattleClient.isBattleSend && !LevelControl.isGameOver)
                {
                    PropCtro ctr = other.gameObject.GetComponent<PropCtro>();
                    SocketManage.battleClient.SendClient(myPlayer.roleInfo.suid, SocketSend.BattleSend.DestroyProp, ctr.GetSeats() + "|" + ctr.GetPropId());
                }
            }
            CreatBall.Instant.RemoveProp(other.gameObject);
			
			GameObject obj1 = (GameObject)Instantiate( Resources.Load("Prop/PowerEff") );
			obj1.transform.parent =  this.transform.parent.parent.parent;
			obj1.transform.localPosition = Vector3.zero;
			Destroy( obj1 , 1.0f);

            Music.Instance().playSound("Heal");
        }
    }

}
