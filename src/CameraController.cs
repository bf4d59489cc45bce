using UnityEngine;

/// <summary>
/// The player's camera rig ("Player/GunHandler/Camera"): moves between the crouched and the shooting
/// position, shakes on explosions, turns grey while the player waits to respawn, and maps world points
/// to the HUD. The two positions are local to the rig's parent; a move takes MoveTime seconds.
/// </summary>
public class CameraController : MonoBehaviour
{
    private const string GRAY = "PlayerCamera/Gray";
    private const float SHAKE_TIME = 0.5f;
    private const float SHAKE_SIZE = 0.1f;

    public Vector3 SquatPosition;
    public Vector3 ShootPosition;
    public float MoveTime = 0.2f;

    private static CameraController instance;

    private Camera playerCamera;
    private bool isMoving;
    private bool isArrived;
    private Vector3 startPosition;
    private Vector3 targetPosition;
    private float markTime;
    private float shakeTime = -SHAKE_TIME;

    private void Awake()
    {
        instance = this;
        playerCamera = GameTools.GetComponent<Camera>(gameObject, "PlayerCamera");
        transform.localPosition = targetPosition = SquatPosition;
    }

    void Update()
    {
        if (isMoving)
        {
            float t = (Time.time - markTime) / MoveTime;
            transform.localPosition = Vector3.Lerp(startPosition, targetPosition, t);
            if (t >= 1f)
            {
                isMoving = false;
                isArrived = targetPosition == ShootPosition;
            }
        }
        else
        {
            transform.localPosition = targetPosition;
        }
        if (Time.time - shakeTime < SHAKE_TIME)
        {
            transform.localPosition += new Vector3(Random.Range(-SHAKE_SIZE, SHAKE_SIZE), Random.Range(-SHAKE_SIZE, SHAKE_SIZE), 0);
        }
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

    /// <summary>
    /// Down behind cover, or up to the shooting position.
    /// </summary>
    public void Move(bool isSquat)
    {
        startPosition = transform.localPosition;
        targetPosition = isSquat ? SquatPosition : ShootPosition;
        markTime = Time.time;
        isMoving = true;
        isArrived = false;
    }

    public static void Shake()
    {
        instance.shakeTime = Time.time;
    }

    /// <summary>
    /// The grey overlay on the player camera.
    /// </summary>
    public void Gray(bool isGray)
    {
        gameObject.GetGameObject(GRAY).SetActive(isGray);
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
