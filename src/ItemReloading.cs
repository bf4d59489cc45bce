/*
 * Shows reload progress. Init records the start and finish times. Each Update fills the sprite
 * from 0 to 1 over reloadTime and writes the remaining seconds to one decimal place. When none
 * remain, the object destroys itself and calls onFinish.
 */
using UnityEngine;

public class ItemReloading : ItemBasic
{
	public delegate void OnFinish();
	
	private UILabel labelTime;
	private UISprite spriteFG;
	
	private float finishTime;
	private float markTime;
	private float reloadTime;
	private float currentTime;
	
	private OnFinish onFinish;
	
	// 상속
	public override void DoInit()
	{
		spriteFG = GameTools.GetComponent<UISprite>(gameObject, "Sprite_FG");
		labelTime = GameTools.GetComponent<UILabel>(gameObject, "Label_Time");
		
		spriteFG.fillAmount = 0;
	}
	
	// 초기화
	public void Init(float reloadTime, OnFinish of)
	{
		onFinish = of;
		
		this.reloadTime = reloadTime;
		
		markTime = Time.time;
		finishTime = markTime + reloadTime;
	}
	
	private void Update()
	{
		currentTime = finishTime - Time.time;
		
		// Example: with reloadTime 2 and 0.5 s elapsed the fill is 0.25; Mathf.Lerp clamps the
		// result to the range 0 to 1.
		spriteFG.fillAmount = Mathf.Lerp(0, 1, (Time.time - markTime) / reloadTime);
		
		if (currentTime <= 0)
		{
			TimeUp();
		}
		else
		{
			Show();
		}
	}
	
	private void Show()
	{
		if (labelTime != null)
		{
			labelTime.text = currentTime.ToString("F1");
		}
	}
	
	private void TimeUp()
	{
		// Unity removes the object only after the current frame, so onFinish below still runs.
		Destroy(gameObject);
		
		// 제거
		if (onFinish != null)
		{
			onFinish();
		}
	}
}
