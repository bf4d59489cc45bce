/*
 * Manages the player's weapons. SwitchGun shows one entry of useWeapons and the matching
 * showWeapons object, and Shoot, Reload and the other calls act on whichever gun is current. Awake
 * stores a static instance so other code can reach this handler. Support plays a sound, then fires
 * GunSupport after a delay, with a flag that blocks overlapping volleys. PlaySound loops the
 * no-bullets clip and plays every other clip once.
 */
using UnityEngine;
using System.Collections.Generic;

public class GunHandler : MonoBehaviour {
	private const int WEAPON_MAX_COUNT = 2;
	
	/// <summary>
	/// Indexed in step with showWeapons, so showWeapons needs at least as many entries as this
	/// list.
	/// </summary>
	public List<GunNew> useWeapons = new List<GunNew>();
	public List<GameObject> showWeapons = new List<GameObject>();
	public GunSupport GunSupport;
	public AudioClip SoundSwitchWeapon;
	public AudioClip SoundReload;
	public AudioClip SoundNoBullets;
	public AudioClip SoundSupport;
	public AudioClip SoundGrenadeHint;
	public AudioClip SoundBombHint;
	
	private int gunIndex;
	private GunNew currentGun;
	private bool isSupport = false;
	
	private static GunHandler instance;
	
	void Awake() {
		instance = this;
	}
	
	public static GunHandler GetInstance() {
		return instance;
	}
	
	void Start () {
		// On sniper maps the gun the map panel found good enough (main 0, deputy 1) comes first.
		SwitchGun(GameConst.mapType == MapType.Sniper ? GameConst.sniperLevelGunIndex : 0);	
	}
	
	void Update () {
	}
	
	public GunNew GetCurrentGun() {
		return currentGun;
	}
	
	public bool IsBulletsFull() {
		return currentGun.IsBulletsFull();
	}
	
	public void Reload() {
		currentGun.Reload(true);
	}
	
	public void PlayReloadSound() {
		PlaySound(SoundReload);
	}
	
	public void PlayNoBulletsSound() {
		PlaySound(SoundNoBullets);
	}
	
	public void StopNoBulletsSound() {
		audio.Stop();
	}

	public void SwitchGun(int index) {		
		// While the player's camera is disabled, nothing changes, including gunIndex and
		// currentGun.
		if(PlayerManager.GetInstance().GetMyCamera().enabled) {
			for(int i = 0; i < useWeapons.Count; ++i) {
				useWeapons[i].gameObject.SetActive(i == index);			
				showWeapons[i].SetActive(i == index);
			}
			
			gunIndex = index;
			currentGun = useWeapons[index];			
			currentGun.ShowBulletCount();
			currentGun.ReloadContinue();
		}
	}
	
	public void SwitchGun() {
		// Ends the outgoing gun's reload before the switch.
		currentGun.ReloadOver();
		
		int index = 0;			
		// Guide steps 13 and 52 jump to index 2, so useWeapons needs a third gun. Otherwise guns 0
		// and 1 alternate, for example gunIndex 1 gives 2, which wraps to 0.
		if(GuideManager.IsInStep(13) || GuideManager.IsInStep(52)) {
			index = 2;
		} else {
			index = gunIndex + 1;
			if(index >= WEAPON_MAX_COUNT) {
				index = 0;
			}
		}
		
		if(GuideManager.IsInStep(13)) {
			UmengManager.GuideEvent(GuideEventType.First_TryWeapon);
		}
		
		if(GuideManager.IsInStep(52)) {
			UmengManager.GuideEvent(GuideEventType.Second_TryWeapon);
		}
		
		SwitchGun(index);
		PlaySound(SoundSwitchWeapon);
	}
	
	public void Shoot() {
		currentGun.Shoot();
	}
	
	public void StopShoot() {
		currentGun.StopShoot();
	}
	
	public void Support() {
		PlaySound(SoundSupport);
		// SupportStart runs 0.7 s later. Within the 2 s window, isSupport makes repeat calls only
		// play the sound.
		Invoke("SupportStart", 0.7f);
	}
	
	void SupportStart() {
		if(!isSupport) {
			isSupport = true;
			GunSupport.Shoot();
			Invoke("SupportStop", 2f);
		}
	}
	
	void SupportStop() {
		isSupport = false;
	}
	
	public void PlaySound(AudioClip clip) {
		if(clip != null) {
			// The no-bullets clip loops and is not restarted while the source is playing.
			// StopNoBulletsSound ends it.
			if(clip == SoundNoBullets) {
				if(!audio.isPlaying) {
					audio.clip = SoundNoBullets;
					audio.loop = true;		
					audio.Play();
				}
			} else {			
				audio.clip = null;
				audio.loop = false;
				audio.PlayOneShot(clip);
			}
		}
	}
	
	public void GrenadeHintSound() {
		PlaySound(SoundGrenadeHint);		
	}
	
	public void BombHintSound() {
		PlaySound(SoundBombHint);
	}
}
