/*
 * A kid plays on his own, and when discovered runs a short talk-and-kick sequence with the player.
 * At stage 3 he is fixed on a final texture and only says a closing line.
 */
using UnityEngine;
using System.Collections;

public class Kid : MonoBehaviour {
	
	public string[] firstSentences;
	public string[] secondSentences;
	public Texture2D kidFinal;
	int state;
	
	GameController 	GC;
	Player player;
	AnimatedTextureExtendedUV anim;
	AudioSource[] audios;
	bool kidInSequence;
	bool kidPlaying;
	
	void Start () 
	{
		GC = GameObject.FindWithTag("GameController").GetComponent<GameController>();	
		player = GameObject.FindWithTag("Player").GetComponent<Player>();
		anim = GetComponent<AnimatedTextureExtendedUV>();
		audios = GetComponents<AudioSource>();
	}
	
	void Update()
	{
		// The window where the ceiling of Time.time is a multiple of 3 lasts one second, and so
		// does Play. A play starting just after 2 s ends just after 3 s, when the ceiling is 4, so
		// idle play repeats about every 3 s.
		if(Mathf.CeilToInt(Time.time) % 3 == 0 && !kidInSequence && !kidPlaying && state < 3)
		{
			Play();
		}
	}
	
	public void EventExe()
	{
		if(state < 3)
		{
			StartCoroutine(KidSequence());
		}
		else
		{
			GC.ShowMessage(secondSentences[3], 3f);
		}
	}
	
	/// <summary>
	/// Shows firstSentences[state], has the player kick, then shows secondSentences[state], with
	/// player control off for about 8 s. firstSentences needs three entries and secondSentences
	/// needs four.
	/// </summary>
	IEnumerator KidSequence()
	{
		kidInSequence = true;
		player.controllable = false;
		anim.UpdateValues(3,3,1,1,1);
		GC.ShowMessage(firstSentences[state],3f);
		yield return new WaitForSeconds(3f);
		player.Soccer();
		audios[0].Play();
		yield return new WaitForSeconds(2);
		if(state == 0)
		{
			audios[1].Play();
		}
		else
		{
			audios[2].Play();
		}
		GC.ShowMessage(secondSentences[state],3f);
		yield return new WaitForSeconds(3f);
		player.controllable = true;
		kidInSequence = false;
		Play();
	}
	
	public void UpgradeEvent(int state)
	{
		this.state = state;
		if(state == 3)
		{
			anim.enabled = false;
			// Resets scale and offset so the final texture is shown whole.
			renderer.material.SetTextureScale("_MainTex",new Vector2(1,1));
			renderer.material.SetTextureOffset("_MainTex",new Vector2(0,0));
			renderer.material.SetTexture("_MainTex",kidFinal);
		}
	}
	
	public void Play()
	{
		kidPlaying = true;
		audios[0].Play();
		StartCoroutine(Stop());
	}
	
	IEnumerator Stop()
	{
		anim.UpdateValues(0,0,15,15,0);
		yield return new WaitForSeconds(1f);
		anim.UpdateValues(0,0,1,1,1);
		kidPlaying = false;
	}
}
