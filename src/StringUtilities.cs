/*
 * Inserts line breaks into text. Two methods measure the rendered width word by word, and one
 * counts characters.
 */
using UnityEngine;
using System;

public static class StringUtilities
{
    //For orthographic GUITexts
    public static void WrappingGuiText(GUIText guiText, float maxAreaWidth)
    {
        string[] words = guiText.text.Split(new char[] {' '});
        string finalString = string.Empty;
        Rect rectArea = new Rect();
        for (int i = 0; i < words.Length; i++)
        {
            // Each word is tried on the current text, and the full rendered width is measured. If
            // the very first word is too wide, the result starts with a line break.
            guiText.text = finalString + words[i] + " ";
            rectArea = guiText.GetScreenRect();
            if (rectArea.width > maxAreaWidth)
            {
                // A word that overflows starts a new line even if it alone is wider than
                // maxAreaWidth.
                finalString = finalString + "\n" + words[i] + " ";
            }
            else
            {
                finalString = guiText.text;
            }
        }
        guiText.text = finalString;
    }

    //For any string
    public static string WrappingString(string text, int charsPerLine)
    {
        string finalString = string.Empty;
        // Example with charsPerLine 5: "hello world" has a space at index 5, so it yields
        // "hello\n". The leading space stays in the remaining " world".
        while (text.Length > charsPerLine)
        {
            if (text[charsPerLine] == ' ')
            { // Next char is space!
                finalString = finalString + text.Substring(0, charsPerLine) + "\n";
                text = text.Remove(0, charsPerLine); //Remove the Part of the string we've already added
            }
            else
            { //We need a new Line-Break!
                // A space at index 0 counts as no space, so the line is cut hard at charsPerLine.
                int space = text.Substring(0, charsPerLine).LastIndexOf(' ');
                if (space <= 0)
                    space = charsPerLine;
                finalString = finalString + text.Substring(0, space) + "\n";
                text = text.Remove(0, space);
            }
        }
        return finalString + text;
    }

    public static void WrappingTextMesh(TextMesh mesh, float maxWidth)
    {
        string[] words = mesh.text.Split(new char[] {' '});
        string finalString = string.Empty;
        for (int i = 0; i < words.Length; i++)
        {
            mesh.text = finalString + words[i] + " ";
            if (mesh.GetComponent<Renderer>().bounds.size.x > maxWidth)
            {
                finalString = finalString + "\n" + words[i] + " ";
            }
            else
            {
                finalString = mesh.text;
            }
        }

        mesh.text = finalString;
    }

    public static bool GetBoolean(string value)
    {
        // Only the exact, case-sensitive "yes" gives true. Null, "Yes" and anything else give
        // false.
        return ((value == "yes") ? true : false);
    }
}
