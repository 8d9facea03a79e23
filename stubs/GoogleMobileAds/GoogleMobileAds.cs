// Stand-in for Google's mobile ads plug-in: no network and no ad. Each call that would show an ad prints
// what it would have shown; a loaded interstitial shown is closed at once, as nothing is displayed.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize(320, 50);

		public readonly int Width;
		public readonly int Height;

		public AdSize(int width, int height)
		{
			Width = width;
			Height = height;
		}
	}

	public enum AdPosition
	{
		Top,
		Bottom,
	}

	public class BannerView
	{
		private readonly AdSize m_Size;
		private readonly AdPosition m_Position;

		public event EventHandler<EventArgs> OnAdOpening;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			m_Size = adSize;
			m_Position = position;
		}

		public void LoadAd(AdRequest request)
		{
		}

		public void Show()
		{
			Console.WriteLine("ad banner " + m_Size.Width + "x" + m_Size.Height + " at " + m_Position + " (stand-in: no ad shown)");
		}
	}

	public class InterstitialAd
	{
		private bool m_bLoaded;

		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd(string adUnitId)
		{
		}

		public void LoadAd(AdRequest request)
		{
			m_bLoaded = true;
		}

		public bool IsLoaded()
		{
			return m_bLoaded;
		}

		public void Show()
		{
			if (!m_bLoaded)
			{
				return;
			}
			m_bLoaded = false;
			Console.WriteLine("ad full screen (stand-in: no ad shown, closed at once)");
			if (null != OnAdClosed)
			{
				OnAdClosed(this, EventArgs.Empty);
			}
		}
	}
}
