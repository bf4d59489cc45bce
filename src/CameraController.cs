using UnityEngine;

/// <summary>
/// The player's camera rig ("Player/GunHandler/Camera"): moves between the crouched and the shooting
/// position, shakes on explosions, turns grey while the player waits to respawn, and maps world points
/// to the HUD.
/// </summary>
public class CameraController : MonoBehaviour
{
    private static CameraController instance;

    private Camera playerCamera;
    private bool isMoving;
    private bool isArrived;

    private void Awake()
    {
        instance = this;
        playerCamera = GameTools.GetComponent<Camera>(gameObject, "PlayerCamera");
    }

    public Camera GetPlayerCamera()
    {
        return playerCamera;
    }

    public bool IsMoving()
    {
        return isMoving;
    }

    /// <summary>
    /// True once the camera stands at the shooting position.
    /// </summary>
    public bool IsCameraArrived()
    {
        return isArrived;
    }

    public void Move(bool isSquat)
    {
        throw new System.NotImplementedException();
    }

    public static void Shake()
    {
        throw new System.NotImplementedException();
    }

    public void Gray(bool isGray)
    {
        throw new System.NotImplementedException();
    }

    /// <summary>
    /// A world point in HUD units, origin at the screen centre.
    /// </summary>
    public Vector3 World2ScreenPoint(Vector3 worldPoint)
    {
        Vector3 point = playerCamera.WorldToScreenPoint(worldPoint);
        float scale = UIManager.GetScreenScale();
        return new Vector3((point.x - Screen.width / 2f) / scale, (point.y - Screen.height / 2f) / scale, point.z);
    }
}
