/*
 * Read-only pair of a text and an audio path, as built by CategoryInGame.GetMessage.
 */
using UnityEngine;

public class Message {

	string text;
	string pathAudio;

	public Message(string text, string pathAudio){
		this.text = text;
		this.pathAudio = pathAudio;
	}

	public string Text{
		get{return text;}
	}

	public string PathAudio{
		get{return pathAudio;}
	}	
}
