using UnityEngine;

/// <summary>
/// Holds sprite and sorting-layer data only; it has no behaviour of its own.
/// </summary>
public class LevelTile : MonoBehaviour {
	public Sprite MainTile;
	public Sprite[] InsideBorder;
	public Sprite[] OutsideBorder;
	public int LayerCatergory;
	public int OutsideBorderLayer;
	public int InsideBorderLayer;
	public int MainLayer;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
