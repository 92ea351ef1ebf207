// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): no network here, so an ad request is
// filled at once with a blank ad, and showing one only raises its events.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum Gender
	{
		Unknown,
		Male,
		Female
	}

	public enum AdPosition
	{
		Top
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";
		string targeting;

		public override string ToString()
		{
			return targeting;
		}

		public class Builder
		{
			List<string> parts = new List<string>();

			Builder Add(string part)
			{
				parts.Add(part);
				return this;
			}

			public Builder AddTestDevice(string deviceId) { return Add("test device " + deviceId); }

			public Builder AddKeyword(string keyword) { return Add("keyword " + keyword); }

			public Builder SetGender(Gender gender) { return Add("gender " + gender); }

			public Builder SetBirthday(DateTime birthday) { return Add("birthday " + birthday.ToString("yyyy-MM-dd")); }

			public Builder TagForChildDirectedTreatment(bool tag) { return Add("child-directed " + tag); }

			public Builder AddExtra(string key, string value) { return Add(key + " " + value); }

			public AdRequest Build()
			{
				return new AdRequest { targeting = string.Join(", ", parts) };
			}
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class RewardBasedVideoAd
	{
	}

	public abstract class Ad
	{
		string adUnitId;
		protected bool loaded;
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		protected Ad(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		/// <summary>
		/// Loads at once and always succeeds, so OnAdFailedToLoad is never raised; the real plug-in
		/// loads over the network and reports later.
		/// </summary>
		public void LoadAd(AdRequest request)
		{
			Debug.Log("AdMob: " + GetType().Name + " " + adUnitId + " loaded for " + request);
			loaded = true;
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// OnAdOpening and OnAdClosed fire back to back, with no user closing the ad in between.
		/// </summary>
		public void Show()
		{
			Debug.Log("AdMob: showing " + GetType().Name + " " + adUnitId);
			loaded = false;
			OnAdOpening?.Invoke(this, EventArgs.Empty);
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}
	}

	public class BannerView : Ad
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base(adUnitId)
		{
		}
	}

	public class InterstitialAd : Ad
	{
		public InterstitialAd(string adUnitId) : base(adUnitId)
		{
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Destroy()
		{
			loaded = false;
		}
	}
}
