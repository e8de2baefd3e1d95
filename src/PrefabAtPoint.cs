/*
 * While the left mouse button is held, casts a ray from this object's camera through the cursor
 * and places a copy of the object where it hits, tilted to the surface, at most once every rate
 * seconds.
 */
using UnityEngine;

[System.Serializable]
public class PrefabAtPoint : MonoBehaviour {
    public Transform @object;
    public float rate;
    private float nextCopy;
    public void Update (){
        if (Input.GetKey("mouse 0")) {
            if (Time.time <= nextCopy) {
                return;
            }
             else {
                // The next allowed time is set before the raycast, so a click that hits nothing
                // still waits out the interval.
                nextCopy = Time.time + rate;
                var ray = GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray, out RaycastHit hit)) {
                    var rotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
                    Object.Instantiate(@object, hit.point, rotation);
                }
            }
        }
    }
}
