/*
 * Describes one hollow: Word is the text to drag, PositionTarget is where its correct target is
 * placed, and PositionFalseTarget is where its false target goes. All three are fixed by the
 * constructor and only read afterwards.
 */
using UnityEngine;

public class HollowItem
{
    private string word;
    private Vector3 positionTarget;
    private Vector3 positionFalseTarget;

    public HollowItem(string word, Vector3 positionTarget, Vector3 positionFalseTarget)
    {
        this.word = word;
        this.positionTarget = positionTarget;
        this.positionFalseTarget = positionFalseTarget;
    }

    public string Word
    {
        get
        {
            return word;
        }
    }

    public Vector3 PositionTarget
    {
        get
        {
            return positionTarget;
        }
    }

    public Vector3 PositionFalseTarget
    {
        get
        {
            return positionFalseTarget;
        }
    }
}
