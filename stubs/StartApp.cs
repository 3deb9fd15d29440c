// Stand-in for the StartApp ad SDK, which cannot be had here: no network and no ads. It keeps what
// the ad service would be showing (the banner at each place, interstitials loaded and shown, the
// splash and its settings) and logs each call, so a run can see it.
using System.Collections.Generic;
using UnityEngine;

namespace StartApp
{
	public class StartAppWrapper
	{
		public enum BannerType
		{
			AUTOMATIC,
			STANDARD,
			THREED
		}

		public enum BannerPosition
		{
			TOP
		}

		public static bool initialized { get; private set; }

		/// <summary>The banner shown at each place.</summary>
		public static readonly Dictionary<BannerPosition, BannerType> banners = new Dictionary<BannerPosition, BannerType> ();

		public static int interstitialsLoaded { get; private set; }

		public static int interstitialsShown { get; private set; }

		/// <summary>The last splash shown, or null.</summary>
		public static SplashConfig splash { get; private set; }

		public static void init ()
		{
			initialized = true;
			Note ("init");
		}

		public static void addBanner (BannerType type, BannerPosition position)
		{
			banners[position] = type;
			Note ("addBanner " + type + " " + position);
		}

		public static void removeBanner (BannerPosition position)
		{
			banners.Remove (position);
			Note ("removeBanner " + position);
		}

		public static void loadAd ()
		{
			interstitialsLoaded++;
			Note ("loadAd");
		}

		public static void showAd ()
		{
			interstitialsShown++;
			Note ("showAd");
		}

		public static void showSplash (SplashConfig config)
		{
			splash = config;
			Note ("showSplash " + config.appName.Trim ());
		}

		internal static void Reset ()
		{
			initialized = false;
			banners.Clear ();
			interstitialsLoaded = 0;
			interstitialsShown = 0;
			splash = null;
		}

		static void Note (string call) { Debug.Log ("StartApp: " + call); }

		public class SplashConfig
		{
			public enum Theme
			{
				OCEAN
			}

			public enum Orientation
			{
				PORTRAIT
			}

			public Theme theme;
			public string appName;
			public string logo;
			public Orientation orientation;

			public SplashConfig setTheme (Theme value)
			{
				theme = value;
				return this;
			}

			public SplashConfig setAppName (string value)
			{
				appName = value;
				return this;
			}

			public SplashConfig setLogo (string value)
			{
				logo = value;
				return this;
			}

			public SplashConfig setOrientation (Orientation value)
			{
				orientation = value;
				return this;
			}
		}
	}
}
