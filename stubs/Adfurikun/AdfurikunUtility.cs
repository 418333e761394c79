// Stands in for the Adfurikun ad SDK's banner utility: only the members AdfurikunManager.cs calls.
// There is no ad network: showing and hiding a banner records the state.
using UnityEngine;

public class AdfurikunUtility : MonoBehaviour
{
	/// <summary>
	/// Whether a banner is on screen (the last show or hide call).
	/// </summary>
	public bool isShowingBanner { get; private set; }

	public void showBannerAd(int index)
	{
		isShowingBanner = true;
	}

	public void hideBannerAd(int index)
	{
		isShowingBanner = false;
	}
}
