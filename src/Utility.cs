/// <summary>
/// Small helpers shared by the scripts.
/// </summary>
public static class Utility
{
	/// <summary>
	/// True while the day of standard is not after the day of limit (the limit day itself counts).
	/// </summary>
	public static bool CompareDate(System.DateTime standard, System.DateTime limit)
	{
		return standard.Date <= limit.Date;
	}
}
