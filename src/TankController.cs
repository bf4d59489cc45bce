/*
 * Drives the player tank. It parks the tank at a scene destination and, whenever EnemyManager
 * raises onCreateEnemy, sends it by NavMeshAgent to the next player point. It also turns the gun
 * handler from touch drags. Each Update checks arrival, recomputes sensitivity and eases the stun
 * kick, then reads up to two touches; only touches whose raycast hits an object tagged UIBG change
 * the aim. Drag deltas build up in rotationX and rotationY, are clamped, and are applied on top of
 * the gun handler's starting local rotation, which is captured in Start.
 */
using UnityEngine;

public class TankController : MonoBehaviour
{
    private const int TOUCH_MAX_COUNT = 2;//TouchCount最大为2 因为射击要留一个位置
    #region 模型切屏风格

    //切屏GameObject
    public GameObject body;//模型组

    private GameObject gunHandler;

    //角度限制
    //x方向旋转限制
    public float minimumX = -80f;
    public float maximumX = 80f;
    //y方向旋转限制
    public float minimumY = -80f;
    public float maximumY = 80f;

    //灵敏度 控制角度变化的快慢
    float sensitivityX = 2f;
    float sensitivityY = 2f;

    private Quaternion originalRotation;

    /// <summary>
    /// Holds the object hit by each of the first two touches this frame; it is cleared only on
    /// frames that have at least one touch.
    /// </summary>
    private GameObject[] hoveredObjects = new GameObject[2];

    #endregion

    #region 灵敏度
    //调整灵敏度
    private float rotationX = 0F;
    private float rotationY = 0F;

    #endregion

    public GunNew gun;

    private int pointIndex;

    /// <summary>
    /// Angles saved at the end of the previous frame; a drag adds to these instead of to rotationX
    /// and rotationY directly.
    /// </summary>
    private float rotationXtemp = 0F;
    private float rotationYtemp = 0F;

    private float stunY;

    /// <summary>
    /// Drag anchor and current finger position, both in the norX/norY space; the anchor moves only
    /// once a drag passes the threshold.
    /// </summary>
    private Vector2 controllerPositionTemp;
    private Vector2 controllerPositionNext;

    private NavMeshAgent agent;

    private bool isModelMove;
    private bool isModelTurn;

    private float markTime;
    private Quaternion markRotation;
    private int moveIndex;

    private Destination destinationPoint;
    private Destination OldDestination;

    //屏蔽滑动
    private Ray ray;
    private RaycastHit hit;
    private int markIndex;
    private Touch touch;

    private void Awake()
    {
        body = base.gameObject;
        gunHandler = base.transform.FindChild("GunHandler").gameObject;
        agent = GetComponent<NavMeshAgent>();
    }

    private void Start()
    {
        // Every enemy creation from now on moves the tank to the next entry in playerPoints.
        EnemyManager.onCreateEnemy += Move;
        // Start places the tank at playerPoints[pointIndex]; Move later reads this index and then
        // increments it.
        destinationPoint = EnemyManager.GetInstance().playerPoints[pointIndex];
        originalRotation = gunHandler.transform.localRotation;
        transform.position = destinationPoint.transform.position;
        transform.rotation = destinationPoint.transform.rotation;
    }

    //获取当前已到达目的地
    public Destination GetDestination()
    {
        return destinationPoint;
    }

    #region 射击
    public void Shoot()
    {
        gun.Shoot();
    }

    public void StopShoot()
    {
        gun.StopShoot();
    }
    #endregion

    /// <summary>
    /// 自动移动
    /// </summary>
    private void Move()
    {
        SetDestination(EnemyManager.GetInstance().playerPoints[pointIndex++]);
    }

    /// <summary>
    /// 设置目标点
    /// </summary>
    /// <param name="destination">目标点</param>
    private void SetDestination(Destination destination)
    {
        agent.enabled = true;
        agent.destination = destination.transform.position;
        destinationPoint = destination;
        isModelMove = true;
    }

    /// <summary>
    /// 是否已经到达目的地
    /// </summary>
    private void IsArrivedDestination()
    {
        // Arrival means being within 0.1 units of the destination; until then isModelMove stays
        // true.
        if (isModelMove && Vector3.Distance(transform.position, destinationPoint.transform.position) <= 0.1f)
        {
            isModelMove = false;
        }
    }

    public void PlaySound(AudioClip clip) 
    {
        audio.PlayOneShot(clip);
    }
    /// <summary>
    /// 角度限制
    /// </summary>
    /// <param name="angle">当前角度</param>
    /// <param name="min">可以限制角度的最小值</param>
    /// <param name="max">角度的上限制</param>
    /// <returns></returns>
    private float ClampAngle(float angle, float min, float max)
    {
        // Only one 360 is added or removed, e.g. -370 becomes -10, which then stays -10 within
        // [-80, 80].
        if (angle < -360F)
            angle += 360F;
        if (angle > 360F)
            angle -= 360F;
        return Mathf.Clamp(angle, min, max);
    }

    public void Stun(float val) 
    {
        stunY = val;
    }

    //得到灵敏度
    private float GetSensitivity(float factor) 
    {
        // Linear map of the stored factor: 0 gives 1, 0.5 gives 3, 1 gives 5.
        return factor * 4 + 1f;
    }

    private void Update()
    {
        IsArrivedDestination();

        sensitivityX = GetSensitivity(SystemManager.GetPlayerData().sensitivity);
        // With the scope shown, sensitivity drops to a fifth, so 3 becomes 0.6.
        sensitivityX *= GameConst.isShowScope ? 0.2f : 1f;
        sensitivityY = sensitivityX;


        // Moves the stun offset a twentieth of the way to zero each frame, e.g. 10 becomes 9.5, so
        // the kick fades over many frames.
        stunY += (0 - stunY) / 20f;

        #region 模型切屏
        int count = Input.touchCount;
        if (count > TOUCH_MAX_COUNT)
            count = TOUCH_MAX_COUNT;

        if (count > 0)
        {//当前有点击事件时
            hoveredObjects[0] = null;
            hoveredObjects[1] = null;
        }
        for (int i = 0; i < count; i++)
        {
            //获取当前触摸点射线
            ray = UICamera.currentCamera.ScreenPointToRay(Input.GetTouch(i).position);
            if (Physics.Raycast(ray, out hit))
            {//如果射中对象
                //保存碰撞物体
                hoveredObjects[i] = hit.collider.gameObject;
            }
            if (hoveredObjects[i] != null && hoveredObjects[i].tag == "UIBG")
            {//射中按钮时 响应
                markIndex = i;
                // When both touches hit the same object, touch 0 drives the aim, so a single drag
                // is not read twice.
                if (count >= 2 && hoveredObjects[0] == hoveredObjects[1])
                {
                    markIndex = 0;
                }
                touch = Input.GetTouch(markIndex);
                // A new or resting finger resets the anchor to its own position, so the aim does
                // not jump.
                if (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Stationary)
                {//手指按下
                    // Screen y is flipped to a top-down value before scaling.
                    controllerPositionNext =
                        new Vector2(norX(touch.position.x),
                                    norY(Screen.height - touch.position.y));
                    controllerPositionTemp = controllerPositionNext;
                }
                else if (touch.phase == TouchPhase.Moved)
                {//手指滑动
                    controllerPositionNext =
                        new Vector2(norX(touch.position.x),
                                    norY(Screen.height - touch.position.y));
                    Vector2 vec = controllerPositionNext - controllerPositionTemp;
                    // The delta, already in norX/norY space, is scaled a second time before
                    // sensitivity is applied.
                    float x = norX(vec.x);
                    float y = -norY(vec.y);
                    // Moves shorter than 0.05 are ignored and the anchor is kept, so slow drags
                    // build up until they pass it.
                    if (Mathf.Sqrt(x * x + y * y) > 0.05f)
                    {
                        rotationX = rotationXtemp + x * sensitivityX;
                        rotationY = rotationYtemp + y * sensitivityY;
                        controllerPositionTemp = controllerPositionNext;
                    }
                }
            }
        }
        //防止 360 度 两头转时 视野发生变化
        if (rotationX >= 360F)
        {
            rotationX = 0;
            rotationXtemp = 0F;
        }
        if (rotationX <= -360F)
        {
            rotationX = 0;
            rotationXtemp = 0F;
        }
        //最大最小角度限制
        rotationX = ClampAngle(rotationX, minimumX, maximumX);
        rotationY = ClampAngle(rotationY, minimumY, maximumY);

        Quaternion xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
        // stunY is added after clamping, so a stun can push pitch past minimumY or maximumY.
        Quaternion yQuaternion = Quaternion.AngleAxis(rotationY + stunY, Vector3.left);

        // Yaw about up is applied before pitch about left, both relative to the starting local
        // rotation.
        gunHandler.transform.localRotation = originalRotation * xQuaternion * yQuaternion;
        rotationXtemp = rotationX;
        rotationYtemp = rotationY;

        #endregion
    }

    private float norX(float x) 
    {
        // Maps a pixel x onto 0 to 300 across the screen width, e.g. 960 on a 1920-wide screen
        // gives 150.
        return x * 300 / Screen.width;
    }
    private float norY(float y) 
    {
        // 300 * Screen.height / Screen.width is integer division; on a 1920x1080 screen it gives
        // 168, so y spans 0 to 168.
        return y * (300 * Screen.height / Screen.width) / Screen.height;
    }
}
