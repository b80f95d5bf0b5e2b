/*
 * Sets up each new day while a day card is shown. Show takes control away, returns camera, player
 * and motorbike to their start, then turns the karma kept on GameController into weather, sky,
 * light, traffic, spawn rates, insects, music and event props, and shows the weekday name for a
 * while. Hide removes the card and props, gives control back and advances GameController.currDay,
 * which Show reads for the label and props.
 */
using UnityEngine;
using System.Collections;

public class DayController : MonoBehaviour {
	
	
	public GameObject[] cloudAndGarbageSets;
	public ParticleSystem rain;
	public GameObject[] events;
	public Texture2D[] skies;
	public GUISkin skin;
	public GameObject[] eventObjects; //Objects that will be enabled at the beginning of each day
	public Texture2D[] eventObjectsTex; //Textures for the objects
	public GameObject[] insects;
	
	/// <summary>
	/// Indexed by GC.currDay in OnGUI, so only days 0 to 6 have a label.
	/// </summary>
	string[] days = new string[]{
		"Monday","Tuesday","Wednesday","Thursday","Friday","Saturday","Sunday"
	};
	
	Player player;
	GameController GC;
	RainDropImpactManager RDIM;
	Motorbike motorbike;
	Light sun;
	GameObject skyMat;
	PizzaSystem pizzaSystem;
	
	bool showGUI = false;
	
	Spawner spawner;
	TrafficLight trafficLight;
	
	AudioSource[] audios;
	/// <summary>
	/// While set, Update lowers every AudioSource here by 0.005 per frame, silencing a full-volume
	/// source in 200 frames; HideEventObjects clears it.
	/// </summary>
	public bool fadeOutSound = false;
	
	
	// Use this for initialization
	void Start () {
		
		GC = GameObject.FindWithTag("GameController").GetComponent<GameController>();
		RDIM = GameObject.Find("RainDropImpactManager").GetComponent<RainDropImpactManager>();
		
		player = GameObject.FindWithTag("Player").GetComponent<Player>();
		motorbike = GameObject.FindWithTag("Motorbike").GetComponent<Motorbike>();
		sun = GameObject.FindWithTag("Sun").GetComponent<Light>();
		skyMat = GameObject.FindWithTag("Sky");
		pizzaSystem = GameObject.FindWithTag("PizzaSystem").GetComponent<PizzaSystem>();
		spawner = GameObject.Find("Spawners").GetComponent<Spawner>();
		trafficLight = GameObject.Find("TrafficLight").GetComponent<TrafficLight>();
		
		audios = transform.GetComponents<AudioSource>();
	}
	
	void Update(){
		
		//Fadeout audios
		if(fadeOutSound){
			foreach(AudioSource audio in audios){
				audio.volume -= 0.005f;
			}
		}
	}
	
	public void Show(){
		renderer.enabled = true;
		transform.FindChild("Window_Left").renderer.enabled = true;
		transform.FindChild("Window_Right").renderer.enabled = true;
		
		//Send necessary events
		SetEventObjects();
		
		player.controllable = false;
		Camera.main.transform.position = new Vector3(0, 0, -10);
		
		
		//Send player to main scene 
		GC.ChangeScene(4);
		player.ChangePlayerPos(new Vector3(0,-1.3f,-1.3f));
		player.onStairs = false;
		
		//Send motorbike to initial pose
		if(motorbike.mounted){
			motorbike.Dismount();
		}
		motorbike.transform.position = new Vector3(-4.6f, -0.864f, -1.5f);
		
		// ChangeKarma must come first: the calls after it read GC.karma, and ResetEvents clears
		// discoveredEventsToday, which ChangeKarma needs.
		ChangeKarma();
		ResetEvents();
		ChangeCloudsAndGarbage();
		ChangeCloudColor();
		ChangeCarSpawnRate();
		ChangeBirdSpawnRate();
		ChangeTrafficLight();
		ChangeSky();
		UpdateMusic();
		Insects();
		motorbike.SetSmoke(GC.karma);
		pizzaSystem.ResetOrder();
		SetRain();
		
		//Activating/Desactivating GUI
		StartCoroutine(SwitchGUI());
	}
	
	/// <summary>
	/// Shows the day label one second after Show and hides it seven seconds later; it toggles
	/// rather than sets, so it expects showGUI to be false when it starts.
	/// </summary>
	IEnumerator SwitchGUI(){
		yield return new WaitForSeconds(1.0f);
		showGUI = !showGUI;
		yield return new WaitForSeconds(7);
		showGUI=!showGUI;
	}
	
	public void Hide(){
		renderer.enabled = false;
		transform.FindChild("Window_Left").renderer.enabled = false;
		transform.FindChild("Window_Right").renderer.enabled = false;
		
		//Getting necessary events
		HideEventObjects();
		
		player.controllable = true;
		
		// currDay advances here, after the card closes, so the next Show labels the following
		// weekday.
		GC.currDay++;
	}
	
	void ChangeKarma(){
		// Karma follows the events found today: none costs 1 (not below 0), one keeps it, two or
		// three add 1, four or more add 2, then it is capped at 6; e.g. karma 5 with four events
		// reaches 7 and is capped to 6.
		switch(GC.discoveredEventsToday){
			case 0:
				if(GC.karma>0){
					GC.karma--;
				}
			break;
			case 1:
			break;
			case 2:
				GC.karma  += 1;
			break;
			case 3:
				GC.karma  += 1;
			break;
			default:	
				GC.karma += 1;
				GC.karma  += 1;
			break;
		}
		
		if(GC.karma>6){
			GC.karma = 6;
		}
	}
	
	void UpdateMusic(){
		//We have to change the background music to be happy or anxious.
		if(GC.karma<3){
			GC.music = GC.audios[2];
		}else{
			GC.music = GC.audios[0];
		}
	}
	
	void ResetEvents(){
		GC.discoveredEventsToday = 0;
		
		for(int i=0; i<events.Length;i++){
			try{
				events[i].GetComponent<Events>().ResetEvent();
			}catch(System.Exception){
				//The item doesnt have the mehtod necessary. Perfectly fine.
			}
		}
		
	}
	
	
	void ChangeTrafficLight(){
		// Open and close frequencies mirror each other: karma 0 gives open 7, close 1, and karma 6
		// gives open 1, close 7.
		trafficLight.openFreq = (6 - GC.karma) + 1;
		trafficLight.closeFreq = GC.karma+1;
	}
	
	void ChangeCarSpawnRate(){
		// Karma 0 gives 1, karma 6 gives 7.
		spawner.carSpawnFreq = GC.karma+1;
	}
	
	void Insects(){
		// Karma 5 shows insects 0 to 2, karma 6 also 3 to 5, and lower karma hides every one, so
		// the array needs at least six entries.
		if(GC.karma>4){
			insects[0].SetActive(true);
			insects[1].SetActive(true);
			insects[2].SetActive(true);
			
			if(GC.karma>5){
				insects[3].SetActive(true);
				insects[4].SetActive(true);
				insects[5].SetActive(true);
			}else{
				insects[3].SetActive(false);
				insects[4].SetActive(false);
				insects[5].SetActive(false);
			}
		}else{
			foreach(GameObject i in insects){
				i.SetActive(false);
			}
		}
	}
	
	void ChangeBirdSpawnRate(){
		// Higher karma gives shorter bird intervals; karma outside 2 to 6 gives an infinite
		// interval.
		switch(GC.karma){
			case 2:
				spawner.birdSpawnFreq = 15;
			break;
			case 3:
				spawner.birdSpawnFreq = 10;
			break;
			case 4:
				spawner.birdSpawnFreq = 8;
			break;
			case 5:
				spawner.birdSpawnFreq = 6;
			break;
			case 6:
				spawner.birdSpawnFreq = 3;
			break;
			default:
				spawner.birdSpawnFreq = Mathf.Infinity;
			break;
		}
	}
	
	void ChangeCloudsAndGarbage(){
		//There will be 7 sets, one of them for each day of the week.
		
		for(int i = 0; i<7; i++){
			if(i!=GC.karma){
				cloudAndGarbageSets[i].SetActive(false);
			}else{
				cloudAndGarbageSets[i].SetActive(true);
			}
		}
	}
	
	void SetRain(){
		RDIM.SetIntensity(GC.karma);
		
		if(GC.karma<3){
			// Rain grows with the cube of the shortfall below 3: karma 0 gives 27 × 20 = 540, 1
			// gives 160, 2 gives 20, 3 or more gives none.
			rain.emissionRate = (3-GC.karma)*(3-GC.karma)*(3-GC.karma)*20;
		}else{
			rain.emissionRate = 0;
		}
	}
	
	void ChangeCloudColor(){
		// Sun intensity is karma in sevenths: karma 6 gives about 0.86, karma 0 gives none.
		sun.intensity = (GC.karma/7.0f);
	}
	
	void ChangeSky(){
		// skies is indexed by karma, so it needs a texture for each value 0 to 6.
		skyMat.renderer.material.SetTexture("_MainTex",skies[GC.karma]);
	}
	
	void OnGUI (){
		GUI.skin = skin;
		
		if(showGUI){
			GUI.Label(new Rect(CenterW(75),ScH(5),ScW(75), ScH(15)), days[GC.currDay],"Days");
		}
	}
	
	public void FadeOutSound(){
		fadeOutSound = true;
	}
	
	void HideEventObjects(){
		foreach(GameObject o in eventObjects){
			o.SetActive(false);
		}
		
		//Stop playing Birthday
		foreach(AudioSource a in audios){
			a.Stop();
		}
		
		//Reset audio
		fadeOutSound = false;
		
		//Change music
		GC.music.Play();
	}
	
	
	/// <summary>
	/// Pushes the cloth prop at eventObjects[9] to the right and reschedules itself every two
	/// seconds, reapplying the same values.
	/// </summary>
	IEnumerator ApplyWind(){
		eventObjects[9].GetComponent<InteractiveCloth>().externalAcceleration = Vector3.right * (3.0f);
		
		eventObjects[9].GetComponent<InteractiveCloth>().randomAcceleration = Vector3.right * (4.0f);
		
		yield return new WaitForSeconds(2.0f);
		
		StartCoroutine(ApplyWind());
	}
	
	void SetEventObjects(){
		eventObjects[9].SetActive(true);
		
		// Each eventProgression entry is one event's stage: 0 shows nothing and higher stages
		// enable or reskin more props; here stage 2 moves the prop and stage 3 or above also swaps
		// its texture and scale.
		switch(GC.eventProgression[0]){
			case 0:
			break;
			case 1:
				eventObjects[0].SetActive(true);
			break;
			case 2:
				eventObjects[0].transform.localPosition = new Vector3(-0.285f,0.193f,-1f);
				eventObjects[0].SetActive(true);
			break;
			default:
				eventObjects[0].renderer.material.SetTexture("_MainTex",eventObjectsTex[0]);
				
				eventObjects[0].transform.localScale = new Vector3(0.27f,0.4f,1f);
				eventObjects[0].transform.localPosition = new Vector3(-0.212f,0f,-2f);
				eventObjects[0].SetActive(true);
			break;
		}
		
		switch(GC.eventProgression[1]){
			case 0:
			break;
			case 1:
				eventObjects[1].SetActive(true);
			break;
			case 2:
				eventObjects[2].SetActive(true);
				eventObjects[3].SetActive(true);
			break;
			default:
				eventObjects[4].SetActive(true);
				eventObjects[5].SetActive(true);
				eventObjects[6].SetActive(true);
				eventObjects[7].SetActive(true);
			break;
		}
		
		switch(GC.eventProgression[2]){
			case 3:
				eventObjects[8].SetActive(true);
			break;
		}
		
		// Unless entry 2 is at stage 3, a per-day texture from eventObjectsTex[currDay + 5] is
		// shown, so Sunday needs index 11.
		if(GC.eventProgression[2]!=3){
			eventObjects[22].renderer.material.SetTexture("_MainTex",eventObjectsTex[GC.currDay+5]);
			eventObjects[22].SetActive(true);
		}
		
		if(GC.eventProgression[3]!=0){
			transform.FindChild("Window_Left").renderer.material.SetTexture("_MainTex",eventObjectsTex[1]);
			
			//Calculate wind direction.
			
			StartCoroutine(ApplyWind());
		}
		
		// Stages 1, 2 and 3 play audios[0], [1] or [2] at volume 0.5, 0.7 and 1; FadeOutSound
		// lowers these and HideEventObjects stops them.
		switch(GC.eventProgression[4]){
			case 0:
			break;
			case 1:
				audios[0].volume = 0.5f;
				audios[0].Play();
				
				eventObjects[10].SetActive(true);
			break;
			case 2:
				audios[1].volume = 0.7f;
				audios[1].Play();
				
				eventObjects[10].SetActive(true);
			break;
			default:
				audios[2].volume = 1f;
				audios[2].Play();
				
				eventObjects[10].renderer.material.SetTexture("_MainTex",eventObjectsTex[2]);
				
				eventObjects[10].SetActive(true);
				eventObjects[11].SetActive(true);
			break;
		}
		
		switch(GC.eventProgression[5]){
			case 0:
			break;
			case 1:
				eventObjects[12].SetActive(true);
			break;
			case 2:
				eventObjects[12].SetActive(true);
			break;
			default:
				eventObjects[12].SetActive(true);
				eventObjects[13].SetActive(true);
			break;
		}
		
		switch(GC.eventProgression[6]){
			case 0:
			break;
			case 1:
				eventObjects[14].SetActive(true);
			break;
			case 2:
				eventObjects[14].SetActive(true);
				eventObjects[15].SetActive(true);
			break;
			default:
				eventObjects[14].SetActive(true);
				eventObjects[15].SetActive(true);
				eventObjects[16].SetActive(true);
			break;
		}
		
		switch(GC.eventProgression[7]){
			case 0:
			break;
			case 1:
				eventObjects[17].SetActive(true);
			break;
			case 2:
				eventObjects[17].renderer.material.SetTexture("_MainTex",eventObjectsTex[3]);
				eventObjects[17].SetActive(true);
			break;
			default:
				eventObjects[17].renderer.material.SetTexture("_MainTex",eventObjectsTex[4]);
				eventObjects[17].SetActive(true);
			break;
		}
		
		// Entries 8 and 9 only act at exactly stage 1.
		if(GC.eventProgression[8] == 1){
			eventObjects[18].SetActive(true);
			eventObjects[19].SetActive(true);
			eventObjects[20].SetActive(true);
			
		}
		
		if(GC.eventProgression[9] == 1){
			eventObjects[21].SetActive(true);
		}
	}
	
	public float ScW(float percentaje){
		return Screen.width * percentaje / 100;
	} 
	
	public float ScH(float percentaje){
		return Screen.height * percentaje / 100;
	} 
	
	/// <summary>
	/// Left edge that centres a box; e.g. CenterW(75) on a 1000-pixel screen gives 500 - 375 = 125.
	/// </summary>
	public float CenterW(float size){
		return (Screen.width*0.5f) - ScW(size*0.5f);
	} 
	
	public float CenterH(float size){
		return (Screen.height*0.5f) - ScH(size*0.5f);
	}
}
