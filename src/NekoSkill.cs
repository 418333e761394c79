/*
 * Component on each cat holding a leader skill and a sub skill, each with a numeric strength.
 * SkillManager reads these to add effects, and compares sub skill values to keep the stronger of
 * two cats that share a sub skill.
 */
using UnityEngine;

public class NekoSkill : MonoBehaviour {
	//リーダースキル
	[SerializeField]private NEKOSKILL.NEKO_MAIN_SKILL leaderSkill ;
	public NEKOSKILL.NEKO_MAIN_SKILL LeaderSkill{
		get { return leaderSkill; }
	}
	//サブスキル
	[SerializeField]private NEKOSKILL.NEKO_SUB_SKILL subSkill;
	public NEKOSKILL.NEKO_SUB_SKILL SubSkill{
		get { return subSkill; }
	}
	//リーダースキル値
	[SerializeField]private float mainSkillValue ;
	/// <summary>
	/// The public setter lets the strength change at runtime, which changes what SkillManager later
	/// adds or subtracts for this cat.
	/// </summary>
	public float  MainSkillValue{
		get{ return mainSkillValue; }
		set{ mainSkillValue = value; }
	}
	//サブスキル値
	[SerializeField]private float subSkillValue ;
	public float  SubSkillValue{
		get{ return subSkillValue; }
		set{ subSkillValue = value; }
	}
	//スキル名
	[SerializeField]public string skillName;
	[SerializeField]public string skillIndex; 
	//スキル名
	[SerializeField]public string subSkillName;
	[SerializeField]public string subskillIndex; 
	

}
