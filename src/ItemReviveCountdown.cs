/*
 * Removes its own GameObject 3.5 seconds after Init; DoInit needs no setup.
 */
using UnityEngine;

public class ItemReviveCountdown : ItemBasic
{
	public override void DoInit()
    {
    }
	
	public void Init()
	{
		Destroy(gameObject, 3.5f);
	}
}
