using UnityEngine;

/// <summary>
/// Has no behaviour of its own here.
/// </summary>
public class TileMap : MonoBehaviour {


    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }
}
