/*
 * Runs the day cycle and shared game state. A timer ends each day with a fade sequence, and once
 * currDay reaches 6 the end of the day ends the game. Scene changes move teleporters, mute or
 * unmute music, and may bring in the girl depending on karma. OnGUI draws money, timed messages
 * and the replay prompt, and event scripts read and write money, eventProgression and
 * discoveredEventsToday here.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameController : MonoBehaviour 
{
	public 	bool	showAllGUI = true;
	/// <summary>
	/// Above 5 the girl can appear on a scene change; at 4 or 5 she appears briefly; at 3 or less
	/// she never does.
	/// </summary>
	public 	int		karma = 3;
	public 	int		discoveredEventsToday;

	/// <summary>
	/// Events writes its eventId slot here, TalkCounter writes slot 8 and the girl's first
	/// appearance writes slot 9.
	/// </summary>
	public	int[]	eventProgression;
	public	GUISkin skin;
	public 	int		currSceneId = 4;
	public 	int		money;
	public	Texture2D moneyTex;
	public 	GameObject girl;
	public 	int 	currDay;
	public 	float	dayDuration = 10;
		/// <summary>
		/// Tint for the replay prompt. It starts transparent, and Update raises alpha by 0.01 per
		/// frame, so it is opaque after about 100 frames.
		/// </summary>
		Color 	alpha = new Color(1,1,1,0);
	public 	GameObject endScene;
	public  Texture2D goodEnd;
	public  GameObject badTV;
	public 	Texture badTex;
	public 	bool 	fadeMusic;
	public  AudioSource music;
	
	public	AudioSource[] audios;
	
	/// <summary>
	/// Set to infinity while a day transition runs, so DayCounter cannot start the transition
	/// twice.
	/// </summary>
	float	finishDayTime;
	CameraController CC;
	DayController DC;
	string messageGUI;
	bool 	showGUIMessage;
	public GameObject[] teleporters;
	int talkCounter;
	Player player;
	bool girlHasAppeared;
	bool girlSequence;
	bool gameFinish;
	
	bool	showButtonsReplay;
	void Start()
	{
		Screen.SetResolution(960, 640, false);
		CC = Camera.main.GetComponent<CameraController>();
		DC = GameObject.Find("DayController").GetComponent<DayController>();
		player = GameObject.FindWithTag("Player").GetComponent<Player>();
		finishDayTime = Time.time + dayDuration;
		audios = GetComponents<AudioSource>(); 
	}
	
	void Update()
	{
		DayCounter();
		if(girlSequence)
		{
			GirlSequence();
		}
		if(showButtonsReplay && alpha.a < 1)
		{
			alpha.a += 0.01f;
		}
		
		if(fadeMusic)
		{
			// At 0.005 per frame, a volume of 0.3 fades in about 60 frames. The volume is restored
			// after Stop so the next play is audible.
			music.volume -= 0.005f;
			if(music.volume == 0)
			{
				music.Stop();
				music.volume = 0.3f;
				fadeMusic = false;
			}
		}
	}
	
	void GirlSequence()
	{
		// The time scale falls by 0.01 per frame until it is below 0.02, then climbs by 0.02 per
		// frame back to 1, where it is clamped and the sequence ends.
		if(!girlHasAppeared)
		{
			Time.timeScale -= 0.01f;
		}
		else
		{
			Time.timeScale += 0.02f;
		}
		if(Time.timeScale < 0.02f)
		{
			girlHasAppeared = true;
		}
		if(Time.timeScale >= 1)
		{
			Time.timeScale = 1;
			girlSequence = false;
		}
	}
	
	public void ChangeScene(int newSceneId)
	{
		// Scenes 1 and 6 use the outer teleporter positions; every other scene uses the inner
		// ones.
		if(newSceneId == 1 ||newSceneId == 6)
		{
			MoveOutTeleporters();
		}
		else
		{
			MoveInTeleporters();
		}
		if(karma > 5)
		{
			RandomGirlNormal(currSceneId, newSceneId);
		}
		else if(karma > 3)
		{
			RandomGirlAvoid(currSceneId, newSceneId);
		}
		if(newSceneId == 5)
		{
			music.mute = true;
		}
		else
		{
			music.mute = false;
		}
		// Updated last, so the girl helpers above still compare against the scene being left.
		currSceneId = newSceneId;
	}
	
	void RandomGirlNormal(int currSceneId, int newSceneId)
	{
		if(girl)
		{
			Vector3 pos = girl.transform.position;
			// A 10% chance, never in scenes 0 or 1 and never while the player is mounted. Going to
			// a lower scene id puts her 14 units left of the player with direction 1; going higher
			// puts her 14 units right with direction -1.
			if(Random.value < 0.1f && newSceneId != 0 && newSceneId != 1 && !player.mounted)
			{
				if(currSceneId > newSceneId)
				{
					pos.x = player.transform.position.x - 14;
					girl.GetComponent<WalkingPerson>().StartWalkingWithDirection(1);
				}
				else
				{
					pos.x = player.transform.position.x + 14;
					girl.GetComponent<WalkingPerson>().StartWalkingWithDirection(-1);
				}
				girl.transform.position = pos;
				girl.SetActive(true);   
			}
		}
	}
	
	void RandomGirlAvoid(int currSceneId, int newSceneId)
	{
		Vector3 pos = girl.transform.position;
		// Same chance and limits as RandomGirlNormal, but she is 10 units away and the direction
		// sign matches her side. She is hidden again after 1.6 s.
		if(Random.value < 0.1f && newSceneId != 0 && newSceneId != 1  && !player.mounted)
		{
			if(currSceneId > newSceneId)
			{
				pos.x = player.transform.position.x - 10;
				girl.GetComponent<WalkingPerson>().StartWalkingWithDirection(-1);
			}
			else
			{
				pos.x = player.transform.position.x + 10;
				girl.GetComponent<WalkingPerson>().StartWalkingWithDirection(1);
			}
			girl.transform.position = pos;
			girl.SetActive(true);
			
			if(!girlHasAppeared)
			{
				StartCoroutine(GirlFirstAppearance());
			}
			else
			{
				StartCoroutine(HideGirl());
			}
		}
		
	}
	
	/// <summary>
	/// WaitForSeconds counts scaled time, so while GirlSequence slows time these 1.6 s waits last
	/// longer in real time.
	/// </summary>
	IEnumerator GirlFirstAppearance()
	{
		girlSequence = true;
		player.controllable = false;
		girl.audio.Play();
		StartCoroutine(HideGirl());
		yield return new WaitForSeconds(1.6f);
		eventProgression[9] = 1;
		player.controllable = true;
	}
	
	IEnumerator HideGirl()
	{
		yield return new WaitForSeconds(1.6f);
		girl.SetActive(false);
	}
	
	void DayCounter()
	{
		if(Time.time > finishDayTime && !gameFinish)
		{
			StartCoroutine(FinishDayCoroutine());
		}
	}
	
	/// <summary>
	/// Before day 6 the sequence goes: fade out, 3 s, day screen, 7 s, fade out, 3 s, hide. The
	/// next day's timer starts at the hide, 13 s in. From day 6 on it shows the day screen and
	/// calls GameOver(false).
	/// </summary>
	IEnumerator FinishDayCoroutine()
	{
		finishDayTime = float.PositiveInfinity;
		fadeMusic = true;
		CC.FadeOut();
		if(currDay < 6)
		{
			showAllGUI = false;
			CC.SwitchMoveButtons();
			yield return new WaitForSeconds(3f);
			DC.Show();
			CC.FadeIn();
			yield return new WaitForSeconds(7f);
			CC.FadeOut();
			DC.FadeOutSound();
			yield return new WaitForSeconds(3f);
			DC.Hide();
			CC.FadeIn();
			finishDayTime = Time.time + dayDuration;
			yield return new WaitForSeconds(3f);
			CC.SwitchMoveButtons();
			showAllGUI = true;
		}
		else
		{
			showAllGUI = false;
			DC.fadeOutSound = true;
			yield return new WaitForSeconds(3f);
			DC.Show();
			CC.FadeIn();
			GameOver(false);
		}
	}
	
	public void GameOver(bool good)
	{
		gameFinish = true;
		showAllGUI = false;
		StartCoroutine(GameOverSequence(good));
	}
	
	/// <summary>
	/// Swaps the TV texture with badTex every 0.1 s. Each pass starts the next, so the flicker has
	/// no stop of its own.
	/// </summary>
	IEnumerator FlickerTV()
	{
		Texture temp = badTV.renderer.material.GetTexture("_MainTex");
		badTV.renderer.material.SetTexture("_MainTex", badTex);
		badTex = temp;
		yield return new WaitForSeconds(0.1f);
		StartCoroutine(FlickerTV());
	}
	
	/// <summary>
	/// The good ending lifts the camera one unit, hides its first child's renderer and shows
	/// goodEnd, then goes to credits after the message. The bad ending flickers the TV, then shows
	/// the replay prompt.
	/// </summary>
	IEnumerator GameOverSequence(bool good)
	{
		fadeMusic = true;
		CC.SwitchMoveButtons();
		CC.FadeOut();
		yield return new WaitForSeconds(3f);
		endScene.SetActive(true);
		showAllGUI = false;
		yield return new WaitForSeconds(3f);
		
		Camera.main.transform.position = new Vector3(0,0,-10);
		
		if(good)
		{
			Camera.main.transform.position += Vector3.up;
			Camera.main.transform.GetChild(0).renderer.enabled = false;
			endScene.renderer.material.SetTexture("_MainTex", goodEnd);
		}
		else
		{
			badTV.SetActive(true);
			StartCoroutine(FlickerTV());
		}
		CC.FadeIn();
		yield return new WaitForSeconds(3f);
		if(good)
		{
			ShowMessage("In life, who sows...hartvests",5f);
		}
		else
		{
			ShowMessage("Each one of us chooses how to live our own life, and how to take life's events.",5f);
		}
		yield return new WaitForSeconds(5f);
		if(good)
		{
			GetComponent<Credits>().ShowCredits();
		}
		else
		{
			showButtonsReplay = true;
		}
	}
	
	public void TalkCounter()
	{
		talkCounter++;
		// Counts only on exactly the fifth talk; later talks add nothing.
		if(talkCounter == 5)
		{
			discoveredEventsToday++;
			eventProgression[8] = 1;	
		}
	}
	
	public void ShowMessage(string message,float time)
	{
		messageGUI = message;
		StartCoroutine(ShowMessageFor(time));
	}
	
	IEnumerator ShowMessageFor(float time)
	{
		showGUIMessage = true;
		yield return new WaitForSeconds(time);
		showGUIMessage = false;
	}
	
	void OnGUI()
	{
		GUI.skin = skin;
		if(showGUIMessage)
		{
			GUI.Label(new Rect(CenterW(70f),ScH(88f),ScW(70f),ScH(10f)),messageGUI);
		}
		if(showAllGUI)
		{
			GUI.Label(new Rect(ScW(75f),ScH(5),ScW(10f),ScH(15f)),money.ToString(),"Money");
			GUI.DrawTexture(new Rect(ScW(85f),ScH(5),ScW(10f),ScH(15f)),moneyTex);
		}
		if(showButtonsReplay)
		{
			GUI.color = alpha;
			GUI.Label(new Rect(ScW(43f),ScH(21),ScW(40f),ScH(30f)),"Play Again?","PlayAgainB");
			// The prompt is drawn twice, half a percent apart, in two styles.
			GUI.Label(new Rect(ScW(42.5f),ScH(20.5f),ScW(40f),ScH(30f)),"Play Again?","PlayAgainW");
			// "Yes" reloads the current level; "No" switches to the good-end view and shows the
			// credits.
			if(GUI.Button(new Rect(ScW(20),ScH(40),ScW(20f),ScH(30f)),"Yes","Money"))
			{
				StartCoroutine(Exit(false));
			}
			if(GUI.Button(new Rect(ScW(60),ScH(40),ScW(20f),ScH(30f)),"No","Money"))
			{
				StartCoroutine(Exit(true));
			}
		}
	}
	
	IEnumerator Exit(bool credits)
	{
		showButtonsReplay = false;
		CC.FadeOut();
		yield return new WaitForSeconds(3f);
		if(!credits)
		{
			Application.LoadLevel(Application.loadedLevel);
		}
		else
		{
			endScene.renderer.material.SetTexture("_MainTex", goodEnd);
			badTV.SetActive(false);
			CC.FadeIn();
			Camera.main.transform.position += Vector3.up;
			Camera.main.transform.GetChild(0).renderer.enabled = false;
			yield return new WaitForSeconds(3f);
			GetComponent<Credits>().ShowCredits();
		}
	}
	
	void MoveOutTeleporters()
	{
		foreach(GameObject obj in teleporters)
		{
			Vector3 tempPos = obj.transform.position;
			switch(obj.name)
			{				
			case "TeleportPoint1":
				tempPos.x = -26.5f;
				break;
			case "Teleporter2":
				tempPos.x = -30f;
				break;
			case "Teleporter3":
				tempPos.x = 17.5f;
				break;
			case "Teleporter4":
				tempPos.x = 30.5f;
				break;
			case "TeleportPoint3":
				tempPos.x = 34.5f;
				break;
			case "TeleportPoint4":
				tempPos.x = 13.5f;
				break;
			}
			obj.transform.position = tempPos;
		}
	}
	
	void MoveInTeleporters()
	{
		foreach(GameObject obj in teleporters)
		{
			Vector3 tempPos = obj.transform.position;
			switch(obj.name)
			{				
			case "TeleportPoint1":
				tempPos.x = -31.5f;
				break;
			case "Teleporter2":
				tempPos.x = -33.3f;
				break;
			case "Teleporter3":
				tempPos.x = 21.5f;
				break;
			case "Teleporter4":
				tempPos.x = 26.5f;
				break;
			case "TeleportPoint3":
				tempPos.x = 28.5f;
				break;
			case "TeleportPoint4":
				tempPos.x = 19.5f;
				break;
			}
			
			obj.transform.position = tempPos;
		}
	}
	
	#region GUIMethods
	/// <summary>
	/// Converts a percent of the screen to pixels: at 960 wide, ScW(75) is 720.
	/// </summary>
	public float ScW(float percentaje)
	{
		return Screen.width * percentaje / 100;
	}
	
	public float ScH(float percentaje)
	{
		return Screen.height * percentaje / 100;
	}
	
	public float CenterW(float size)
	{
		// Gives the left edge that centres a box of the given width percent: at 960 wide,
		// CenterW(70) is 480 - 336 = 144.
		return Screen.width * 0.5f - ScW(size*0.5f);
	}
	
	public float CenterH(float size)
	{
		return Screen.height * 0.5f - ScH(size*0.5f);
	}
	#endregion
}
