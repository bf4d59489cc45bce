/*
 * Destroys its own GameObject as soon as the component is disabled.
 */
using UnityEngine;

public class ItemFinger : ItemBasic {
	
	void OnDisable(){
		Destroy (gameObject);
	}

}
