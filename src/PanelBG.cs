/*
 * Once, on its first Update, sets the BoxCollider size on BG0 and on BG1 to the local size of that
 * object's UISprite.
 */
using UnityEngine;

public class PanelBG : MonoBehaviour
{
	private void Update()
	{
		if (!this.isSet)
		{
			this.isSet = true;
			this.BG0.GetComponent<BoxCollider>().size = this.BG0.GetComponent<UISprite>().localSize;
			this.BG1.GetComponent<BoxCollider>().size = this.BG1.GetComponent<UISprite>().localSize;
		}
	}

	public GameObject BG0;

	public GameObject BG1;

	private bool isSet;
}
