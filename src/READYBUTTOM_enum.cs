/// <summary>
/// Items chosen on the ready panel before a run.
/// </summary>
public class READYBUTTOM
{
	public enum ITEMID
	{
		SPEED_UP,
		STAMINA_UP,
		CHARISMA_UP,
		FISH_UP,
		GURD_UP,
		MATATABI_UP,
		TIME_UP,
	}
}
