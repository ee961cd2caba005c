/*
 * Plays a randomly chosen spoken success or fail clip in the current language as a 2D sound.
 */
using UnityEngine;

public static class RandomSounds{

	static string[] failSound = new string[]{"fallo/cuenta_tres_antes","fallo/has_estado_cerca","fallo/sigue_intentando","fallo/uh_frio","fallo/uy_casi","fallo/vamos_tu_puedes"};
	static string[] successSound = new string[]{"acierto/bien_hecho","acierto/bravo", "acierto/eres_genio","acierto/excelente", "acierto/lo_conseguiste","acierto/maravilloso"};
	
	public static void PlayFail()
	{
		PlaySoundResult (failSound);
	}
	
	public static void PlaySuccess()
	{
		PlaySoundResult (successSound);
	}
	
	static void PlaySoundResult(string[] sounds)
	{
		// Integer Random.Range excludes the upper bound, so any of the six entries, index 0 to 5,
		// can be picked.
		int indexSound = UnityEngine.Random.Range (0, sounds.Length);
		FenteVioManager manager = FenteVioManager.Instance;
		
		// Path is "sounds/", the lowercased language, "/resultado/", then the chosen entry.
		SoundUtilities.PlayClip2D(Utilities.getAudioClip("sounds/"+manager.GetLanguageStr().ToLower()+"/resultado/" + sounds[indexSound]), Vector3.zero, 1f, "TempAudio", false);
	}
	
}
