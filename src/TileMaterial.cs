using UnityEngine;

/// <summary>
/// Groups TileLayers under one identifier.
/// </summary>
public class TileMaterial : MonoBehaviour {
    public string UniqueIdentifier;
    public GameObject[] TileLayers;


    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }
}
