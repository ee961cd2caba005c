using System.Collections;
using UnityEngine;

/// <summary>
/// Invoke with an argument: calls the named method of the behaviour's object with arg after delay
/// seconds (by SendMessage, so private methods are found too).
/// </summary>
public static class MonoBehaviourExtensions
{
	public static void Invoke(this MonoBehaviour behaviour, string method, object arg, float delay)
	{
		behaviour.StartCoroutine(InvokeAfterDelay(behaviour, method, arg, delay));
	}

	private static IEnumerator InvokeAfterDelay(MonoBehaviour behaviour, string method, object arg, float delay)
	{
		yield return new WaitForSeconds(delay);
		behaviour.SendMessage(method, arg);
	}
}
