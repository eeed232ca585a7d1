using UnityEngine;

public class PlayerController : MonoBehaviour
{ 
    public Camera cam;
    Vector3 rotation;
    Vector3 veloCity;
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

                if(Input.GetTouch(i).position.x > Screen.width / 2)
                {
                    int t = i;
                    if (t == Input.touchCount)
                    {
                        t--;
                    }
                    _yRot = Input.GetTouch(t).deltaPosition.x;
                    _xRot = Input.GetTouch(t).deltaPosition.y;

                    Debug.Log(t);
                }

                
              
                
            }
            
        }
        else
        {
            _yRot = 0;
            _xRot = 0;
        }

        Vector3 _rotation = new Vector3(0, _yRot, 0) * looksensitivity * Time.deltaTime * Time.deltaTime;

        rotation = _rotation;
        float CameraRotation = _xRot * looksensitivity * Time.deltaTime * Time.deltaTime;


        this.CameraRotation = CameraRotation;

        this.CameraRotation = Mathf.Clamp(this.CameraRotation, -30, 30);
        
    }
    private void FixedUpdate()
    {
       
        CurrentCameraRotation -= CameraRotation;
        CurrentCameraRotation = Mathf.Clamp(CurrentCameraRotation, -10, 30);

        cam.transform.localEulerAngles = new Vector3(CurrentCameraRotation, 0, 0);
        transform.eulerAngles += rotation;

        



    }
}
