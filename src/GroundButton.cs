using UnityEngine;

//Apparently originally used, now an insignificant script.
public class GroundButton : MonoBehaviour {

}
