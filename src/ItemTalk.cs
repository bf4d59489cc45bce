using UnityEngine;

/// <summary>
/// A talk box whose text types itself out. The first tap finishes the typing; the next one removes
/// the box and calls the delegate.
/// </summary>
public class ItemTalk : ItemBasic
{
	public delegate void OnFinish();

	private const string LABEL_TEXT = "Label_Text";
	private const string BUTTON_ANY = "Button_Any";

	private UILabel labelText;
	private TypewriterEffect typewriterEffect;

	private OnFinish onFinish;

	public override void DoInit()
	{
		base.DoInit();
		labelText = GameTools.GetComponent<UILabel>(gameObject, LABEL_TEXT);
		typewriterEffect = GameTools.GetComponent<TypewriterEffect>(gameObject, LABEL_TEXT);
		GameTools.SetButton(gameObject, BUTTON_ANY, OnTouch);
	}

	public void Init(string text, OnFinish of)
	{
		onFinish = of;
		labelText.text = text;
		if (typewriterEffect != null)
		{
			typewriterEffect.ResetToBeginning();
		}
	}

	private void OnTouch()
	{
		if (typewriterEffect != null && typewriterEffect.isActive)
		{
			typewriterEffect.Finish();
			return;
		}
		Destroy(gameObject);
		if (onFinish != null)
		{
			onFinish();
		}
	}
}
