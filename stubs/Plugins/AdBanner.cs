// Stand-in for the ad banner plug-in: no ads are shown; it only keeps whether a banner would show.
public static class AdBanner
{
	public static bool shown;

	public static void createAd () { shown = true; }
	public static void closeAd () { shown = false; }
}
