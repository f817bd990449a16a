/*
 * Writes the same string to two Text components so they always match.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextDisplay : MonoBehaviour {
    public Text textA;
    public Text textB;
	
	public void SetText(string text)
    {
        textA.text = text;
        textB.text = text;
    }
}
