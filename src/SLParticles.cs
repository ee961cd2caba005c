/*
 * Looks up the ParticleSystem on this object at Start, only logging an error if none exists, and
 * offers private play, stop and clear calls on it.
 */
using UnityEngine;

public class SLParticles : MonoBehaviour {
	private ParticleSystem mParticleSys;
	
	void Start () {	
		mParticleSys = gameObject.GetComponent<ParticleSystem>();
		if(mParticleSys == null)
		{
			Debug.LogError("Incorrect usage of SLParticles. Apply it to ParticleSystem objects! Object name is " + gameObject.name);
		}
	}
	
	void Update () {
	}
	
	void playParticles()
	{
		mParticleSys.Play();
	}
	
	void stopParticles()
	{
		mParticleSys.Stop();
	}
	
	void clearParticles()
	{
		mParticleSys.Clear();
	}
}
