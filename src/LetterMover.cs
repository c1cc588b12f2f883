/*
 * Moves a letter sprite upward until 20 seconds pass or it is hit, then passes it to
 * NameSpawner.Queme on NameMaster. Reposition sets its sprite and position and restarts its timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class LetterMover : MonoBehaviour
{
    public GameObject NameMaster;
    float lifeprog;

    float lifetime = 20;

    public void Reposition(Sprite spr,Vector3 pos)
    {
        GetComponent<SpriteRenderer>().sprite =spr;
        // DustBurster gets the same sprite, so the burst matches the letter shown.
        GetComponent<DustBurster>().WithThis = spr;
        transform.position = pos;
        lifeprog = 0;
    }
    public void GetHit()
    {
        GetComponent<DustBurster>().Burst();
        NameMaster.GetComponent<AudioSource>().Play();
        NameMaster.GetComponent<NameSpawner>().Isploded();
        NameMaster.GetComponent<NameSpawner>().Queme(this.gameObject);
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Rises 0.333 units per second, about 6.7 units over a full 20-second life.
        transform.position += new Vector3(0, 0.333f, 0) * Time.deltaTime;
        lifeprog += Time.deltaTime;
        if(lifeprog>=lifetime)
        {
            // Runs every frame past the lifetime until Reposition resets lifeprog.
            NameMaster.GetComponent<NameSpawner>().Queme(this.gameObject);
        }
    }
}
