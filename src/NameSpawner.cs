/*
 * Spawns the strings in Names as rows of letter objects, one name per interval once Reset is
 * called. Letters come from a pool that Queme refills and that OnDisable destroys. Awake maps each
 * character to a sprite.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class NameSpawner : MonoBehaviour {
	public GameObject sample;
	public GameObject SplodeCounter;
	public Sprite[] Sprites;
	public string[] Names;
	public string LetterKey;
	public string Key;
	private int CurName;
	private bool BeginSpawningNames;
	private float initnamspawndelay;
	private float spawndelay;
	public float namspawndelay= 6f;
	private float betweendelay  = 1.66f;//3.33 seconds  for an up and down
	static int Index=0;
	private Queue<GameObject> Pool;
	private Dictionary<char,Sprite> LetterLookie;

	void Awake()
	{
	// Key[i] pairs with Sprites[i]; a repeated character in Key throws from Dictionary.Add.
	LetterLookie = new Dictionary<char,Sprite>();
	int i =0;
	foreach( char c in Key)
	{
		LetterLookie.Add(c, Sprites[i++]);
	}}
	/// <summary>
	/// Returns Succeeded unconditionally.
	/// </summary>
	public ChallengeStates HowdTheyDo()
	{
		return ChallengeStates.Succeeded;
	}
	public void Isploded()
	{
		SplodeCounter.GetComponent<NumberDisplay>().Number++;
	}
	void Start () {
		Pool = new Queue<GameObject>();
		initnamspawndelay = namspawndelay;
	}
	public void Queme(GameObject gg)
	{
		
		gg.SetActive(false);
		Pool.Enqueue(gg);
	}
	void OnDisable()
	{
		if(Pool!=null)
		{
		while (Pool.Count > 0)
        	{
    		    Destroy(Pool.Dequeue());
    		}}
		}
	void Dust(char c, Vector3 p)
	{

		GameObject cur=null;
		
		if(Pool.Count>0)
		{
			cur = Pool.Dequeue();
			// LetterLookie[c] throws for any character not in Key.
			cur.GetComponent<LetterMover>().Reposition(LetterLookie[c],p);
			cur.SetActive(true);
		}else
		{
		cur = (GameObject) Instantiate(sample,p,transform.rotation);
		LetterMover l = cur.GetComponent<LetterMover>();
		// Only new instances get NameMaster set; pooled ones keep theirs.
		l.NameMaster=gameObject;
		l.Reposition(LetterLookie[c],p);
		}
	}
	public void Reset()
	{
		namspawndelay = initnamspawndelay;
		BeginSpawningNames=true;
		spawndelay=0;

	}
	void SpawnName()
	{
		if(CurName<Names.Length)
		{

				
				// Five letters start at -.5 with a .2 spacing: -.5, -.3, -.1, .1, .3. Spaces are
				// skipped but still keep their slot.
				float alinger = Names[CurName].Length*(-.1f);//center 'em. 
				
		for(int i =0; i<Names[CurName].Length; i++)
		{
			
			
			
			if(Names[CurName][i]!=' ')
			{
				Dust(Names[CurName][i],transform.position + new Vector3(alinger + i*.2f,0,0));
			}
		}
		// CurName never wraps, and Reset does not clear it, so once all names are spawned nothing
		// more appears.
		CurName++;
		}
	}
	void Update () {
	if(BeginSpawningNames)//dust those letters. 
		{
		spawndelay+=Time.deltaTime;
			if(spawndelay>=namspawndelay)
			{
				// The first name waits namspawndelay; every later one waits betweendelay.
				namspawndelay=betweendelay;
				spawndelay=0;
				SpawnName();
			}
		}
	}
}
