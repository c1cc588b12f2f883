/*
 * Builds bitmap text out of sprite objects. Awake maps each character of Key to the sprite at the
 * same index in Sprites. CreateText places glyphs left to right from a start point. It wraps at
 * '|' or before a word that would overflow width, and starts a new page object once the line count
 * reaches height. Each page is a new GameObject named from a static counter shared by all
 * instances. The short overload passes -1 for both limits.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class SpriteText : MonoBehaviour {
    public Sprite[] Sprites;
    public string Key;
    private static int Index = 0;
    private Dictionary<char, Sprite> FontLookup;

    public float LineHeight;
    public float CharacterWidth;
    public GameObject Letter;

// Use this for initialization
	void Awake () {
        this.FontLookup = new Dictionary<char, Sprite>();
        int spriteIndex = 0;
        foreach (char c in Key)
        {
            
            // Key and Sprites are paired by position; a repeated character in Key makes Add throw,
            // and a Key longer than Sprites runs past the end of the array.
            this.FontLookup.Add(c, Sprites[spriteIndex++]);
        }
	}


    public GameObject[] CreateText(string text, Vector3 post, Color c, TextFlags tf, float width, float height, params TextParamater[] pars)
    {
        List<GameObject> pages = new List<GameObject>();
        bool NewPagePlease = true;
        // Position in text carried across pages, so each page resumes where the last one stopped.
        int textIndex = 0;
        
        while (NewPagePlease)
        {
            int curindex = Index++;
            GameObject page = new GameObject();

            page.name = "Text" + curindex;
            NewPagePlease = false;
            bool NewLine = false;
            int NewLineCount = 0;
            int lineChar = 0;

            for(int i = textIndex; i < text.Length; i++){
                textIndex++;
                NewLine = false;
                // Characters with no glyph, other than '|', are skipped and take up no space.
                if (FontLookup.ContainsKey(text[i]) || text[i] == '|')
                {
                    bool nlc = false;
                    if (text[i] == '|')
                    {
                        NewLine = true;
                        nlc = true;
                    }

                    if (!NewLine && width > 0)
                    {
                        // Finds the end of the current word. For example, with lineChar 8, a word
                        // ending 5 characters ahead, CharacterWidth 1 and width 12, (8 + 5) * 1 =
                        // 13 > 12 forces a break.
                        int IndexToTest = text.IndexOfAny(" |".ToCharArray(),i);
                        
                        // When no space or '|' remains, the rest of the string counts as the last
                        // word.
                        if (((lineChar + IndexToTest - i) * CharacterWidth > width) || (IndexToTest == -1 && (lineChar + text.Length - i) * CharacterWidth > width))
                        {
                            NewLine = true;
                        }
                        
                    }

                    if (NewLine)
                    {
                        NewLineCount++;
                        // With LineHeight 1 and height 3, the third break reaches 3 >= 3 and
                        // closes the page, so each page holds three lines.
                        if (height > 0 && NewLineCount * LineHeight >= height)
                        {
                            NewPagePlease = true;
                        }
                        lineChar = 0;
                    }
                    // Lines go downward from post: line n sits n * LineHeight below it.
                    Vector3 post2 = new Vector3(post.x + lineChar * CharacterWidth, post.y + NewLineCount * LineHeight * -1, post.z);
                    
                    if (!NewPagePlease)
                    {
                        if (!nlc)
                        {
                            GameObject a = Instantiate(this.Letter) as GameObject;
                        a.GetComponent<SpriteRenderer>().sprite = this.FontLookup[text[i]];
                        a.GetComponent<SpriteRenderer>().color = c;
                        a.transform.position = post2;
                        a.transform.parent = page.transform;
                        // A '|' never advances lineChar, since no glyph is placed for it.
                        lineChar++;
                        }
                    }
                    else
                    {
                        if (!nlc)
                            textIndex--;
                        break;
                    }
                }

            }
            pages.Add(page);
            
        }
        return pages.ToArray();
        
        
        
    }


    public GameObject CreateText(string text, Vector3 post, Color c, TextFlags tf)
    {
        // Negative limits turn off both wrapping and paging, so exactly one page comes back.
        return this.CreateText(text, post, c, tf, -1, -1)[0];
    }


	// Update is called once per frame
	void Update () {
	
	}
}
