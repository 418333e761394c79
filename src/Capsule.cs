/// <summary>
/// Kinds used by the toy gacha.
/// </summary>
public class Capsule
{
	//ガチャの種類 (NOMAL and RARE index the price and table arrays)
	public enum CAPSULE_RARITY
	{
		NOMAL,
		RARE,
		SRARE,
		TUTORIAL,
	}

	//価格の種類
	public enum CAPSULE_PRICE
	{
		NOMAL,
		RARE,
	}

	//引いたおもちゃの表示
	public enum LUCKUP
	{
		NEW,
		LUCKUP,
		NONE,
	}
}
