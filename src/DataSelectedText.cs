/*
 * IDataEngine answer for a text-selection exercise: an option string plus a correctness flag.
 */
using UnityEngine;

public class DataSelectedText : IDataEngine {
	
	string option;
	bool success;
	
	public DataSelectedText(string option, bool success){
		this.option = option;
		this.success = success;
	}
	
	public bool GetIsSuccess ()
	{
		return success;
	}

	public string GetOptionText(){
		return option;
	}

}
