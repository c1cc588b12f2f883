using UnityEngine;

public class TrackingCam : MonoBehaviour
{
	public GameObject TrackingObject;				// The object to track
	public Vector2 Bounds;							// The bounds in which to track

	private float SnapDistance = .48f;			// The distance the snapper should snap at
	private float SnapRate = .01f;				// The rate at which the snapping factor increases as the target moves away from the snap distance
	private bool SnapOnce;						// Whether not to snap only once (Whether or not to constantly track)
	
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
		if(TrackingObject != null)
		{
			Vector2 TC = transform.position;					// The camera's position
			Vector2 pulldif = TrackingObject.transform.position - transform.position;		// The offset from the camera to the tracked object
			// Targets 500 units or more away are dropped rather than chased, so a teleported or
			// far-off object cannot yank the camera across the map.
			if(pulldif.magnitude < 500)
			{
				
				if(pulldif.magnitude > SnapDistance)			// If the target is far away enough from the camera, snapp towards it
				{
					// The pull grows with squared distance, so far targets are closed on quickly;
					// e.g. offset 1 gives 1 * .01 * 2 = .02 per frame, offset 2 gives 2 * .01 * 5
					// = .1. It never steps past the target.
					TC += pulldif * Mathf.Min(1f, SnapRate * (1 + pulldif.sqrMagnitude));
				}
				// Stop camera at the bounds
				if(TC.x > Bounds.x)
				{
					TC.x = Bounds.x;
				}else if(TC.x < -Bounds.x)
				{
					TC.x = -Bounds.x;
				}
				if(TC.y > Bounds.y)
				{
					TC.y = Bounds.y;
				}else if(TC.y < -Bounds.y)
				{
					TC.y = -Bounds.y;
				}
				SnapOnce = false;
				
				// Truncates x and y toward zero to a multiple of .001 and keeps the camera's own
				// z.
				transform.position = new Vector3(TC.x - (TC.x % .001f),TC.y - (TC.y % .001f),transform.position.z);
			}else{
				// Stop tracking the object because it is too far away
				TrackingObject = null;
			}
		}
	}
}
