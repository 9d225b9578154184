// Stand-in for the Google Mobile Ads plug-in's request types: only the names IBannerClient uses.
using System;

namespace GoogleMobileAds.Api
{
	public class AdSize { }

	public class AdRequest { }

	public class AdFailedToLoadEventArgs : EventArgs { }
}
