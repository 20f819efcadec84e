using UnityEngine;

public class Skill07 : SkillBase
{
    private float factor;
    private MyPlayer mPlayer;
    public GameObject attack;
    public void SetProperty(MyPlayer player, float factor)
    {
        this.mPlayer = player;
        this.factor = factor;
    }
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Empty handler: touching this hitbox does nothing, and attack and factor are never read.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {}
}
