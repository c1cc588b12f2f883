using UnityEngine;

public class GraphPoint : MonoBehaviour {


	//Line, Next Dot, and Dot and passed in so we can do things all trichy and that
	public GameObject Line;
	public GameObject NextDot;
	public bool Last;
	public GameObject Dot;
	public float Value; //In aboslute most
	public bool arrived;

	public float YScale = 0.72f;
	public float GraphMax = 1f;
	public float displayrate = 10f;

	private float DisplayingOf;

	// Use this for initialization
	void Start () {
		// The last point has no following dot, so its line is hidden.
		if (Last)
			Line.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetColor(Color c){
		Line.GetComponent<SpriteRenderer>().color = new Color(0.7f*c.r, 0.7f*c.g, 0.7f*c.b, 1f);
		Dot.GetComponent<SpriteRenderer>().color = c;
	}

	public void UpdateDot(){

		// The dot climbs at displayrate units per second until it reaches Value, then holds.
		if (!arrived || DisplayingOf < Value){

			DisplayingOf += Time.deltaTime*displayrate;
			if (DisplayingOf >= Value){
				DisplayingOf = Value;
				arrived=true;
			}
			// Height is 0.72 times the share of GraphMax above the parent; Value 0.5 with GraphMax
			// 1 puts the dot 0.36 up.
			Dot.transform.position = new Vector3(Dot.transform.position.x, 0.72f * DisplayingOf/GraphMax + this.transform.parent.position.y, Dot.transform.position.z);//723 and 1 serves as controllers for both ya know
		}

	}

	public void UpdateLine (){
		if (!Last){
			Vector2 Vec = NextDot.transform.position - Dot.transform.position;
			// 57.295779513 converts radians to degrees.
			float Calc = Mathf.Atan2(Vec.y, Vec.x)*57.295779513f;
			Line.transform.rotation = Quaternion.AngleAxis(Calc, Vector3.forward);
			Line.transform.position = (Dot.transform.position+NextDot.transform.position)*0.5f;
			// Times 100 sizes the line sprite to the gap between dots, as the Hill borders do.
			Line.transform.localScale = new Vector3(Vec.magnitude*100, 1, 1);
		}
	}
}
