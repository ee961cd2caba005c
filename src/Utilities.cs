/*
 * Provides list shuffling, random index orders, resource audio loading and a way to collect the
 * direct children of an object.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public static class Utilities
{
    public static List<int> GetNumberListRandom(int count)
    {
        List<int> num = new List<int>();
        for (int i = 0; i < count; i++)
        {
            num.Add(i);
        }
        ShuffleItems<int>(num);
        return num;
    }

    public static void ShuffleItems<T>(List<T> arr)
    {
        int n = 0;
        List<T> arr2 = new List<T>(arr);
        // Each slot takes a random element from the remaining copy, which is then removed, so
        // every element appears exactly once. For count 3, the result is a permutation of 0, 1 and
        // 2.
        for (int i = 0; i < arr.Count; i++)
        {
            n = UnityEngine.Random.Range(0, arr2.Count);
            arr[i] = arr2[n];
            arr2.RemoveAt(n);
        }
    }

    public static AudioClip getAudioClip(string pathAudio)
    {
        return (AudioClip)Resources.Load(pathAudio);
    }

    public static GameObject[] GetArrayFromParent(GameObject parent)
    {
        // Only direct children are collected, in transform order. Grandchildren are not included.
        GameObject[] items = new GameObject[parent.GetComponent<Transform>().childCount];
        int i = 0;
        foreach (Transform child in parent.GetComponent<Transform>())
        {
            items[i] = child.gameObject;
            i++;
        }
        return items;
    }
}
