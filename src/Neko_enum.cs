/// <summary>
/// Where a cat appears.
/// </summary>
public class Neko_enum
{
	public enum APPEARANCE
	{
		APPEARANCE_INGAME,	//ゲーム内に登場するネコ
		APPEARANCE_GATYA,	//くじで出るネコ
	}
}
