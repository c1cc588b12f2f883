/*
 * Holds one tile layer's sprite, sorting order and colour, along with arrays of required inside
 * and outside directions. Start copies the sprite, order and colour from an attached
 * SpriteRenderer, but only when no sprite was assigned.
 */
using UnityEngine;

public class TileLayer : MonoBehaviour {
    public Directional[] InsideRequired;
    public Directional[] OutsideRequired;
    public bool Inside = false;
    public bool KnockOut = false;
    public Sprite MahColors;
    public int Order;
    public Color Adjust;
    private Directional InsideReq;
    private Directional OutsideReq;
    // Use this for initialization
    void Start() {
        if (MahColors == null) {
            SpriteRenderer me = GetComponent<SpriteRenderer>();
            if (me != null) {
                MahColors = me.sprite;
                Order = me.sortingOrder;
                Adjust = me.color;
            }
        }
    }

    // Update is called once per frame
    void Update() {
    }
}
