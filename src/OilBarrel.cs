/*
 * Handles an exploding barrel. Start finds the BombChecker child, and Init arms it with
 * OnBombResult, so Start must run before Init. On the result, each reported object with an
 * AS_BulletHiter is raycast and hit with force 15000, and the camera shakes.
 */
using UnityEngine;
using System.Collections.Generic;

public class OilBarrel : MonoBehaviour
{
	public GameObject ExplosionEffect;

	private BombChecker bombChecker;

	private void Start()
	{
		bombChecker = GameTools.GetComponent<BombChecker>(base.gameObject, "BombChecker");
	}

	public void Init()
	{
		bombChecker.Init(false, OnBombResult);
		base.rigidbody.AddForce(base.rigidbody.velocity.normalized, ForceMode.Force);
	}

	private void OnBombResult(List<GameObject> items)
	{
		CreateParticle();
		for (int i = 0; i < items.Count; i++)
		{
			if (items[i] != null)
			{
				AS_BulletHiter component = items[i].GetComponent<AS_BulletHiter>();
				if (component != null)
				{
					Ray ray = new Ray(base.transform.position, component.transform.position - base.transform.position);
					RaycastHit hitInfo;
					// The hit is applied only if a ray from the barrel toward the target, limited
					// to this layer mask and 100 units, hits something.
					if (Physics.Raycast(ray, out hitInfo, 100f, 131072))
					{
						component.OnHit(ray, hitInfo, 15000f, true, true);
					}
				}
			}
		}
		CameraController.Shake();
	}

	private void CreateParticle()
	{
		if (GameConst.mapType == MapType.Sniper)
		{
			// On Sniper maps the effect, and hiding the barrel, wait 0.6 s, so the barrel stays
			// visible until then.
			Invoke("CreateParticle_Invoke", 0.6f);
		}
		else
		{
			CreateParticle_Invoke();
		}
	}

	private void CreateParticle_Invoke()
	{
		if (ExplosionEffect != null)
		{
			GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(ExplosionEffect, base.transform.position, Quaternion.identity);
			UnityEngine.Object.Destroy(gameObject, 5f);
		}
		// The barrel is deactivated, not destroyed, once its explosion effect has spawned.
		base.gameObject.SetActive(false);
	}
}
