/*
 * IDataEngine answer for an image-drag exercise: it carries an image name and whether it is
 * correct, and has no option text.
 */
using UnityEngine;

public class DataDragImagesToImage : IDataEngine {

	bool success;
	string nameImage;

	public DataDragImagesToImage(string nameImage, bool success){
		this.nameImage = nameImage;
		this.success = success;
	}

	public string GetOptionText(){
		return string.Empty;
	}

	public string GetPathImage ()
	{
		return nameImage;
	}

	public bool GetIsSuccess ()
	{
		return success;
	}

}
