// Stands in for the Adfurikun ad SDK's movie interstitial utility: only the members
// AdfurikunManager.cs calls; see AdfurikunMovieUtility for how the stand-in plays.
public class AdfurikunMovieInterstitialUtility : AdfurikunMovieUtility
{
	public void playMovieInterstitial()
	{
		PlayMovie();
	}
}
