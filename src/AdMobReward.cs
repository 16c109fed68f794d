/*
 * Keeps one persistent rewarded-video component. Awake initializes the AppLovin and AdMob SDKs and
 * loads an ad, and pushAds shows the ad or reports that none is loaded. The ad callbacks only set
 * flags, and Update turns them into the reward once both the reward and close events have arrived,
 * spawning the reward prefabs and hiding the reward UI. A failed load starts a coroutine that
 * retries once the network is reachable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds.Api;
using System;
using DG.Tweening;

public class AdMobReward : MonoBehaviour
{
	public static AdMobReward instance;
	RewardBasedVideoAd rewardBasedVideo;
	/// <summary>
	/// RewardBasedVideoAd.Instance is shared, and every reload goes through
	/// RequestRewardBasedVideo, so this guard attaches the handlers once; without it each reload
	/// would add another subscription.
	/// </summary>
	bool rewardBasedEventHandlersSet = false;
	bool IsRewarded = false;
	bool IsClosed = false;

	void Awake()
	{
		// The first instance survives scene loads; any later copy destroys its own GameObject and
		// leaves the SDK and the shared ad's handlers to the first.
		if (instance == null)
		{
			instance = this;
			DontDestroyOnLoad(this.gameObject);
		}
		else
		{
			Destroy(gameObject);
			return;
		}
		AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");
		AppLovin.InitializeSdk();
		MobileAds.Initialize("YOUR_ADMOB_APP_ID");
		RequestRewardBasedVideo();
	}



	void Start()
	{


	}

	void Update()
	{
		// Needs both events; the flags are cleared first so the reward runs once per pair.
		if (IsRewarded && IsClosed)
		{
			IsRewarded = false;
			IsClosed = false;
			GameObject object_smokex = Instantiate(Resources.Load("Prefabs/Smokex"), new Vector3(14.02f, 0.16f, -6.4f), Quaternion.Euler(0, 0, 0)) as GameObject;
			object_smokex.transform.localScale = new Vector3(object_smokex.transform.localScale.x + 1.5f, object_smokex.transform.localScale.y + 1.5f, object_smokex.transform.localScale.z);
			Instantiate(Resources.Load("Prefabs/Item/Item_Power2"), new Vector3(14.02f, 0.16f, -6.4f), Quaternion.Euler(0, 0, 0));
			SoundManager.Instance.PlaySE(10);
			GameObject.Find("Canvas").transform.Find("RewardBubble").gameObject.SetActive(false);
			GameObject.Find("RewardSwitch").transform.DOLocalMoveX(740, 2.0f);
			GameObject.Find("Canvas").transform.Find("RewardBubble").gameObject.SetActive(false);
			GameObject.Find("Canvas").transform.Find("LoadError").gameObject.SetActive(false);
		}
	}

	public void RequestRewardBasedVideo()
	{

		string adUnitId = "YOUR_ADMOB_REWARD_AD_UNIT_ID";
		rewardBasedVideo = RewardBasedVideoAd.Instance;
		AdRequest request = new AdRequest.Builder().Build();
		rewardBasedVideo.LoadAd(request, adUnitId);

		if (!rewardBasedEventHandlersSet)
		{
			rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
			rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoRewardedClosed;
			rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoRewardedFailed;
			rewardBasedEventHandlersSet = true;
		}
	}

	public void pushAds()
	{
		if (rewardBasedVideo.IsLoaded())
		{
			rewardBasedVideo.Show();
		}
		else
		{
			// With no ad ready the pending reward is cancelled, and the error panel appears only
			// while the reward window is open.
			GameManager.Instance._reward = false;
			if (GameManager.Instance._rewardwindow)
			{
				GameObject.Find("Canvas").transform.Find("LoadError").gameObject.SetActive(true);
			}
		}
	}

	public void HandleRewardBasedVideoRewarded(object sender, Reward args)
	{
		IsRewarded = true;
	}

	public void HandleRewardBasedVideoRewardedClosed(object sender, EventArgs args)
	{
		// Loads the next ad right after closing so a later pushAds can find one ready.
		RequestRewardBasedVideo();
		IsClosed = true;
	}

	public void HandleRewardBasedVideoRewardedFailed(object sender, AdFailedToLoadEventArgs args)
	{
		StartCoroutine(_waitConnectReward());
	}

	private IEnumerator _waitConnectReward()
	{
		// Checks every ten seconds with no limit; the loop ends only after a request is sent while
		// reachable.
		while (true)
		{
			yield return new WaitForSeconds(10);
			if (Application.internetReachability != NetworkReachability.NotReachable)
			{
				RequestRewardBasedVideo();
				break;
			}
		}
	}


}
#pragma warning restore 0618
