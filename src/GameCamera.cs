/*
 * Drives the main game camera: horizontal panning, a two-state zoom and a quake shake. Horizontal
 * motion goes either through the Rigidbody2D velocity set by MoveWithSpeed or through a coroutine
 * that glides to a target x, and each one cancels the other. Zoom changes go through SetZoom,
 * which flips IsZoomIn to raise the global zoom events that the HideOnZoom components listen to,
 * then runs a coroutine that tweens the orthographic size of three cameras and the Y/Z position of
 * ShakeRoot. Update applies the random shake rotation to ShakeRoot and reads the zoom input axis,
 * and the camera's x position is restored from and written back to save data.
 */
using UnityEngine;
using System.Collections;

public class GameCamera : MonoBehaviour
{
    public Transform ShakeRoot;

    /// <summary>
    /// True while MoveToFocusRoutine runs; lets the routine be stopped by name only when it is
    /// actually running.
    /// </summary>
    private bool focusMoveRoutineRunning = false;
    private float targetX;

    /// <summary>
    /// Refreshed from the main camera on every SetZoom call.
    /// </summary>
    public static float aspectRatio;
    /// <summary>
    /// Multiplies how fast SetZoomRoutine's timer advances, so larger values give a shorter zoom.
    /// </summary>
    [SerializeField]
    [Range(0, 1000)]
    private float camZoomSpeed;
    [SerializeField]
    private Camera nightCamera;
    [SerializeField]
    private Camera UICamera;
    [SerializeField]
    private AnimationCurve camZoomInCurve;
    /// <summary>
    /// Target orthographic sizes and ShakeRoot Y/Z positions for the two zoom states; ZoomIn and
    /// ZoomOut use the mobile Y values.
    /// </summary>
    public float camSizeZoomIn = 5.27f;
    public float camSizeZoomOut = 14.26f;
    public float camZoomInPosY = -3.06f;
    public float camZoomInPosYmobile = -3.6f;
    public float camZoomOutPosY = 4.32f;
    public float camZoomOutPosYMobile = 3.16f;
    public float camZoomInPosZ = -1f;
    public float camZoomOutPosZ = -10f;
    /// <summary>
    /// Targets read by SetZoomRoutine; SetZoom writes them before starting it.
    /// </summary>
    private float targetCamZoom;
    private float targetCamPosY;
    private float targetCamPosZ;
    /// <summary>
    /// Current x of the camera, also used as the moving position inside MoveToFocusRoutine.
    /// </summary>
    public float camPosition;
    public float smoothAmount = 5f;
    public Rigidbody2D rb;
    public float shakeAmount;

    public bool m_IsQuake = false;

    private bool m_IsZoomIn = false;
    public bool smooth;
    public bool IsMovingToFocus
    {
        get
        {
            return focusMoveRoutineRunning;
        }
    }

    /// <summary>
    /// The zoom events fire only on an actual change, so assigning the same value twice raises
    /// nothing.
    /// </summary>
    public bool IsZoomIn
    {
        get
        {
            return m_IsZoomIn;
        }
        set
        {
            if (value != m_IsZoomIn)
            {
                m_IsZoomIn = value;
                if (m_IsZoomIn)
                {
                    ApplicationEvents.OnZoomIn();
                }
                else
                {
                    ApplicationEvents.OnZoomOut();
                }
            }
        }
    }

    /// <summary>
    /// Every assignment, even of an unchanged value, forwards the new state to RedMonitors.
    /// </summary>
    public bool IsQuake
    {
        get
        {
            return m_IsQuake;
        }
        set
        {
            m_IsQuake = value;
            RedMonitors.Instance.BlinkMonitors(IsQuake);
        }
    }

    private Vector3 rotationAmount;

    private static GameCamera s_Instance;
    public static GameCamera Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = FindObjectOfType<GameCamera>();
            }

            return s_Instance;
        }
    }
    /// <summary>
    /// The save handler is hooked in Awake so the camera's x is written on every save event while
    /// this object lives.
    /// </summary>
    private void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        ApplicationEvents.OnSave += HandleSaveData;
    }

    void Start()
    {
        // Restores the saved horizontal position before the initial zoom-out.
        camPosition = SaveManager.Instance.SaveData.gameData.camPosX;
        var newPos = gameObject.transform.position;
        newPos.x = camPosition;
        gameObject.transform.position = newPos;
        // The zoom state is forced true first, without raising OnZoomIn, so that ZoomOut() passes
        // its IsZoomIn check and actually plays the zoom-out on load.
        m_IsZoomIn = true;
        ZoomOut();
    }

    private void OnDestroy()
    {
        ApplicationEvents.OnSave -= HandleSaveData;
    }

    private void HandleSaveData()
    {
        SaveManager.Instance.SaveData.gameData.camPosX = gameObject.transform.position.x;
    }

    public void HandleShakeCamera(bool shake)
    {
        IsQuake = shake;
    }

    /// <summary>
    /// Stops any drift and any earlier focus move; the glide only starts while zoomed in, so when
    /// zoomed out the target is stored but the camera stays put.
    /// </summary>
    public void MoveToFocus(float target)
    {
        targetX = target;
        rb.velocity = Vector2.zero;
        BreakMoveToFocusRoutine_Safe();

        if (IsZoomIn)
        {
            StartCoroutine("MoveToFocusRoutine");
        }
    }

    /// <summary>
    /// A nonzero speed takes over from a focus glide; a zero speed leaves a running glide alone.
    /// </summary>
    public void MoveWithSpeed(float speed)
    {
        if (!Mathf.Approximately(speed, 0))
        {
            BreakMoveToFocusRoutine_Safe();
        }
        rb.velocity = new Vector2(speed, 0);
    }

    /// <summary>
    /// StopCoroutine with a string only stops coroutines started with the same string, which is why
    /// MoveToFocusRoutine is always started by name.
    /// </summary>
    private void BreakMoveToFocusRoutine_Safe()
    {
        if (focusMoveRoutineRunning)
        {
            StopCoroutine("MoveToFocusRoutine");
            focusMoveRoutineRunning = false;
        }
    }

    /// <summary>
    /// Glides the camera's x to targetX at a fixed speed, raised when needed so the move never
    /// lasts longer than the maximum focus time.
    /// </summary>
    IEnumerator MoveToFocusRoutine()
    {
        focusMoveRoutineRunning = true;

        camPosition = transform.position.x;

        float speed = TimeSettings.CameraFocusMoveSpeed;
        // Example: distance 20 at speed 5 predicts 4 seconds; with a 2-second maximum, speed
        // becomes 20 / 2 = 10.
        float predictedTime = Mathf.Abs(targetX - camPosition) / speed;

        if (predictedTime > TimeSettings.MaxCameraFocusTime)
        {
            speed = Mathf.Abs(targetX - camPosition) / TimeSettings.MaxCameraFocusTime;
        }

        while (!Mathf.Approximately(camPosition, targetX))
        {
            camPosition = Mathf.MoveTowards(camPosition, targetX, speed * Time.deltaTime);

            Vector3 pos3 = gameObject.transform.position;
            pos3.x = camPosition;
            gameObject.transform.position = pos3;

            Vector2 pos2;
            pos2.x = pos3.x;
            pos2.y = pos3.y;
            // The Rigidbody2D is moved as well so the physics body does not pull the transform
            // back to its old place.
            rb.MovePosition(pos2);

            yield return new WaitForEndOfFrame();
        }

        focusMoveRoutineRunning = false;
    }


    /// <summary>
    /// Tweens the orthographic size of the main, night and UI cameras together, following
    /// camZoomInCurve, and moves ShakeRoot toward the target Y and Z.
    /// </summary>
    IEnumerator SetZoomRoutine()
    {
        float time = TimeSettings.LerpDuration;
        float timer = 0.0f;
        float startingZoom = Camera.main.orthographicSize;
        Vector3 shakeCamPos = ShakeRoot.transform.position;

        while (timer <= time)
        {
            Camera.main.orthographicSize = Mathf.Lerp(startingZoom, targetCamZoom,
                camZoomInCurve.Evaluate(timer / time));
            nightCamera.orthographicSize = Camera.main.orthographicSize;
            UICamera.orthographicSize = Camera.main.orthographicSize;

            // Y and Z lerp from ShakeRoot's current position each frame rather than from a fixed
            // start, so they move quickly at first and slow down as they approach the target.
            shakeCamPos.Set(ShakeRoot.transform.position.x, Mathf.Lerp(ShakeRoot.transform.position.y, targetCamPosY, (timer / time)), Mathf.Lerp(ShakeRoot.transform.position.z, targetCamPosZ, (timer / time)));

            ShakeRoot.transform.position = shakeCamPos;
            // Timer units are LerpDuration scaled by camZoomSpeed: with LerpDuration 1 and
            // camZoomSpeed 2 the tween takes about half a second.
            timer += camZoomSpeed * Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }
        // The last loop step can stop short of 1, so size and position are snapped to the targets
        // afterwards.
        Camera.main.orthographicSize = nightCamera.orthographicSize = UICamera.orthographicSize = targetCamZoom;
        ShakeRoot.transform.position = new Vector3(ShakeRoot.transform.position.x, targetCamPosY, targetCamPosZ);
    }
    void Update()
    {
        // While quaking with the game running, each frame picks a random x/y rotation, three times
        // stronger when zoomed in; otherwise the rotation returns to identity, eased when smooth
        // is set.
        if (IsQuake && GameManager.GameSpeed > 0)
        {
            if (IsZoomIn)
            {
                rotationAmount = Random.insideUnitSphere * shakeAmount*3;
            }
            else
            {
                rotationAmount = Random.insideUnitSphere * shakeAmount;
            }
            rotationAmount.z = 0;
            if (smooth)
            {
                ShakeRoot.localRotation = Quaternion.Lerp(ShakeRoot.localRotation, Quaternion.Euler(rotationAmount), Time.deltaTime * smoothAmount);
            }
            else
            {
                ShakeRoot.localRotation = Quaternion.Euler(rotationAmount);
            }
        }
        else if (smooth)
        {
            ShakeRoot.localRotation = Quaternion.Lerp(ShakeRoot.localRotation, Quaternion.identity, Time.deltaTime * smoothAmount);
        }
        else
        {
            ShakeRoot.localRotation = Quaternion.identity;
        }


        // Shake still updates while the pause menu is open, but zoom input is ignored.
        if (GameManager.IsPauseMenuActive)
        {
            return;
        }
        float zoomInput = GameManager.Input.GetAxis("CameraZoom");

        // Zoom input needs to pass ±0.45 and only acts toward the other state: above 0.45 zooms in
        // from out, below -0.45 zooms out from in.
        bool zoomOut = IsZoomIn;
        zoomOut &= zoomInput < -0.45f;

        bool zoomIn = !IsZoomIn;
        zoomIn &= zoomInput > 0.45f;

        if (zoomIn)
        {
            ZoomIn();
        }
        else if (zoomOut)
        {
            ZoomOut();
        }
    }

    /// <summary>
    /// Routes through Instance, so calling this on any GameCamera changes the singleton's zoom.
    /// </summary>
    public void ZoomIn()
    {
        Instance.SetZoom(Instance.camSizeZoomIn, Instance.camZoomInPosYmobile, Instance.camZoomInPosZ);
    }

    public void ZoomOut()
    {
        Instance.SetZoom(Instance.camSizeZoomOut, Instance.camZoomOutPosYMobile, Instance.camZoomOutPosZ);
    }

    /// <summary>
    /// Targets are always updated, but the sound, state flip and tween only happen when the
    /// requested size differs from the current state, matched by exact comparison with
    /// camSizeZoomIn or camSizeZoomOut.
    /// </summary>
    private void SetZoom(float camZoom, float camPosY, float camPosZ)
    {
        targetCamZoom = camZoom;
        targetCamPosY = camPosY;
        targetCamPosZ = camPosZ;
        camPosition = gameObject.transform.position.x;
        if (camZoom == camSizeZoomIn && !IsZoomIn)
        {
            AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_ZoomIn);
            IsZoomIn = true;
            StopCoroutine("SetZoomRoutine");
            StartCoroutine("SetZoomRoutine");
        }
        else if (camZoom == camSizeZoomOut && IsZoomIn)
        {
            AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_ZoomOut);
            IsZoomIn = false;
            StopCoroutine("SetZoomRoutine");
            StartCoroutine("SetZoomRoutine");
        }

        aspectRatio = Camera.main.aspect;
    }
}
