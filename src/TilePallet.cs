using UnityEngine;

/// <summary>
/// Holds the set of available TileMaterials.
/// </summary>
public class TilePallet : MonoBehaviour {
    public GameObject[] TileMaterials;
    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }
}
