/// <summary>
/// Obstacle ids. ObstacleManager makes them from the index in its nameList, so no member is named.
/// </summary>
public class NObstacle
{
	public enum OBSTACLE_ID
	{
	}
}
