// Stand-in for the analytics SDK wrapper (UmengManager): it cannot be had here, so each call only
// logs what it was asked with Debug.Log and returns.
using UnityEngine;

public static class UmengManager
{
	public static void ButtonEvent(ButtonEventType type)
	{
		Debug.Log("Analytics: button " + type);
	}

	public static void GuideEvent(GuideEventType type)
	{
		Debug.Log("Analytics: guide " + type);
	}

	public static void FirstEvent(string name)
	{
		Debug.Log("Analytics: first " + name);
	}

	public static void BuyEvent(string name)
	{
		Debug.Log("Analytics: buy " + name);
	}

	public static void SaleEvent(SaleType type)
	{
		Debug.Log("Analytics: sale " + type);
	}

	public static void UseProp(string name)
	{
		Debug.Log("Analytics: use prop " + name);
	}

	public static void CurrentyEvent(int index)
	{
		Debug.Log("Analytics: currency " + index);
	}

	public static void SetLevelName(string name)
	{
		Debug.Log("Analytics: level " + name);
	}

	public static void StartLevel()
	{
		Debug.Log("Analytics: start level");
	}
}
