/*
 * IDataEngine answer for an image-selection exercise, holding the image name, whether it is
 * correct, and an option text returned by GetOptionText.
 */
using UnityEngine;

public class DataSelectedImage : IDataEngine {

	string text;
	bool success;
	string nameImage;



	public DataSelectedImage(string nameImage, bool success, string text){

		this.nameImage = nameImage;
		this.success = success;
		this.text = text;
	}

	
	public string GetPathImage ()
	{
		return nameImage;
	}
	
	public bool GetIsSuccess ()
	{
		return success;
	}

	public string GetOptionText(){
		return text;
	}

}
