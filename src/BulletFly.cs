/*
 * Plays a slow-motion bullet shot. Init aims the bullet, computes a slow point short of the
 * target, drops timeScale to 0.1, and schedules a game pause. Update then runs on real seconds
 * since Init: the bullet holds, flies fast to the slow point, then crawls to the target. Meanwhile
 * the parent camera eases in and back out and the trail plays. On arrival it plays a hit sound
 * picked by the hit collider's tag, restores time, calls the finish callback, and later destroys
 * itself and the camera.
 */
using UnityEngine;

public class BulletFly : MonoBehaviour
{
    /// <summary>
    /// Phase boundaries in real seconds since Init: hold until 2, camera eases in until 4, fast
    /// flight ends at 7, final approach ends at 9.
    /// </summary>
    private const float TIME_SHOW = 2f;
    private const float TIME_QUICKEN = 4f;
    private const float TIME_SLOW = 5f;
    private const float TIME_FINISH = 7f;
    private const float TIME_OVER = 9f;

    public GameObject Model;

    public ParticleSystem EffectShoot;
    public ParticleSystem EffectTrail;

    public GameObject ParentCamera;

    public AudioClip AudioShoot;
    public AudioClip AudioHitEnemy;
    public AudioClip AudioHitOilBarrel;

    private RayEmitter rayEmitter;
    private float markTime;
    private float currentTime;

    private Vector3 startPoint;
    private Vector3 endPoint;
    private Vector3 slowPoint;

    private bool isMove;

    private OnFinish onFinish;
    public delegate void OnFinish();

    /// <summary>
    /// Distance back from the end point, toward the start, at which the fast flight stops.
    /// </summary>
    public float DISTANCE_SLOW;

    public void Init(Vector3 start, Vector3 end, RayEmitter ray, OnFinish of)
    {
        InitTransform(start, end);

        startPoint = transform.position;
        endPoint = end;

        onFinish = of;

        rayEmitter = ray;

        CreateTempPoint(startPoint, endPoint);

        // Unparenting leaves the shoot effect at the launch spot, and Destroy of this object no
        // longer takes it along.
        EffectShoot.transform.SetParent(null);

        Time.timeScale = 0.1f;

        // Invoke uses scaled time, so at timeScale 0.1 this fires after about one real second.
        Invoke("Init_Invoke", 0.1f);

        PlayAudio(AudioShoot);

        markTime = Time.realtimeSinceStartup;

        isMove = true;
    }

    private void InitTransform(Vector3 start, Vector3 end)
    {
        transform.position = start;

        transform.LookAt(end);

        // Moves the bullet 0.4 units along its aim, ahead of the given start.
        transform.position += transform.forward * 0.4f;
    }

    private void Init_Invoke()
    {
        GameTools.GamePause(true);
    }


    void Update()
    {
        // Real time is used because timeScale is lowered and the game paused, so scaled time would
        // barely advance.
        currentTime = Time.realtimeSinceStartup - markTime;

        if (isMove)
        {
            MoveSelf(currentTime);

            Rotate();

            if (currentTime > 0 && currentTime <= TIME_QUICKEN)
            {
                // The sine of 0 to π/2 eases the camera from 0.4 behind to its origin; at 2 s the
                // factor is sin(π/4), about 0.71.
                MoveCamera(-Vector3.forward * 0.4f, Vector3.zero, Mathf.Sin((Mathf.PI / 2) * currentTime * (1 / TIME_QUICKEN)));
            }

            if (currentTime > TIME_SLOW && currentTime <= TIME_FINISH)
            {
                // Shifting the phase by π/2 makes the factor fall from 1 to 0, easing the camera
                // back out.
                MoveCamera(-Vector3.forward * 0.4f, Vector3.zero, Mathf.Sin((Mathf.PI / 2) * (currentTime - TIME_SLOW) * (1 / (TIME_FINISH - TIME_SLOW)) + Mathf.PI / 2));
            }

            if (currentTime >= TIME_OVER)
            {
                isMove = false;
                OnArrived();
            }
        }

        ShowEffect(currentTime);
    }

    private void MoveSelf(float time)
    {
        if (time > TIME_SHOW && time <= TIME_FINISH)
        {
            // Linear progress over 5 s; at 4.5 s the factor is (4.5 − 2) / 5 = 0.5, halfway to
            // slowPoint.
            transform.position = Vector3.Lerp(startPoint, slowPoint, (time - TIME_SHOW) * (1 / (TIME_FINISH - TIME_SHOW)));
        }
        else if (time > TIME_FINISH)
        {
            // The last DISTANCE_SLOW units take 2 s, so the bullet's apparent speed drops sharply.
            transform.position = Vector3.Lerp(slowPoint, endPoint, (time - TIME_FINISH) * (1 / (TIME_OVER - TIME_FINISH)));
        }
    }

    private void MoveCamera(Vector3 start, Vector3 end, float time)
    {
        ParentCamera.transform.localPosition = Vector3.Lerp(start, end, time);
    }

    private void Rotate()
    {
        Model.transform.Rotate(Model.transform.forward, Time.unscaledDeltaTime * 500f, Space.World);
    }

    private void OnArrived()
    {
        PlayHitAudio(rayEmitter.GetHit().collider.gameObject.tag);

        GameTools.RecoverTime();

        DisableAll();
        Invoke("OnArrived_Invoke", 0.3f);

        if (onFinish != null)
        {
            onFinish();
        }
    }

    private void OnArrived_Invoke()
    {
        DestroyAll();
    }

    private void DisableAll()
    {
        Model.SetActive(false);
    }

    private void DestroyAll()
    {
        Destroy(gameObject);
        Destroy(ParentCamera);
    }


    private void CreateTempPoint(Vector3 start, Vector3 end)
    {
        GameObject pStart = new GameObject();
        pStart.transform.position = start;

        GameObject pEnd = new GameObject();
        pEnd.transform.position = end;

        pStart.transform.LookAt(pEnd.transform);

        pEnd.transform.LookAt(pStart.transform);

        // pEnd faces pStart, so its forward points back along the path and slowPoint lies
        // DISTANCE_SLOW before end.
        slowPoint = end + pEnd.transform.forward * DISTANCE_SLOW;

        Destroy(pStart);
        Destroy(pEnd);
    }

    private void PlayAudio(AudioClip clip)
    {
        audio.PlayOneShot(clip);

        GameUIManager.StopSound();
    }

    private void PlayHitAudio(string tag)
    {
        // Tags other than Enemy and OilBarrel fall back to the shot sound.
        AudioClip clip = AudioShoot;

        switch (tag)
        {
            case "Enemy":
                clip = AudioHitEnemy;
                break;
            case "OilBarrel":
                clip = AudioHitOilBarrel;
                break;
        }

        PlayAudio(clip);
    }

    private void ShowEffect(float time)
    {
        // The trail runs from 2 s until 5 + 4/4 = 6 s.
        if (time > TIME_SHOW && time < TIME_SLOW + TIME_QUICKEN / 4)
        {
            // Simulating with unscaled delta advances the trail while the game is paused; restart
            // false keeps its accumulated state.
            EffectTrail.Simulate(Time.unscaledDeltaTime, true, false);
            EffectTrail.Play();
        }
        else
        {
            EffectTrail.Stop();
        }
    }
}
