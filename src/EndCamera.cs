using UnityEngine;

/// <summary>
/// The closing shot of a won level ("Player/EndCamera"): looks from the player to the last enemy
/// killed and closes in on it over MOVE_TIME seconds, then goes.
/// </summary>
public class EndCamera : MonoBehaviour
{
    private const float MOVE_TIME = 2f;
    private const float DISTANCE = 3f;

    private Vector3 start;
    private Vector3 end;
    private float markTime;

    public void Show(Vector3 start, Vector3 end, int enemyType)
    {
        this.start = start;
        this.end = end - (end - start).normalized * DISTANCE;
        markTime = Time.time;
        transform.position = start;
        transform.LookAt(end);
        Destroy(gameObject, MOVE_TIME);
    }

    void Update()
    {
        transform.position = Vector3.Lerp(start, end, (Time.time - markTime) / MOVE_TIME);
    }
}
