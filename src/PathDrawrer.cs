/*
 * Sends a tracer from a start point along one of four directions and leaves pooled markers where
 * it turns. TracePath resets the tracer and its pool of MaxPathLength markers, and Update then
 * moves it at Speed units per second. On each trigger contact it probes ahead and, if blocked,
 * turns and drops a marker, which flashes over water. Once every pooled marker is placed, the next
 * blocked contact sets DaEnd and movement stops; BeGoneWithYe destroys the markers and the tracer.
 */
using UnityEngine;
using System.Collections.Generic;

public class PathDrawrer : MonoBehaviour {

    public GameObject PathTemplate;
    private Vector3 LastGoodPoint;
    private Vector2 LastPoint;
    public int FacingDirection;
    /// <summary>
    /// Pool of markers created once by TracePath and reused by later traces; PlaceMarker fills it
    /// in order through PathIndex.
    /// </summary>
    public List<GameObject> MyPath;
    private int PathIndex;
    /// <summary>
    /// Set when a marker is needed but the pool is used up; it stops Update from moving the tracer.
    /// </summary>
    private bool DaEnd;
    private float Speed = 1f;
    private int MaxPathLength = 18;

    //0 == up
    //1 == right
    //2 == down
    //3 == left

    //if there is something somewhere, change direction
    //if there is water, leave a flashy marker

    public GameObject IgnoreDis;

    public void TracePath(Vector3 Pos, Directional dirs)
    {
        // The pool is only built when empty, so repeated traces reuse the same 18 instances.
        if (MyPath == null || MyPath.Count == 0)
        {
            MyPath = new List<GameObject>();
            for (int g = 0; g < MaxPathLength; ++g)
            {
                MyPath.Add(Instantiate(PathTemplate) as GameObject);
            }
        }
        // Markers of an earlier trace are hidden until this one places them again.
        for (int g = 0; g < MyPath.Count; ++g)
        {
            MyPath[g].SetActive(false);
        }

        transform.position = Pos;
        LastGoodPoint = Pos;
        PathIndex = 0;
        DaEnd = false;

        // Directional's bits North, East, South and West become the facing codes 0 to 3.
        FacingDirection = System.Array.IndexOf(new Directional[] { Directional.North, Directional.East, Directional.South, Directional.West }, dirs);
        // If dirs is not exactly one of those four values, IndexOf gives -1, which RotFromFacing
        // maps to 0 degrees and DirectionVector to zero motion, so the tracer stays put.
        transform.rotation = Quaternion.Euler(new Vector3(0, 0, RotFromFacing()));


        LastPoint = Pos;
    }
    private void PlaceMarker()
    {

        if (PathIndex < MyPath.Count)
        {
            MyPath[PathIndex].transform.position = transform.position;
            MyPath[PathIndex].transform.rotation = Quaternion.Euler(new Vector3(0, 0, RotFromFacing()));
            LastPoint = transform.position;
            Collider2D[] resCheck = Physics2D.OverlapPointAll(transform.position);
            MyPath[PathIndex].SetActive(true);
            // Flash is cleared first because a pooled marker may still have it enabled from a
            // previous trace.
            MyPath[PathIndex].GetComponent<Flash>().enabled = false;
            for (int i = 0; i < resCheck.Length; ++i)
            {
                if (resCheck[i].gameObject.tag == "Water")
                {
                    MyPath[PathIndex].GetComponent<Flash>().enabled = true;
                }
            }
            PathIndex++;
        }
        else
        {
            DaEnd = true;
        }
    }

    public void BeGoneWithYe()
    {
        for (int mu = 0; mu < MyPath.Count; ++mu)
        {
            Destroy(MyPath[mu]);
        }
        Destroy(this.gameObject);
    }
    /// <summary>
    /// Maps the facing code to a z rotation, with right at 0 and up at +90; unknown codes get 0.
    /// </summary>
    private float RotFromFacing()
    {
        switch (FacingDirection)
        {
            case 0: return 90;
            case 1: return 0;
            case 2: return -90;
            case 3: return 180;
            default: return 0;
        }
    }
    private Vector2 DirectionVector(int ff)
    {
        switch(ff)
        {
            case 0: return Vector2.up;
            case 1: return Vector2.right;
            case 2: return Vector2.up * -1f;
            case 3: return Vector2.right * -1f;
            default: return Vector2.zero;
        }
    }
    /// <summary>
    /// Tries the left-hand turn first, then the right-hand turn, and reverses only when both sides
    /// are blocked. For example, facing up (0) it tries left (3), then right (1), else down (2). A
    /// facing of -1 matches no case and is left unchanged.
    /// </summary>
    private void SwitchDirection()
    {
        switch (FacingDirection)
        {
            case 0:
                if (!IsThereSomethingHere(3))
                {
                    FacingDirection = 3;
                }
                else if (!IsThereSomethingHere(1))
                {
                    FacingDirection = 1;
                }
                else
                {
                    FacingDirection = 2;
                }
                break;
            case 1:
                if (!IsThereSomethingHere(0))
                {
                    FacingDirection = 0;
                }
                else if (!IsThereSomethingHere(2))
                {
                    FacingDirection = 2;
                }
                else
                {
                    FacingDirection = 3;
                }
                break;
            case 2:
                if (!IsThereSomethingHere(1))
                {
                    FacingDirection = 1;
                }
                else if (!IsThereSomethingHere(3))
                {
                    FacingDirection = 3;
                }
                else
                {
                    FacingDirection = 0;
                }
                break;
            case 3:
                if (!IsThereSomethingHere(2))
                {
                    FacingDirection = 2;
                }
                else if (!IsThereSomethingHere(0))
                {
                    FacingDirection = 0;
                }
                else
                {
                    FacingDirection = 1;
                }
                break;
        }
    }
    private bool IsThereSomethingHere(int dor)
    {
        // Probes a circle of radius 0.06 centred 0.12 units out in direction dor, so only a small
        // spot just ahead on that side is tested.
        Collider2D[] cuz = Physics2D.OverlapCircleAll((Vector2)transform.position + (DirectionVector(dor) * .12f), 0.06f);
        bool gotcha = false;
        for (int h = 0; h < cuz.Length; ++h)
        {
            // Water blocks only sideways or backward probes: the tracer crosses water straight
            // ahead but will not turn into it.
            if (cuz[h].gameObject.tag == "Water" && dor != FacingDirection)
            {
                gotcha = true;
                break;
            }
            if (cuz[h].gameObject.tag == "Wall")
            {
                gotcha = true;
                break;
            }
            if (cuz[h].gameObject.tag == "Block")
            {
                gotcha = true;
                break;
            }
            // A SwapGate blocks only while its collider is solid, not while it is a trigger.
            if (cuz[h].gameObject.tag == "SwapGate" && !cuz[h].isTrigger)
            {
                gotcha = true;
                break;
            }
        }
        return gotcha;
    }
    private float Nearest(float GridSize, float V)
    {
        return (V / GridSize + 0.5f) * GridSize;
    }

    /// <summary>
    /// Any trigger contact causes a probe, not just contact with a blocker; if the way ahead is
    /// clear, nothing changes.
    /// </summary>
    void OnTriggerEnter2D(Collider2D cols)
    {
        if (IsThereSomethingHere(FacingDirection))
        {
            SwitchDirection();
            transform.rotation = Quaternion.Euler(new Vector3(0, 0, RotFromFacing()));
            PlaceMarker();
        }
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (!DaEnd)
        {
            LastGoodPoint = transform.position;
            transform.position += (Vector3)DirectionVector(FacingDirection) * Speed * Time.deltaTime;
        }
    }
}
