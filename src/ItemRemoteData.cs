/*
 * Holds four strings for one item (an image, a description and two store links), each set once
 * through the constructor.
 */
using UnityEngine;

//stores the remote data of a item
public class ItemRemoteData {

	public string image;
	public string description;
	public string linkAppStore;
	public string linkGooglePlay;

	public ItemRemoteData(string lImage, string lDescription, string lLinkAppStore, string lLinkGooglePlay)
	{
		image = lImage ;
		description = lDescription ;
		linkAppStore = lLinkAppStore ;
		linkGooglePlay = lLinkGooglePlay ;
	}

}
