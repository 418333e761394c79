/// <summary>
/// Star rarity of toys and cats. The values index the star sprite arrays.
/// </summary>
public class NPlaything
{
	public enum RARITY
	{
		RARITY_ONE,		//星１
		RARITY_TWO,		//星２
		RARITY_THREE,	//星３
		RARITY_FOUR,	//星４
		RARITY_FIVE,	//星５
		RARITY_ALL,		//全て
	}
}
