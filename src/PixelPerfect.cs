using UnityEngine;

public class PixelPerfect : MonoBehaviour {

    private float unitsPerPixel;
    public float textureSize = 100f; //if the pixels are 32x, put this to 32
	// Use this for initialization
	void Start () {
        unitsPerPixel = 1f / textureSize;
        // Half-screen height in units, scaled by 0.25; at 1080 pixels with size 100 this gives
        // 1.35.
        Camera.main.orthographicSize = ((Screen.height / 2f) * unitsPerPixel) * 0.25f;
	}
}
