using UnityEngine;

/// <summary>
/// The lock over a map button. Play fires the named state ("Normal", "Open", "Close") on the
/// Animator when there is one; "Open" reports back through the delegate after OPEN_TIME seconds.
/// </summary>
public class MapIconOpen : MonoBehaviour
{
	public delegate void OnMapOpen();

	private const string OPEN = "Open";
	private const float OPEN_TIME = 1f;

	private Animator animator;
	private OnMapOpen onMapOpen;

	public void Init(OnMapOpen omo)
	{
		onMapOpen = omo;
		animator = GetComponent<Animator>();
	}

	public void Play(string state)
	{
		if (animator != null)
		{
			animator.SetTrigger(state);
		}
		if (state == OPEN)
		{
			CancelInvoke("OpenFinish");
			Invoke("OpenFinish", OPEN_TIME);
		}
	}

	private void OpenFinish()
	{
		if (onMapOpen != null)
		{
			onMapOpen();
		}
	}
}
