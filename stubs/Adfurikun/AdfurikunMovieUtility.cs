// Stands in for the Adfurikun ad SDK's movie ads: what the interstitial and reward utilities share
// (the callbacks AdfurikunManager.cs wires). There is no ad network: a movie is "prepared" on the
// first frame after onPrepareSuccess is set and again on the frame after each play; playing raises
// start, finish and close at once, or failed when no movie is prepared.
using System;
using UnityEngine;

public abstract class AdfurikunMovieUtility : MonoBehaviour
{
	private const string appId = "adfurikun_stand_in";
	private const string adnetworkKey = "stand_in";

	public Action<string> onPrepareSuccess;
	public Action<string, string> onStartPlaying;
	public Action<string, string> onFinishPlaying;
	public Action<string, string> onFailedPlaying;
	public Action<string, string> onCloseAd;

	private bool isPrepared;

	void Update()
	{
		if (!isPrepared && onPrepareSuccess != null)
		{
			isPrepared = true;
			onPrepareSuccess(appId);
		}
	}

	protected void PlayMovie()
	{
		if (!isPrepared)
		{
			Debug.Log(GetType().Name + ": no movie is prepared");
			Raise(onFailedPlaying);
			return;
		}

		isPrepared = false;
		Debug.Log(GetType().Name + ": movie played");
		Raise(onStartPlaying);
		Raise(onFinishPlaying);
		Raise(onCloseAd);
	}

	private void Raise(Action<string, string> callback)
	{
		if (callback != null)
		{
			callback(appId, adnetworkKey);
		}
	}
}
