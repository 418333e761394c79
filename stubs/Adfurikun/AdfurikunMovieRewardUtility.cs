// Stands in for the Adfurikun ad SDK's movie reward utility: only the members
// AdfurikunManager.cs calls; see AdfurikunMovieUtility for how the stand-in plays.
public class AdfurikunMovieRewardUtility : AdfurikunMovieUtility
{
	public void playMovieReward()
	{
		PlayMovie();
	}
}
