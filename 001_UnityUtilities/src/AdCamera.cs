using UnityEngine;

public class AdCamera : MonoBehaviour {
    public SimpleTouchPad touchPad;

    public GameObject target;
    public float rotationSpeed = 10;
    public float speed = 10;
    private float currentTranslation;
    private Vector3 point;

    // Use this for initialization
    void Start () {
        // The target position is read only once, so later movement of the target is not followed.
        point = target.transform.position;
        transform.LookAt(point);
    }

    void FixedUpdate()
    {
        Vector2 direction = touchPad.GetDirection();
        float translation = direction.y * speed;
        currentTranslation = translation;
        if (translation != 0)
        {
            // Turns about world up every step the pad is held, at translation degrees a second in
            // the drag's direction; a released pad leaves the camera where it is.
            transform.RotateAround(point, new Vector3(0, 1, 0), translation * Time.fixedDeltaTime);
        }
    }
}
