// Stand-in for the Reign ad service: an ad is described, "made" and shown or hidden here; no ad
// network is reached. Host.cs reads how many ads were made.
using System;
using System.Collections.Generic;

namespace Reign
{
	public enum AdAPIs { EditorTestAd, MicrosoftAdvertising, BlackBerryAdvertising, AdMob }
	public enum AdGravity { BottomCenter }
	public enum AdEvents { }
	public enum WinRT_MicrosoftAdvertising_AdSize { Box }
	public enum WP8_MicrosoftAdvertising_AdSize { _300x50 }
	public enum WP8_AdMob_AdSize { Banner }
	public enum BB10_BlackBerryAdvertising_AdSize { _320x50 }
	public enum iOS_AdMob_AdSize { Banner }
	public enum Android_AdMob_AdSize { Banner }
	public enum Android_AmazonAds_AdSize { _728x90 }

	public class AdDesc
	{
		public bool Testing, Visible, UseClassicGUI, GUIOverrideEnabled;
		public Action<AdEvents, string> EventCallback;
		public float UnityUI_AdMaxWidth, UnityUI_AdMaxHeight, Editor_AdScale, BB10_AdScale;
		public int UnityUI_SortIndex;
		public AdAPIs Editor_AdAPI, WinRT_AdAPI, WP8_AdAPI, BB10_AdAPI, iOS_AdAPI, Android_AdAPI;
		public AdGravity Editor_AdGravity, Editor_MillennialMediaAdvertising_AdGravity, WinRT_MicrosoftAdvertising_AdGravity,
			WP8_MicrosoftAdvertising_AdGravity, WP8_AdMob_AdGravity, BB10_BlackBerryAdvertising_AdGravity,
			BB10_MillennialMediaAdvertising_AdGravity, iOS_iAd_AdGravity, iOS_AdMob_AdGravity, Android_AdMob_AdGravity,
			Android_AmazonAds_AdGravity;
		public string Editor_MillennialMediaAdvertising_APID, WinRT_MicrosoftAdvertising_ApplicationID, WinRT_MicrosoftAdvertising_UnitID,
			WP8_MicrosoftAdvertising_ApplicationID, WP8_MicrosoftAdvertising_UnitID, WP8_AdMob_UnitID, BB10_BlackBerryAdvertising_ZoneID,
			BB10_MillennialMediaAdvertising_APID, iOS_AdMob_UnitID, Android_AdMob_UnitID, Android_AmazonAds_ApplicationKey;
		public WinRT_MicrosoftAdvertising_AdSize WinRT_MicrosoftAdvertising_AdSize;
		public WP8_MicrosoftAdvertising_AdSize WP8_MicrosoftAdvertising_AdSize;
		public WP8_AdMob_AdSize WP8_AdMob_AdSize;
		public BB10_BlackBerryAdvertising_AdSize BB10_BlackBerryAdvertising_AdSize;
		public iOS_AdMob_AdSize iOS_AdMob_AdSize;
		public Android_AdMob_AdSize Android_AdMob_AdSize;
		public Android_AmazonAds_AdSize Android_AmazonAds_AdSize;
	}

	public class Ad
	{
		public bool Visible { get; set; }
		/// <summary>
		/// Does nothing in this stub.
		/// </summary>
		public void Refresh() { }
	}

	public static class AdManager
	{
		internal static readonly List<Ad> made = new List<Ad>();

		/// <summary>
		/// The callback gets true at once, and creating an ad never fails here.
		/// </summary>
		public static Ad CreateAd(AdDesc desc, Action<bool> createdCallback)
		{
			var ad = new Ad { Visible = desc.Visible };
			made.Add(ad);
			if (createdCallback != null)
				createdCallback(true);
			return ad;
		}
	}
}
