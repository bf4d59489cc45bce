/*
 * Covers a map area with a lock until the total collected stars reach that area's threshold in
 * GameConst.mapUnlockStarCount. Init sets the index and treats an area that is already unlocked as
 * open. Show is subscribed to onUpdateMap, so every refresh updates the "count/max" label and,
 * once the threshold is met, sets markOpen and plays the Open trigger, a sound and a delayed hide.
 */
using UnityEngine;

public class ItemMapArea : ItemBasic
{
	[HideInInspector] public int index;
	
	public bool markOpen;

	private UILabel labelStarCount;
	
	private GameObject objLock;
	private Animator animatorEffectLock;
	
	// 상속
	public override void DoInit()
	{
		SystemManager.GetInstance().onUpdateMap += Show;
		
		objLock = transform.FindChild("Lock").gameObject;
		labelStarCount = GameTools.GetComponent<UILabel>(gameObject, "Lock/Label_Count");

		GameTools.SetButton(gameObject, "Lock/Button_Lock", new EventDelegate.Callback(OnButtonLock));
		animatorEffectLock = transform.FindChild("Lock/Lock/Effect21_Lock").GetComponent<Animator>();
	}

	// 초기화
	public void Init(int index)
	{
		this.index = index;
		
		// Areas unlocked at Init start open and never play the animation.
		markOpen = IsUnlock();
		
		Show();
	}
	
	// 보여줌
	private void Show()
	{
		if (markOpen)
		{
			objLock.SetActive(false);
		}
		else
		{
			objLock.SetActive(true);
			
			int count = SystemManager.GetMapsStarCount();
			int max = GameConst.mapUnlockStarCount[index];
			
			// Example: 12 stars against a threshold of 15 shows "12/15".
			labelStarCount.text = count + "/" + max;	
			
			// Reaching the threshold after init plays the open animation once.
			if (IsUnlock())
			{
				markOpen = true;
				OpenAnimation();
			}
		}
	}
	
	void OnDestroy()
	{
		SystemManager.GetInstance().onUpdateMap -= Show;
	}
	
	public void OnEnable()
	{
		if (IsUnlock() && markOpen)
		{
			objLock.SetActive(false);	
		}
	}
	
	private void OpenAnimation()
	{
		animatorEffectLock.SetTrigger("Open");
		UIManager.PlaySound(GameConst.SOUND_UI_LOCK_OPEN);
		
		// Hides the lock half a second later so the Open animation can play first.
		Invoke("HideLock", 0.5f);
	}

	private void HideLock()
	{
		objLock.SetActive(false);
	}
	
	/// <summary>
	/// Tapping a locked area only plays the Close trigger and a sound as feedback.
	/// </summary>
	private void OnButtonLock()
	{
		animatorEffectLock.SetTrigger("Close");
		UIManager.PlaySound(GameConst.SOUND_UI_LOCK_CLOSE);
	}
	
	// Get
	public bool IsUnlock()
	{
		return SystemManager.GetMapsStarCount() >= GameConst.mapUnlockStarCount[index];
	}
}
