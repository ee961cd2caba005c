/*
 * Downloads text from a URL in a coroutine started by Init, then dispatches DATA_LOADED carrying
 * the text, or LOAD_ERROR with no data when the request reports an error.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;

public class LoadURL : EventDispatcher 
{
	public const string DATA_LOADED = "dataLoaded";
	public const string LOAD_ERROR = "loadError";

	public void Init(string url)
	{
		StartCoroutine(LoadFromWeb(url));
	}

	private IEnumerator LoadFromWeb(string url)
	{
		WWW www = new WWW(url);

		yield return www;

		if(www.error == null)
		{
			Debug.Log("Data cargado " + www.data);
			SendData(www.data);
		}
		else
		{
			Debug.Log("ERROR: " + www.error);
			dispatch(LOAD_ERROR);
		}
		www.Dispose();
	}

	private void SendData(string data)
	{
		dispatch(DATA_LOADED, data);
	}
}
