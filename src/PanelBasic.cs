/*
 * Base for NGUI panels. Awake caches an optional Animator and calls the subclass DoInit, and
 * Refresh shows the panel. Showing and closing use the Animator's Enter and Leave triggers when
 * there is one, and finish at once when there is not. Close stores the next panel, so
 * LeaveComplete first deactivates this panel and only then refreshes the next one, chaining the
 * transition.
 */
using System.Collections;
using System.Runtime.InteropServices;
using UnityEngine;

public abstract class PanelBasic : MonoBehaviour
{
	public void Awake()
	{
		this.animatorGroup = base.GetComponent<Animator>();
		this.DoInit();
	}

	public abstract void DoInit();

	public virtual void DoShow()
	{
	}

	public virtual void Back()
	{
	}

	/// <summary>
	/// Activates the panel before ChangeBG, so the top panel's background follows the current panel
	/// name held by UIManager. DoShow runs last in both branches.
	/// </summary>
	public void Refresh()
	{
		base.gameObject.SetActive(true);
		UIManager.GetInstance().ChangeBG();
		// With an Animator, the box stays shown until OnEnterComplete is called. Without one, the
		// enter finishes immediately.
		if (this.animatorGroup != null)
		{
			base.StartCoroutine(this.ShowDelay());
			this.animatorGroup.SetTrigger("Enter");
			UIManager.ShowBox(true);
		}
		else
		{
			this.OnEnterComplete();
		}
		this.DoShow();
	}

	/// <summary>
	/// Holds the panel alpha at 0.1 across two end-of-frame waits, then restores full alpha.
	/// </summary>
	private IEnumerator ShowDelay()
	{
		base.GetComponent<UIPanel>().alpha = 0.1f;
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		base.GetComponent<UIPanel>().alpha = 1f;
		yield break;
	}

	/// <summary>
	/// With an Animator, the leave completes only when OnLeaveComplete is called.
	/// </summary>
	public void Close(PanelBasic nextPanel = null)
	{
		UIManager.ShowBox(true);
		this.mNextPanel = nextPanel;
		if (this.animatorGroup != null)
		{
			this.animatorGroup.SetTrigger("Leave");
			UIManager.ShowBox(true);
		}
		else
		{
			this.OnLeaveComplete();
		}
	}

	public void OnEnterComplete()
	{
		UIManager.ShowBox(false);
		base.gameObject.GetComponent<UIPanel>().SetDirty();
	}

	public void OnLeaveComplete()
	{
		UIManager.ShowBox(false);
		this.LeaveComplete();
	}

	public IEnumerator DoLeave()
	{
		yield return new WaitForSeconds(0.1f);
		this.LeaveComplete();
		yield break;
	}

	/// <summary>
	/// Shared tail of OnLeaveComplete and DoLeave. The next panel is refreshed only after this one
	/// is inactive.
	/// </summary>
	private void LeaveComplete()
	{
		UIManager.ShowBox(false);
		base.gameObject.SetActive(false);
		if (this.mNextPanel != null)
		{
			this.mNextPanel.Refresh();
		}
	}

	public void OnShowEffect()
	{
	}

	public void OnCloseEffect()
	{
	}

	public void PlayParticle()
	{
	}

	public void StopParticle()
	{
	}

	public void SetLabel(UILabel label, string text)
	{
		if (label != null)
		{
			label.text = text;
		}
	}

	public void SetSpriteName(UISprite sprite, string name)
	{
		if (sprite != null)
		{
			sprite.spriteName = name;
			sprite.MakePixelPerfect();
		}
	}

	/// <summary>
	/// Unlike the other setters, this one has no null check, so sprite must not be null.
	/// </summary>
	public void SetSpriteNameAndScale(UISprite sprite, string name, float scale)
	{
		sprite.spriteName = name;
		sprite.transform.localScale = Vector3.one * scale;
	}

	public void SetActive(UIWidget widget, bool isActive)
	{
		if (widget != null)
		{
			widget.gameObject.SetActive(isActive);
		}
	}

	public void SetActive(UIWidgetContainer widget, bool isActive)
	{
		if (widget != null)
		{
			widget.gameObject.SetActive(isActive);
		}
	}

	public bool tweenReverseForLeave;

	public const string LINK = "_";

	public const string EQUIPMENT_TITLE = "Equipment_";

	public const string PART_TITLE = "Part_";

	private Animator animatorGroup;

	private PanelBasic mNextPanel;
}
