/*
 * Shows a login bonus animation once the screen fade ends, and grants a configured reward.
 * StartAnimation runs a per-frame coroutine that waits until FadeManager reports no fade, then
 * turns on the image and its Animator. SendContents credits rewardNum to the fish, stamina or
 * currency manager picked by reward.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoginBonusContets : MonoBehaviour {

	[SerializeField]
	private GameObject animationImage;

	[SerializeField]
	private Mission.REWARD_CATEGORY reward;
	[SerializeField]
	private int rewardNum;

	IEnumerator loop ;
	
	void Start () {
	}

	IEnumerator Loop()
	{
		while (true)
		{
			yield return null;
			if(!FadeManager.instance.IsFade){
				animationImage.SetActive(true);
				animationImage.GetComponent<Animator>().enabled = true;

				// Stopping the coroutine through the stored loop field ends it, so the image is
				// switched on only once for each StartAnimation call.
				StopCoroutine(loop);
			}	
		}
	}

	public void StartAnimation()
	{
		loop = Loop();
		StartCoroutine(loop);
	}

	public void Set()
	{
		animationImage.SetActive(true);
	}

	public void SendContents()
	{
		switch(reward)
		{
			case Mission.REWARD_CATEGORY.REWARD_FISH:
			{
				PlayerDataManager.instance.AddFish(rewardNum);
				break;
			}
			case Mission.REWARD_CATEGORY.REWARD_HEART:
			{
				StaminaManager.instance.AddStamina(rewardNum);
				break;
			}
			case Mission.REWARD_CATEGORY.REWARD_TICKET:
			{
				PurchasableCurrencyManager.instance.AddCurrency(rewardNum);
				break;
			}
		}
	}
}
