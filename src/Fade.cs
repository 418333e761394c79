/// <summary>
/// Direction of a FadeManager fade.
/// </summary>
public class Fade
{
	public enum FADE_TYPE
	{
		FADE_IN,
		FADE_OUT,
	}
}
