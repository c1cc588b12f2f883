using UnityEngine;

/// <summary>
/// An extra option for SpriteText.CreateText; none is read yet.
/// </summary>
public class TextParamater {

}
