/*
 * Plain data holders for skills: ActiveSkill keeps tuning values, two prefabs loaded by name and
 * run-time counters, and PassiveSkill keeps a chance and two factors. SkilManage creates one
 * shared instance the first time Instant is read.
 */
using UnityEngine;

public class ActiveSkill{
    public int id;
    public bool ready;
    public bool creat;
    public float rate;
    public float sustain;
    public int count;
    public int num;
    public float timer;
    public float factor;
    public Vector2 space;
    public Vector3 origin;
    public GameObject skill;
    public GameObject skillReady;

    public ActiveSkill(int id, float rate, float sustain, int num, float factor, Vector2 space, string skill, string skillReady){
        this.id = id;
        this.rate = rate;
        this.sustain = sustain;
        this.num = num;
        this.factor = factor;
        this.space = space;
        // Prefabs are looked up under the Resources folder's Skill subfolder, so passing "Fire"
        // loads "Skill/Fire". The as cast leaves the field null if nothing loads or the asset is
        // not a GameObject.
        this.skill = Resources.Load("Skill/" + skill) as GameObject;
        this.skillReady = Resources.Load("Skill/" + skillReady) as GameObject;
        count = 0;
        timer = 0f;
        ready = true;
        creat = false;
        origin = Vector3.zero;
    }

    /// <summary>
    /// Resets count and timer and marks the skill both ready and created, so it can run again
    /// without reloading its prefabs.
    /// </summary>
    public void Creat(){
        ready = true;
        creat = true;
        count = 0;
        timer = 0f;
    }
}

public class PassiveSkill{
    public int id;
    public float random;
    public float factor0;
    public float factor1;
    public PassiveSkill(int id, float random, float factor0, float factor1)
    {
        this.id = id;
        this.random = random;
        this.factor0 = factor0;
        this.factor1 = factor1;
    }
}

public class SkilManage{
    private static SkilManage instant;
    public static SkilManage Instant
    {
        get
        {
            if (instant == null)
            {
                instant = new SkilManage();
            }
            return instant;
        }
    }
}
