using UnityEngine;

public class SetDusterColors : MonoBehaviour 
{
    public Color TheColor;
    public GameObject[] Dusters;
	// Use this for initialization
	void Start () 
    {
        for (int i = 0; i < Dusters.Length; i++)
        {
            Dusters[i].GetComponent<Duster>().ChangeColor = TheColor;
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
