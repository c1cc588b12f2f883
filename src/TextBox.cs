/*
 * Draws text with a fixed grid of sprite letters. initialize runs once and builds a
 * character-to-sprite map from Key and Sprites, plus a Height × Width grid of child
 * SpriteRenderers. Setting MahString blanks every cell and lays the text out with word wrap, using
 * '|' as a forced line break. With HideDisplay set, the cells are hidden first, and Update then
 * reveals one cell every LetterShowTime, row by row in creation order.
 */
using UnityEngine;
using System.Collections.Generic;

public class TextBox : MonoBehaviour {
    private string text = string.Empty;
    public Sprite[] Sprites;
    public string Key;
    public float LineHeight;
    public int Align;
    public float CharacterWidth;
    public string MahString {
        get { return text; }
        set {
            // Initialising here allows a set before Awake has run.
            if (!init) { initialize(); }
            text = value;
            UpdateText();
        }
    }

    private void UpdateText() {
        bool pageBreak = true;
        int textIndex = 0;
        if (HideDisplay) {
            LetterShowIndex = 0;
            LetterShowProgress = 0;
        } else {
            // When nothing is hidden, the reveal index starts past the end, so Update reveals
            // nothing.
            LetterShowIndex = Texters.Count;
            LetterShowProgress = LetterShowTime;
        }
        for (int i = 0; i < Texters.Count; i++) {
            // Blanking uses the space sprite, so Key must contain ' ' or this lookup throws.
            Texters[i].GetComponent<SpriteRenderer>().sprite = FontLookup[' '];
            if (HideDisplay) {
                Texters[i].SetActive(false);
            }
        }
        // Text past Height is not dropped: each pass restarts at line 0 and writes the rest over
        // the earlier letters.
        while (pageBreak) {
            Index++;

            pageBreak = false;
            bool spaceSkip = false;
            int line = 0;
            int lineChar = 0;
            for (int i = textIndex; i < text.Length; i++) {
                textIndex++;
                spaceSkip = false;
                // Characters not in Key and not '|' are skipped without taking a cell.
                if (FontLookup.ContainsKey(text[i]) || text[i] == '|') {
                    bool leSkip = false;
                    if (text[i] == '|') { spaceSkip = true; leSkip = true; }
                    if (!spaceSkip) {
                        if (Width > 0) {
                            // Wraps before a word that would reach Width, e.g. Width 10, column 7
                            // and a four-letter word starts a new line; a word too long for a
                            // whole line breaks where the line is full.
                            int breakSpot = text.IndexOfAny(" |".ToCharArray(), i);
                            if ((lineChar >= Width || lineChar > 0 && " |".IndexOf(text[i - 1]) >= 0) && (lineChar + (breakSpot - i) >= Width || (breakSpot == -1 && (lineChar + (text.Length - i) >= Width)))) {
                                spaceSkip = true;
                            }
                        }
                    }
                    if (spaceSkip) {                //move line!
                        line++;
                        // Height 0 turns off page breaks.
                        if (Height > 0 && line >= Height) { pageBreak = true; }

                        lineChar = 0;
                    }
                    if (!pageBreak) {
                        if (!leSkip) {
                            TextLookup[line][lineChar].GetComponent<SpriteRenderer>().sprite = FontLookup[text[i]];
                            TextLookup[line][lineChar].GetComponent<SpriteRenderer>().color = TextCOl;
                            lineChar++;
                        }
                    } else {
                        // Pulls back so the next pass restarts with the letter that did not fit.
                        if (!leSkip) { textIndex--; } 
                        break;
                    }
                }
            }
        }
    }
    private bool init = false;
    private Dictionary<char, Sprite> FontLookup;
    private Dictionary<int, List<GameObject>> TextLookup;
    private List<GameObject> Texters;
    public int Width;
    public int Height;
    public string StartString;
    public Color TextCOl = Color.white;
    public float LetterShowTime = 0.01f;
    private float LetterShowProgress;
    private int LetterShowIndex;
    public bool HideDisplay = true;
    /// <summary>
    /// Static, so the count is shared by every TextBox.
    /// </summary>
    private static int Index;

    private void initialize() {
        if (!init) {
            init = true;
            Texters = new List<GameObject>();
            FontLookup = new Dictionary<char, Sprite>();            //make our font lookup guide
            int spriteIndex = 0;
            foreach (char chr in Key) {
                // Key and Sprites pair up by position: Sprites needs at least Key.Length entries,
                // and a repeated character in Key throws on Add.
                FontLookup.Add(chr, Sprites[spriteIndex++]);
            }
            TextLookup = new Dictionary<int, List<GameObject>>();     //create all the letters, if there should be any
            for (int j = 0; j < Height; j++) {
                TextLookup.Add(j, new List<GameObject>());
                for (int i = 0; i < Width; i++) {
                    GameObject GG = new GameObject("Classy", typeof(SpriteRenderer));
                    GG.transform.parent = transform;
                    GG.transform.position = Vector3.zero;
                    if (Align == 0) {
                        // Align 0 runs rows right from the origin; Align 1 centres them, e.g.
                        // Width 10 and CharacterWidth 0.1 start at -0.5. Any other value leaves
                        // the cell at the world origin set above.
                        GG.transform.localPosition = new Vector3(i * CharacterWidth, j * -LineHeight, 0);
                    } else if (Align == 1) {
                        GG.transform.localPosition = new Vector3((i * CharacterWidth) - (.5f * (CharacterWidth * Width)), (j * -LineHeight), 0);
                    }
                    GG.GetComponent<SpriteRenderer>().sortingLayerName = "GUI";
                    GG.GetComponent<SpriteRenderer>().sortingOrder = 6;
                    TextLookup[j].Add(GG);
                    Texters.Add(GG);
                }
            }
            // The setter calls initialize again, but init is already set, so it only draws.
            if (!string.IsNullOrEmpty(StartString)) { MahString = StartString; }
        }
    }

    void Awake() {
        initialize();
    }
    void OnEnable() {
        // Redraws the current text, not StartString, which restarts the letter-by-letter reveal.
        if (!string.IsNullOrEmpty(StartString)) { MahString = text; }

    }

    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
        LetterShowProgress += Time.deltaTime;
        // At most one cell is revealed per frame, and progress is zeroed only when a cell is
        // shown.
        if (LetterShowProgress >= LetterShowTime && Texters.Count > 0) {
                if (LetterShowIndex < Texters.Count) {
                    Texters[LetterShowIndex].SetActive(true);
                    LetterShowProgress = 0f;
                }
                LetterShowIndex++;
        }
    }
}
