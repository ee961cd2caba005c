/*
 * Picks one value at random, with probability proportional to its weight, using a single lazily
 * created System.Random shared by all calls.
 */
using UnityEngine;
using System;

public class Randomizator
{
	public class Item<T>
	{
		public T value;
		public float weight;

		public static float GetTotalWeight<T>(Item<T>[] p_itens)
		{
			float total = 0;
			foreach( Item<T> v in p_itens)
			{
				total += v.weight;
			}
			return total;
		}
	}

	static System.Random _randHolder;
	static System.Random _random
	{
		get
		{
			if (_randHolder == null) _randHolder = new System.Random();
			return _randHolder;
		}
	}

	// Escolhe um entre todos os itens (não necessariamente move ou remove nada)
	static public T PickOne<T>( Item<T>[] p_itens )
	{
		// Null or empty input yields default(T).
		if (p_itens == null || p_itens.Length == 0) return default(T);
		// Weights 1 and 3 give a draw in [0,4): a draw up to 1 picks the first value and the rest
		// pick the second. The final return covers a draw that float rounding leaves above the
		// last running sum.
		float randomv = (float)_random.NextDouble() * Item<T>.GetTotalWeight(p_itens);
		float tot = 0;
		for( int s = 0; s < p_itens.Length; s++ )
		{
			float v = p_itens[s].weight + tot;
			if (randomv <= v) {
				return p_itens[s].value;
			}
			tot = v;
		}
		return p_itens[p_itens.Length-1].value;
	}
}
