/*
 * Drives the header bar: its buttons open one shop or option panel at a time under the middle
 * panel maker, and its Make methods open confirmation or error dialogs under the separate
 * PanelMaker, handing each dialog the numbers it shows. Each shop button refuses while any dialog
 * exists, hides the banner ad if one is shown (the option button skips this), destroys the
 * previous shop panel, and only then checks the fade. The Make methods do no such check, so their
 * dialogs stack.
 */
using UnityEngine;

public class HeaderManager : MonoBehaviour
{
	/// <summary>
	/// The one panel opened by the shop and option buttons; a new press replaces it. After Destroy,
	/// Unity's overloaded null check treats it as null.
	/// </summary>
	GameObject shopObj;
	GameObject optionObj;

	[SerializeField]
	private GameObject backButton;
	[SerializeField]
	private GameObject recommendButton;

	[SerializeField]
	private MiddlePanelMaker middlePanelMaker;
	[SerializeField]
	private PanelMaker PanelMaker;
	[SerializeField]
	private GameObject optionPanel;
	[SerializeField]
	private GameObject staminaShopPanel;
	[SerializeField]
	private GameObject fishShopPanel;
	[SerializeField]
	private GameObject ChargesItemShopPanel;

    [SerializeField]
    private GameObject CheckBuyNyantike;

    [SerializeField]
    private GameObject CheckChangeNyantike;
    [SerializeField]
    private GameObject ErrorChangeNyantike;

    [SerializeField]
    private GameObject CheckViewingNyantike;


    [SerializeField]
    private GameObject CheckChangefish;
    [SerializeField]
    private GameObject ErrorChangefish;

    [SerializeField]
    private GameObject CheckChangeheart;
    [SerializeField]
    private GameObject ErrorChangeheart;

    public void PushOptionButton()
	{
		
		// Any child under PanelMaker counts as an open dialog, and the shop must not change
		// beneath it.
		if (PanelMaker.CheckPanel())
		{
			return;
		}

		if (shopObj != null)
		{
			Destroy(shopObj);
		}

		// Checked after the destroy, so a press during a fade still closes the current panel but
		// opens none.
		if (FadeManager.instance.IsFade)
		{
			return;
		}

		shopObj = middlePanelMaker.CreatePanel(this.optionPanel, Vector2.zero);
	}

	public void PushStaminaButton()
	{
		if (PanelMaker.CheckPanel())
		{
			return;
		}

		if (AdfurikunManager.instance.isShowBanner)
		{
			AdfurikunManager.instance.ShowBannerAd(false);
		}

		if (shopObj != null)
		{
			Destroy(shopObj);
		}

		if (FadeManager.instance.IsFade)
		{
			return;
		}

		shopObj = middlePanelMaker.CreatePanel(staminaShopPanel, Vector2.zero);
    }
	
	public void PushFishButton()
	{

		if (PanelMaker.CheckPanel())
		{
			return;
		}

		if (AdfurikunManager.instance.isShowBanner)
		{
			AdfurikunManager.instance.ShowBannerAd(false);
		}

		if (shopObj != null)
		{
			Destroy(shopObj);
		}

		if (FadeManager.instance.IsFade)
		{
			return;
		}

		shopObj = middlePanelMaker.CreatePanel(fishShopPanel, Vector2.zero);
    }
    public void PushChargeItemButton()
    {
        if (PanelMaker.CheckPanel())
        {
            return;
        }

        if (AdfurikunManager.instance.isShowBanner)
        {
            AdfurikunManager.instance.ShowBannerAd(false);
        }

        if (shopObj != null)
        {
            Destroy(shopObj);
        }

		if (FadeManager.instance.IsFade)
		{
			return;
		}

		shopObj = middlePanelMaker.CreatePanel(ChargesItemShopPanel, Vector2.zero);
    }

    public void MakeCheckNyantikePanel(int nyantikeCount, int requireYen, string purchaseKey)
    {
        var checkNyantikePanel = PanelMaker.CreatePanel(CheckBuyNyantike, Vector2.zero);
        // The prefab must carry ChargesItemTradeMoneyPanel, or GetComponent returns null and SetUp
        // fails. Note that SetUp takes the purchase key first, unlike this method's parameters.
        checkNyantikePanel.GetComponent<ChargesItemTradeMoneyPanel>().SetUp(purchaseKey, nyantikeCount, requireYen);
    }

    public void MakeCheckNyantikeTradePanel(int nyantikeCount, int fishCount)
    {
        var checkNyantikePanel = PanelMaker.CreatePanel(CheckChangeNyantike, Vector2.zero);
        checkNyantikePanel.GetComponent<ChargesItemTradeFishPanel>().SetUp(nyantikeCount, fishCount);

    }
    public void MakeErrorNyantikeTradePanel(int fishCount)
    {
        var checkNyantikePanel = PanelMaker.CreatePanel(ErrorChangeNyantike, Vector2.zero);
        checkNyantikePanel.GetComponent<EnoughChargesItemPanel>().SetUp(fishCount);
    }

    public void MakeCheckFishTradePanel(int nyantikeCount, int fishCount)
    {
        var checkfishPanel = PanelMaker.CreatePanel(CheckChangefish, Vector2.zero);
        checkfishPanel.GetComponent<FishTradeChargesItemPanel>().SetUp(nyantikeCount, fishCount);

    }
    /// <summary>
    /// Shares its name with the check overload above; the one-argument form opens the
    /// ErrorChangefish panel instead, so callers choose check or error by argument count.
    /// </summary>
    public void MakeCheckFishTradePanel(int nyantikeCount)
    {
        var checkfishPanel = PanelMaker.CreatePanel(ErrorChangefish, Vector2.zero);
        checkfishPanel.GetComponent<EnoughChargesItemPanel>().SetUp(nyantikeCount);
    }

    public void MakeCheckHaertTradePanel(int nyantikeCount, int haertCount)
    {
        var checkheartPanel = PanelMaker.CreatePanel(CheckChangeheart, Vector2.zero);
        checkheartPanel.GetComponent<StaminaTradePanelChargesItem>().SetUp(nyantikeCount, haertCount);

    }
    /// <summary>
    /// Opens the heart error panel, which uses the same EnoughChargesItemPanel component as the
    /// other error dialogs.
    /// </summary>
    public void MakeCheckHeartTradePanel(int nyantikeCount)
    {
        var checkheartPanel = PanelMaker.CreatePanel(ErrorChangeheart, Vector2.zero);
        checkheartPanel.GetComponent<EnoughChargesItemPanel>().SetUp(nyantikeCount);
    }

    public void MakeCheckViewingNyantikePanel(int movie)
    {
        var checkNyantikePanel = PanelMaker.CreatePanel(CheckViewingNyantike, Vector2.zero);
        checkNyantikePanel.GetComponent<MovieAddPanel>().SetUp(movie);
    }


    public void PushRecommendedButton()
	{
		// With no interstitial loaded the press does nothing.
		if (!AdfurikunManager.instance.isInterstitialReady)
		{
			return;
		}

		AdfurikunManager.instance.ShowMovieInterstitialAd();
	}
}
