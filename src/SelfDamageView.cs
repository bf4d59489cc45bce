/*
 * Flashes a full-screen damage texture and stuns MouseLooking when hit; OnGUI fades the flash out.
 */
using UnityEngine;

public class SelfDamageView : MonoBehaviour
{
    public Texture2D TextureDamage;
    private float hitalpha = 0;

    public void Damage(bool isBossAttack)
    {
		//丢枪
		MouseLooking mouse = this.gameObject.GetComponent<MouseLooking>();
		if (mouse != null)
			mouse.Stun(isBossAttack?50:10);

		//闪屏
		hitalpha = 1;
    }

	private void OnGUI()
	{
        // Each OnGUI call moves alpha 1% of the way to zero (1, 0.99, 0.9801), so the fade speed
        // depends on how often OnGUI runs.
        hitalpha += (0 - hitalpha) / 100;
        GUI.color = new Color(1, 1, 1, hitalpha);
		if ((bool)TextureDamage)
		{
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), TextureDamage);
		}
	}
}
