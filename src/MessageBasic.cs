using UnityEngine;

/// <summary>
/// Base for message boxes loaded by UIManager.LoadMessage; closing one destroys it.
/// </summary>
public class MessageBasic : MonoBehaviour
{
	public virtual void Close()
	{
		Destroy(gameObject);
	}
}
