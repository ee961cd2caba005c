/*
 * Holds one card's texture, text and audio clip, set together by the constructor.
 */
using UnityEngine;

public class CardData
{
    public Texture Texture;
    public string Text;
    public AudioClip AudioFile;

    public CardData(Texture texture, string text, AudioClip audio)
    {
        Texture = texture;
        Text = text;
        AudioFile = audio;
    }
}
