// Stand-in for the store-review SDK wrapper (MyMarketingManager): no store opens here; it logs the
// request and returns.
using UnityEngine;

public static class MyMarketingManager
{
	public static void Review()
	{
		Debug.Log("Review: open store page");
	}
}
