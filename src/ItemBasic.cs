/*
 * Base for list items: caches the Animator in DoInit, fires only Enter or Delay triggers named
 * after the enum, and zero-pads indexes.
 */
using UnityEngine;

public class ItemBasic : PanelBasic
{
	private Animator animator;

	public ItemBasic ()
	{
	}

	public override void DoInit ()
	{
		animator = this.GetComponent<Animator> ();
	}

	protected void PlayAnimation (ItemAnimatorStatus status)
	{
		if (animator != null) {
			switch (status) {
			case ItemAnimatorStatus.Enter:
			case ItemAnimatorStatus.Delay:
				animator.SetTrigger (status.ToString ());
				break;
			}
		}
	}

	protected string SetNameByIndex (int index)
	{
		// Pads only values below 10, so 7 gives "07" and 12 stays "12".
		return index < 10 ? "0" + index : index.ToString ();
	}
}
