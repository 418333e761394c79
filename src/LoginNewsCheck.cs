/// <summary>
/// Saved "LoginNewsKey" states of the login news panel; 0 means not shown yet.
/// </summary>
public enum LoginNewsCheck
{
	SHOW_NOW = 1,	//表示中
	SHOW_DONOT = 2,	//表示しない
}
