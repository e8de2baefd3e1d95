/*
 * Logs which listed guns are active at start, then every frame slides two scope objects between
 * two anchor transforms according to changeLocsCOPE. When it is true, the new scope items are
 * shown and moved toward the old anchor while the old scope moves to the new anchor. When it is
 * false, the new items are hidden and both objects head back.
 */
using UnityEngine;

public class GunProperties : MonoBehaviour
{
    public GameObject[] activeGunIs;
    private GameObject index;
    private float speed = 3.5f;
    public Transform newLocationScope;
    public Transform oldLocationScope;

    public bool changeLocsCOPE;

    public GameObject oldScope;
    public GameObject newScopeItems;
     void Start()
    {
        changeLocsCOPE = false;
        

        for (int index = 0; index < activeGunIs.Length; index++)
        {
            if (activeGunIs[index].activeInHierarchy)
            {
                Debug.Log("active gun is " + activeGunIs[index].name);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

      
        if (changeLocsCOPE)
        {
            newScopeItems.SetActive(true);
            // Lerp by speed × deltaTime covers a fixed fraction of the remaining distance each
            // frame, e.g. about 3.5 / 60 ≈ 0.058 at 60 fps, so the motion slows as it nears the
            // anchor.
            newScopeItems.transform.position = Vector3.Lerp(newScopeItems.transform.position, oldLocationScope.position, speed * Time.deltaTime);
            oldScope.transform.position = Vector3.Lerp(oldScope.transform.position, newLocationScope.position, speed * Time.deltaTime);
        }
      
        if (!changeLocsCOPE)
        {
            newScopeItems.SetActive(false);
            newScopeItems.transform.position = Vector3.Lerp(newScopeItems.transform.position, newLocationScope.position, speed * Time.deltaTime);
            oldScope.transform.position = Vector3.Lerp(oldScope.transform.position, oldLocationScope.position, speed * Time.deltaTime);
        }
    }
}
