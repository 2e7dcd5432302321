using UnityEngine;

public class RiderInteractionManager : MonoBehaviour {                                     

    public static RiderInteractionManager Instance;

    public Transform m_RiderMesh;

    private float CameraZmin = -10f;
    private float CameraZmax = -9.45f;

    private float CameraYdefault = 1f;
    private float CameraYmin = 0.8f;
    private float CameraYmax = 1.2f;

    public float m_MaxRotationSpeed;
    private float m_RotationSpeed;
    
    public float m_InertiaFreeAttenuation = 0.95f;
    public float m_InertiaConstraintAttenuation = 0.5f;

    private Transform m_MainCameraTransform;

    public Collider2D m_Bounds;

    private float m_DPIFactor;


    public float zoomSpeed = 1f;               // The rate at which the camera is going to follow
    public float speed = 0.01f;

    protected float touchDelta;        // A variable to store the delta for the distance swept by the fingers
    protected Vector2 curDist;         // One captured finger position value in the current update loop
    protected Vector2 prevDist;
    private float camZ;
    private float camY;

    public float TargetZ;
    private Vector3 CameraDefaultPosition;
    public float TargetY;
    

    void Awake()
    {
        Instance = this;
        m_MainCameraTransform = Camera.main.transform;
    }

    void Start()
    {
        if (m_RiderMesh == null) {
            Debug.LogError("[RiderInteractionManager] Rider Mesh has not been set. Please check the inspector.");
        }

        if (Screen.dpi != 0) {
            m_DPIFactor = Screen.dpi / 132; // Tablet sized screen DPI
        } else {
            m_DPIFactor = 2;
        }

        TargetZ = m_MainCameraTransform.position.z;
        TargetY = m_MainCameraTransform.position.y;
        CameraDefaultPosition = m_MainCameraTransform.position;
        camZ = m_MainCameraTransform.position.z;
    }

    void Update()
    {
        // Clamp rotation speed
        if (m_RotationSpeed < -m_MaxRotationSpeed) {
            m_RotationSpeed = -m_MaxRotationSpeed;
        }
        if (m_RotationSpeed > m_MaxRotationSpeed) {
            m_RotationSpeed = m_MaxRotationSpeed;
        }

        m_RiderMesh.Rotate(0,m_RotationSpeed,0);

        m_RotationSpeed *= GetInertiaAttenuation();

        // Position Z Manipulation
        if (Input.touchCount == 2) {
            if (Input.GetTouch(0).phase == TouchPhase.Moved) {
                if (Input.GetTouch(1).phase == TouchPhase.Moved) {
                    curDist = Input.GetTouch(0).position - Input.GetTouch(1).position;         //current distance between finger touches
                    prevDist = ((Input.GetTouch(0).position - Input.GetTouch(0).deltaPosition) - (Input.GetTouch(1).position - Input.GetTouch(1).deltaPosition));         //difference in previous locations using delta positions
                    touchDelta = curDist.magnitude - prevDist.magnitude;

                    touchDelta /= 100f;

                    camZ = m_MainCameraTransform.position.z;
                    camY = m_MainCameraTransform.position.y;

                    Debug.Log("camz : " + camZ + " delta : " + touchDelta);

                    TargetZ = TargetZ + touchDelta;

                    Debug.Log("Touch Delta : " + touchDelta.ToString());
                }
            }
        }
    }

    void LateUpdate()
    {
        camZ = m_MainCameraTransform.position.z;

        TargetZ = Mathf.Clamp(TargetZ, CameraZmin, CameraZmax);

        TargetY = ClampCameraY(TargetY);

        m_MainCameraTransform.position = new Vector3(
            m_MainCameraTransform.position.x,
            Mathf.Lerp(m_MainCameraTransform.position.y, TargetY, Time.deltaTime * zoomSpeed),
            Mathf.Lerp(camZ,            // le zoom doit se calculer à partir d'une distance
                TargetZ, 
                Time.deltaTime * zoomSpeed));

       
    }

    // ClampCameraY is placed right after LateUpdate which affect Camera Position
    private float ClampCameraY(float y) {
        

        float diffZ = CameraZmax - CameraZmin;    // c = position extreme
        float diffY = CameraYmax - CameraYmin;

        float part;        // % de Y à soustraire à chaque bout 

        if (camZ == CameraZmax) {
            part = 1f;
        } else {
            part = Mathf.Abs(CameraZmin - camZ) / diffZ;
        }

        // Distance à retrouver en Y
        float distanceMin = Mathf.Lerp(0f, diffY, part);

        float modMax = CameraYdefault + (distanceMin * 0.5f);
        float modMin = CameraYdefault - (distanceMin * 0.5f);

        // Clamp y with respect of y limits 
        return Mathf.Clamp(y, modMin, modMax);
    }

    void OnDrag(Vector2 delta)
    {
        if (Input.touchCount < 2) {

            // ROTATION
            if (Mathf.Abs(delta.x) > Mathf.Abs(delta.y)) {
                m_RotationSpeed = -delta.x;
            // YPOS
            } else {
                TargetY = TargetY - (delta.y / 1000);
            }

        }
    }

    void OnScroll(float delta)
    {
        TargetZ = TargetZ + delta;
    }

    public void DelegateDrag(Vector2 delta)
    {
        OnDrag(delta);
    }

    private float GetInertiaAttenuation()
    {
        if(Input.touchCount == 0 && !Input.GetMouseButton(0)) {
            return m_InertiaFreeAttenuation;
        }
        return m_InertiaConstraintAttenuation;
    }

}
