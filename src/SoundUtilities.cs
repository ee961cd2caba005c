using UnityEngine;

/// <summary>
/// Spawns throwaway GameObjects with 2D AudioSources; only the last one with a custom name can be
/// force-destroyed.
/// </summary>
public static class SoundUtilities
{
    private const float SOUND2D = 0.0f;
    private static GameObject tempToDestroy;
    /// <param name="volume">Ranges from 0.0 to 1.0</param>
    //Para sonidos del proyecto
    public static AudioSource PlayClip2D(AudioClip clip, Vector3 position, float volume = 1.0f, string nameTempObject = "TempAudio", bool looping = false) 
	{
        GameObject tempGO = new GameObject(nameTempObject); 
		// Only custom-named objects are tracked, and each call overwrites the previous one, so
		// ForceDestroyAudio reaches just the latest.
		if (nameTempObject != "TempAudio")
        {
            tempToDestroy = tempGO;
        }
        tempGO.transform.position = position; // Set the position
        AudioSource aSource = tempGO.AddComponent<AudioSource>(); // Add an audio source
        aSource.spatialBlend = SOUND2D;
        aSource.clip = clip; // Define the clip
        aSource.volume = volume;
        aSource.loop = looping;
        aSource.Play(); // Start the sound
        // Looping sources are never auto-destroyed; the caller must stop or destroy them.
        if (looping == false)
        {
    	  Object.Destroy(tempGO, clip.length); // Destroy object after clip duration
        }
		return aSource; // return the AudioSource reference
	}
    public static void ForceDestroyAudio()
    {
        if (tempToDestroy != null)
            Object.Destroy(tempToDestroy); 
    }
    //Para sonidos de fuera del proyecto
    public static AudioClip GetAudioClip(string pathAudio)
    {
        // Path is relative to a Resources folder; the cast throws if the asset is not an
        // AudioClip.
        return (AudioClip)Resources.Load(pathAudio);
    }
}
