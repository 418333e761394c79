/// <summary>
/// Kinds shared by the daily, weekly and limited missions.
/// </summary>
public class Mission
{
	//達成条件の種類 (the managers switch on the int values 0..3)
	public enum REQUIRE_CATEGORY
	{
		MISSION_GET_NEKO,		//ネコの獲得数
		MISSION_GET_FISH,		//おさかなの獲得数
		MISSION_GET_SCORE,		//スコア
		MISSION_HEART_CONSUME,	//ハートの消費数
		MISSION_PLAYTIME,		//プレイ
	}

	//難易度 (an unsaved slot reads 0, EASY)
	public enum DIFFICULTY
	{
		DIFFICULTY_EASY,
		DIFFICULTY_NORMAL,
		DIFFICULTY_DIFFICULT,
	}

	//報酬の種類
	public enum REWARD_CATEGORY
	{
		REWARD_CAT,
		REWARD_HEART,
		REWARD_TICKET,
		REWARD_FISH,
	}
}
