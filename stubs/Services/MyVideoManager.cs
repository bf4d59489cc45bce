// Stand-in for the rewarded-video SDK wrapper (MyVideoManager): no video plays here; it logs the
// request and reports the video as watched at once.
using UnityEngine;

public static class MyVideoManager
{
	public delegate void OnFinish();

	public static void Show(OnFinish onFinish)
	{
		Debug.Log("Video: show");
		onFinish();
	}
}
