/*
 * Orbits this transform around a target with the mouse, at a fixed distance. Start seeds yaw and
 * pitch from the current rotation, and each LateUpdate adds mouse deltas to them, clamps pitch and
 * rebuilds rotation and position.
 */
using UnityEngine;

[AddComponentMenu("BoneCracker Games/Realistic Car Controller/Camera/Orbit")]
public class RCC_CameraOrbit1 : MonoBehaviour {

    public Transform target;
    public float distance = 10.0f;
    public float xSpeed = 250.0f;
    public float ySpeed = 120.0f;
    public float yMinLimit = -20f;
    public float yMaxLimit = 80f;

    private float x = 0.0f;
    private float y = 0.0f;
    private bool overBlockedArea=false;
    /// <summary>
    /// Half-width in pixels of the square around a fixed screen point where mouse orbiting is
    /// suppressed.
    /// </summary>
    private float offset=60f; 


    // Use this for initialization
    void Start () 
    {
        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;
    }
    void LateUpdate () 
    {

        if(Input.mousePosition.x > 717-offset && Input.mousePosition.y > 247-offset
            && Input.mousePosition.x < 717+offset && Input.mousePosition.y < 247+offset)
        {
            overBlockedArea=true;
        }
        else{        
            overBlockedArea=false;
        }

        if (Input.mousePosition.x>200 && !overBlockedArea && target) 
        {
            x += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
            y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
            y = ClampAngle(y, yMinLimit, yMaxLimit);

            Quaternion rotation = Quaternion.Euler(y, x, 0);
            // Offsets the target position by distance along the rotated -Z axis. With both angles
            // zero and distance 10, the camera sits 10 units behind the target on Z.
            Vector3 position = rotation * new Vector3(0.0f, 0.0f, -distance) + target.position;

            transform.rotation = rotation;
            transform.position = position;
        }
    }
    
    static float ClampAngle(float angle, float min, float max) {
        if (angle < -360)
            angle += 360;
        if (angle > 360)
            angle -= 360;
        return Mathf.Clamp (angle, min, max);
    }
}
