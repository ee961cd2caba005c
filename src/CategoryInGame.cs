/*
 * Maps a category or bonus option id to localized text from a dictionary supplied by the caller,
 * and builds the audio path for that option in the current language.
 */
using System;
using System.Collections.Generic;

public class CategoryInGame{

	Dictionary<string, string> localizeTexts;
	string pathAudios;
	
	public CategoryInGame (Dictionary<string,string> localizeTexts)
	{
	
		this.localizeTexts = localizeTexts;
		FenteVioManager manager = FenteVioManager.Instance;
		// Computed once in the constructor, so a later language change is not reflected; the
		// language string is lowercased, so "EN" would give "sounds/en/otros/".
		pathAudios = "sounds/" + manager.GetLanguageStr ().ToLower () + "/otros/";
	
	}
	
	public Message GetMessage(string idOption){
	
		string text = string.Empty;
		string pathAudio = string.Empty;
		// The audio path is built for any id, even one with no matching case; "X2" gives
		// pathAudios followed by "X2Won".
		pathAudio = pathAudios + idOption + "Won";

				
		// Ids with no case leave the text empty; a listed id whose key is absent from the
		// dictionary throws KeyNotFoundException.
		switch(idOption){
			
		case "Accesory": text = localizeTexts["BonusAccessory"];
				break;
		
		case "LostTurn": text = localizeTexts["BonusLostTurn"];
				break;

		case "X2": text = localizeTexts["BonusX2"];
				break;
		
		case "Animals": text = localizeTexts["CategoryAnimals"];
				break;

		case "Body": text = localizeTexts["CategoryBody"];
				break;

		case "Cooking": text = localizeTexts["CategoryCooking"];
				break;

		case "Letters": text = localizeTexts["CategoryLetters"];
				break;

		case "Music": text = localizeTexts["CategoryMusic"];
				break;

		case "Numbers": text = localizeTexts["CategoryNumbers"];
				break;

		case "Travels": text = localizeTexts["CategoryTravels"];
				break;
		
		}
		return new Message(text, pathAudio);
		
		}

	/// <summary>
	/// Returns a label only for the seven categories; bonus ids such as "X2" or "LostTurn" get an
	/// empty string.
	/// </summary>
	public string GetCategoryName(string idOption){
		
		string text = string.Empty;
		switch(idOption){

		case "Animals": text = localizeTexts["LabelAnimals"];
			break;
			
		case "Body": text = localizeTexts["LabelBody"];
			break;
			
		case "Cooking": text = localizeTexts["LabelCooking"];
			break;
			
		case "Letters": text = localizeTexts["LabelLetters"];
			break;
			
		case "Music": text = localizeTexts["LabelMusic"];
			break;
			
		case "Numbers": text = localizeTexts["LabelNumbers"];
			break;	
			
		case "Travels": text = localizeTexts["LabelTravels"];
			break;
			
		}

		return text;
	}
	
}
