/*
 * Starts every child particle system with a shared delay and destroys the object once none of them
 * is alive. The first check waits for the longest duration plus the delay, then repeats at that
 * same interval.
 */
using UnityEngine;
using System.Collections;

public class ParticleAutoDestroy : MonoBehaviour 
{
	float f_TimeToWait;
	public ParticleSystem[] a_PS;
	bool b_ReadyToStart;
	
	void Awake()
	{
		a_PS = GetComponentsInChildren<ParticleSystem>();
	}
	
	void Start()
	{
	}

	public void Setup(float _delay = 0)
	{
		float maxDuration = 0;
		
		for(int i = 0; i < a_PS.Length; i++)
		{
			a_PS[i].startDelay = _delay;
			
			if (maxDuration < a_PS[i].duration)
				maxDuration = a_PS[i].duration;
		}
			
		// Durations of 1.5 s and 2 s with a 0.5 s delay give a 2.5 s wait between checks.
		f_TimeToWait = maxDuration + _delay;
		
		StartCoroutine("DestroyWhenDead");
		
		for(int i = 0; i < a_PS.Length; i++)
		{
			a_PS[i].Play(true);
		}
	}
	
	IEnumerator DestroyWhenDead()
	{	
		while(true)
		{
			yield return new WaitForSeconds(f_TimeToWait);
			
			int deadcount = 0;
			for(int i = 0; i < a_PS.Length; i++)
			{
				// Systems destroyed elsewhere count as dead, and IsAlive(true) also includes each
				// system's children.
				if (a_PS[i] == null || !a_PS[i].IsAlive(true))
				{
					deadcount++;
				}
			}
			
			if (deadcount == a_PS.Length)
			{
				Destroy(gameObject);
				break;
			}
		}
	}
}
