// scrolls the UVs of the main texture on a material.

using UnityEngine;

[System.Serializable]
public class UVScroller_water : MonoBehaviour {
    public float scrollSpeed;
    public UVScroller_water() {
        scrollSpeed = 0.1f;
    }

    public void Update (){
        var offset = (Time.time * scrollSpeed);
        var renderer = GetComponent<Renderer>();
        // V scrolls twice as fast as U: after 10 s at speed 0.1, the offset is (0.5, 1).
        renderer.material.SetTextureOffset ("_MainTex", new Vector2(offset*0.5f, offset*1));
    }
}
