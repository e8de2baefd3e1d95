/*
 * Rotates this object by single-finger touch drags while isrotating is true, and eases it back to
 * the identity rotation once isrotating is cleared.
 */
using UnityEngine;

public class GameObjectRotating : MonoBehaviour
{

    public bool isrotating;
    private Transform gunTransform;
    private float rotSpeed = 0.1f;
    Quaternion _targetRotation = Quaternion.identity;
    void Start()
    {
        isrotating = true;
        _targetRotation = Quaternion.Euler(0, 0, 0);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount > 0 && isrotating)
        {
            // Drag pixels are scaled by 0.1 and converted to radians; for example, a 50-pixel
            // horizontal drag gives 5 × Deg2Rad ≈ 0.087.
            float rotX = Input.GetTouch(0).deltaPosition.x * rotSpeed * Mathf.Deg2Rad;
            float rotY = Input.GetTouch(0).deltaPosition.y * rotSpeed * Mathf.Deg2Rad;
            transform.RotateAround(Vector3.up, -rotX);
            transform.RotateAround(Vector3.right, rotY);
        }

        if (!isrotating)
        {
            // The rotation turns at most 100 degrees per second toward the target.
            transform.rotation = Quaternion.RotateTowards(transform.rotation, _targetRotation, 100.0f * Time.deltaTime);
        }
    }
}
