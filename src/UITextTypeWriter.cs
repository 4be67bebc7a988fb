using UnityEngine;
using UnityEngine.UI;

public class UITextTypeWriter : MonoBehaviour
{
    public Text label;
    public float delay = 0.05f;
    string fullText = "";

    /// <summary>
    /// Types the text one character at a time; a new call starts over.
    /// </summary>
    public void StartTyping(string text)
    {
        CancelInvoke("TypeNext");
        fullText = text;
        label.text = "";
        InvokeRepeating("TypeNext", delay, delay);
    }

    void TypeNext()
    {
        label.text = fullText.Substring(0, label.text.Length + 1);
        if (label.text.Length == fullText.Length)
            CancelInvoke("TypeNext");
    }
}
