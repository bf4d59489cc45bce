/*
 * Instantiates the Effects prefab named after the type, under parent or under this object at
 * parent's position.
 */
using UnityEngine;

public class PanelEffects : MonoBehaviour
{
	public void CreateEffect(EffectType type, GameObject parent, bool isInParent = true)
	{
		GameObject gameObject = GameTools.Create("Effects/" + type, (!isInParent) ? base.gameObject : parent);
		if (!isInParent)
		{
			gameObject.transform.position = parent.transform.position;
		}
	}
}
