using UnityEngine;

/// <summary>
/// The closing shot of a won level ("Player/EndCamera"): looks from the player to the last enemy killed.
/// </summary>
public class EndCamera : MonoBehaviour
{
    public void Show(Vector3 start, Vector3 end, int enemyType)
    {
        throw new System.NotImplementedException();
    }
}
