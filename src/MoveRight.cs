using UnityEngine;

public class MoveRight : MonoBehaviour
{
    // Start is called before the first frame update
    public float Speed = 1;
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
        // Scaling by deltaTime makes Speed world units per second, at any frame rate.
        transform.position += transform.right * Speed * Time.deltaTime;
    }
}
