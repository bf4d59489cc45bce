/*
 * Spawns a floating damage number that jitters its value, appears at a random point, drifts
 * sideways away from the center while its parent moves along a vertical curve, and destroys itself
 * when the vertical tween finishes. DoInit must run before Init so the label and both tweens are
 * cached.
 */
using UnityEngine;

public class ItemDamage : ItemBasic
{

	private TweenPosition tweenPositionY;
	private TweenPosition tweenPositionX;
	private UILabel labelDamage;

	public Vector2 RANGE_START;
	public Vector2 RANGE_WIDTH;
	public Vector2 RANGE_HEIGHT;
	
	public int FONT_GENERAL_SIZE;
	public int FONT_CRITICALHIT_SIZE;
	
	private bool isLeft;
	
	public ItemDamage ()
	{
	}
	
	public override void DoInit ()
	{
		labelDamage = GameTools.GetComponent<UILabel> (gameObject, "ParentLabel/Label_Damage");
		tweenPositionY = GameTools.GetComponent<TweenPosition> (gameObject, "ParentLabel");
		tweenPositionX = GameTools.GetComponent<TweenPosition> (gameObject, "ParentLabel/Label_Damage");
	}
	
	public void Init (float damage, bool isCritical)
	{
		// The integer Random.Range excludes its upper bound, so a converted damage of 50 shows a
		// value from 40 to 59.
		damage = UnityEngine.Random.Range (GameTools.Float2Int (damage) - 10, GameTools.Float2Int (damage) + 10);
		
		transform.localPosition = new Vector3 (UnityEngine.Random.Range (-RANGE_START.x, RANGE_START.x), UnityEngine.Random.Range (0F, RANGE_START.y), 0F);
		// The spawn side fixes the drift direction, so a number born left of center moves further
		// left.
		isLeft = transform.localPosition.x < 0;
		
		// The curve dips to a random negative value at 0.3 of the tween, then ends at 1.
		Keyframe[] kfPositionY = {
			new Keyframe (0F, 0F),
			new Keyframe (0.3F, -UnityEngine.Random.Range (RANGE_HEIGHT.x, RANGE_HEIGHT.y)),
			new Keyframe (1F, 1F)
		};
		tweenPositionY.animationCurve = new AnimationCurve (kfPositionY);
		tweenPositionY.AddOnFinished (OnFinish);
		
		float width = UnityEngine.Random.Range (RANGE_WIDTH.x, RANGE_WIDTH.y);
		tweenPositionX.to = new Vector3 (isLeft ? -width : width, 0F, 0F);
		
		labelDamage.text = GameTools.Float2String (damage);
		labelDamage.color = isCritical ? Color.red : Color.white;
		labelDamage.fontSize = isCritical ? FONT_CRITICALHIT_SIZE : FONT_GENERAL_SIZE;
	}
	
	private void OnFinish ()
	{
		GameObject.Destroy (gameObject);
	}
}
