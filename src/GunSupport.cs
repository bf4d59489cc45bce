/*
 * Fires a Bomb projectile from BulletPoint at speed 5000 and plays the fire sound.
 */
using UnityEngine;

public class GunSupport : MonoBehaviour
{
	public Transform BulletPoint;

	public GameObject BulletPrefab;

	public AudioClip SoundFire;

	public void Shoot()
	{
		PlaySound(SoundFire);
		// Needs BulletPrefab to be set and to carry a Bomb component.
		Bomb component = CreateBullet().GetComponent<Bomb>();
		component.Init(5000f);
	}

	private GameObject CreateBullet()
	{
		if (BulletPrefab != null)
		{
			GameObject result = GameTools.Create(BulletPrefab, BulletPoint.position, BulletPoint.rotation, null);
			return result;
		}
		return null;
	}

	private void PlaySound(AudioClip clip)
	{
		if (clip != null)
		{
			GetComponent<AudioSource>().PlayOneShot(clip);
		}
	}
}
