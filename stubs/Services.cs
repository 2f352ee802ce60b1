// Stand-ins for the ad services and the billing plug-in, which answers unpaid.
using UnityEngine;

public static class AdSettings
{
	public static void ShowBanner () => Debug.Log ("banner ad asked for");
}

public static class MyChartboost
{
	public static void ShowRewardedVideo () => Debug.Log ("rewarded video asked for");
}

public class OpenIABTest
{
	public static OpenIABTest instance = new OpenIABTest ();
	// Only a test's own call sets it
	internal static bool pays;

	public void PurchaseProduct (string productIdentifier)
	{
		if (pays)
			InAppController.instance.OnPurchaseSuccessful (productIdentifier, string.Empty, 1);
		else
			InAppController.instance.OnPurchaseFailed ("billing is not available");
	}
}
