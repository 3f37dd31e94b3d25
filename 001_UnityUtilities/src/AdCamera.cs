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
        if (currentTranslation != translation)
        {
            currentTranslation = translation;
            // Turns a fixed 5 degrees about world up each time the touch input changes, not every
            // step it is held; direction.y of zero counts as positive.
            transform.RotateAround(point, new Vector3(0, 1, 0), 5 * ((direction.y >= 0 ? 1 : -1)));
        }
    }
}
