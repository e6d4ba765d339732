using UnityEngine;
using EasyMobile;

/// <summary>
/// Shows Easy Mobile ads and survives scene loads. Interstitials and banners stop for good once
/// playerDets.HasNoAds is set by a purchase; rewarded videos stay available.
/// </summary>
public class AdsManager : MonoBehaviour
{
	public static AdsManager instance;

	/// <summary>
	/// Placement of the last video asked for; the reward handlers use it to pick who is told.
	/// </summary>
	string _videoPlacement;

	void Awake()
	{
		if (instance != null)
		{
			Destroy(gameObject);
		}
		else
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
			Advertising.RewardedAdCompleted += RewardedAdCompleted;
			Advertising.RewardedAdSkipped += RewardedAdSkipped;
		}
	}

	public void ShowInterstitialAd(string placement)
	{
		if (!GameController.instance.playerDets.HasNoAds)
		{
			Advertising.ShowInterstitialAd();
		}
	}

	/// <summary>
	/// The placement is stored first, because the result may arrive before ShowRewardedAd returns.
	/// </summary>
	public void ShowVideoAd(string placement)
	{
		_videoPlacement = placement;
		Advertising.ShowRewardedAd();
	}

	void RewardedAdCompleted()
	{
		GameController.instance.justWatchedAd = true;
		if (_videoPlacement == "Spin")
		{
			SpinWheelManager.instance.WatchVidoSuccess();
		}
	}

	void RewardedAdSkipped()
	{
		if (_videoPlacement == "Spin")
		{
			SpinWheelManager.instance.WatchVidoNoSuccess();
		}
	}

	/// <summary>
	/// "sized" recreates the banner at the standard banner size; anything else as a smart banner.
	/// </summary>
	public void DestroyAndShowBanner(string size)
	{
		Advertising.DestroyBannerAd();
		if (!GameController.instance.playerDets.HasNoAds)
		{
			Advertising.ShowBannerAd(BannerAdPosition.Bottom, size == "sized" ? BannerAdSize.Banner : BannerAdSize.SmartBanner);
		}
	}

	public void HideBannerAd()
	{
		Advertising.HideBannerAd();
	}

	public void ShowBannerAdSized()
	{
		if (!GameController.instance.playerDets.HasNoAds)
		{
			Advertising.ShowBannerAd(BannerAdPosition.Bottom, BannerAdSize.Banner);
		}
	}

	public void SmartBannerDestroy()
	{
		Advertising.DestroyBannerAd();
	}

	public void DestroyBannerAd()
	{
		Advertising.DestroyBannerAd();
	}
}
