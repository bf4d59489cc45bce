// Stand-in for the ad SDK wrapper (MyADManager): no ads are shown here; the call is logged.
using UnityEngine;

public static class MyADManager
{
	public static void Show()
	{
		Debug.Log("Ads: show");
	}
}
