/*
 * Turns the player and tilts its camera with touch drags on the right half of the screen. Update
 * reads the drag delta of the last such touch and scales it. FixedUpdate then adds the yaw to the
 * body's rotation and subtracts the pitch from an accumulated camera angle held between -10 and 30
 * degrees.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{ 
    public Camera cam;
    Vector3 rotation;
    Vector3 velocity;
    private Rigidbody rb;

    
    private float CameraRotation = 0f;
    private float CurrentCameraRotation = 0f;
    [SerializeField]
    private float looksensitivity = 0.5f;

    Animator animator;

    float _yRot, _xRot;

    GameObject Canvas;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();

        animator = GetComponent<Animator>();

    



    }

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount > 0)
        {
            
            for (int i = 0; i < Input.touchCount; i++)
            {

                // Touches on the left half are skipped, and a later qualifying touch overwrites an
                // earlier one.
                if(Input.GetTouch(i).position.x > Screen.width / 2)
                {
                    _yRot = Input.GetTouch(i).deltaPosition.x;
                    _xRot = Input.GetTouch(i).deltaPosition.y;

                    Debug.Log(i);
                }

                
              
                
            }
            
        }
        else
        {
            _yRot = 0;
            _xRot = 0;
        }

        // The delta is scaled by sensitivity and by the square of the frame time. For example, a
        // 20 pixel drag at 0.5 sensitivity with 0.02 second frames gives 20 × 0.5 × 0.0004 = 0.004
        // degrees.
        rotation = new Vector3(0, _yRot, 0) * looksensitivity * Time.deltaTime * Time.deltaTime;

        CameraRotation = _xRot * looksensitivity * Time.deltaTime * Time.deltaTime;


        CameraRotation = Mathf.Clamp(CameraRotation, -30, 30);
        
    }
    private void FixedUpdate()
    {
       
        CurrentCameraRotation -= CameraRotation;
        CurrentCameraRotation = Mathf.Clamp(CurrentCameraRotation, -10, 30);

        cam.transform.localEulerAngles = new Vector3(CurrentCameraRotation, 0, 0);
        transform.eulerAngles += rotation;

        



    }
}
