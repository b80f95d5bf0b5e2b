/*
 * Runs pizza deliveries: NewOrder activates every door and, after a 2 s pause, marks one random
 * door as waiting and shows its address on a sticker. CompleteOrder and WrongOrder lock the player
 * briefly and show a reply that depends on karma. Completion also animates a money icon toward the
 * screen corner, pays 25 once that animation ends, and resets the doors. OnGUI draws the order
 * label and the money effect from state set by these coroutines and by Update.
 */
using UnityEngine;
using System.Collections;

public class PizzaSystem : MonoBehaviour {

	public string[] thanksNice;
	public string[] thanksNormal;
	public string[] thanksBad;
	public string[] noNice;
	
	public string[] noNormal;
	public string[] noBad;

	public GameObject[] doors;
	public GameObject deliverySticker;
	public Texture2D moneyTex;
	
	public float messageTime;
	
	public bool showGUI; 
	public GUISkin skin;
	
	private GameController GC;
	private Player player;
	
	private bool orderOn;
	private string orderAddress;
	private int orderNum;
	
	// Money Effect
	private Vector3 moneyPos;
	private Vector2 finalMoneyPos;
	private Vector2 moneyOffset;
	private bool moneyFlow;
	private int moneyFlowAmount;
	private float lerpIndex;
	private Color alphaColor;
	
	private AudioSource[] audios;
	
	// Use this for initialization
	void Start () {
		GC = GameObject.FindWithTag("GameController").GetComponent<GameController>();
		player = GameObject.FindWithTag("Player").GetComponent<Player>();
		
		// Screen point at 90% of width and 10% of height where the money icon ends. It is computed
		// once with integer division; for example, a 1280-wide screen gives x 1152.
		finalMoneyPos = new Vector2(9*Screen.width/10,1*Screen.height/10);
		moneyOffset = Vector2.zero;
		
		audios = this.GetComponents<AudioSource>();
		}
	
	public void ResetOrder() {
		
		foreach(GameObject g in doors) {
			g.GetComponent<Door>().Reset();
			g.SetActive(false);
		}
		
		orderOn = false;
		
		// Plays the sticker's slide-in clip backwards from its end, which hides it; CreateOrder
		// plays the same clip forward from 0.
		deliverySticker.animation["DeliveryIn"].time = deliverySticker.animation["DeliveryIn"].length;
		deliverySticker.animation["DeliveryIn"].speed = -1;
		deliverySticker.animation.Play();
		
	}
	
	public void NewOrder() {
		StartCoroutine(NewOrderEvent());
	}

	IEnumerator NewOrderEvent() {
		
		player.controllable = false;
		
		player.renderer.enabled = false;
		
		GC.ShowMessage("Hey boy! There is pizza for delivery. Pronto, pronto!",2f);
		
		foreach(GameObject go in doors)
			go.SetActive(true);
		
		yield return new WaitForSeconds(2f);
		
		CreateOrder();
		
		audios[1].Play();
		
		player.renderer.enabled = true;
		
		player.controllable = true;
		
	}
	
	void CreateOrder() {
		
		// Random.Range with ints excludes the upper bound, so any door index from 0 to Length-1
		// can be picked.
		int index = Random.Range(0,doors.Length);
		Door door = doors[index].GetComponent<Door>();
		door.waitingForPizza = true;
		
		orderAddress = door.streetName;
		orderNum = door.number;
		
		deliverySticker.animation["DeliveryIn"].time = 0;
		deliverySticker.animation["DeliveryIn"].speed = 1;
		deliverySticker.animation.Play();
		
		orderOn = true;
	}
	
	public void CompleteOrder() {
		StartCoroutine(CompleteOrderEvent());
	}
	
	IEnumerator CompleteOrderEvent() {
		
		audios[2].Play();
		
		player.controllable = false;
		
		ThanksResponse();
		
		yield return new WaitForSeconds(2);
		
			// Money is not added here; Update adds it when the icon animation finishes.
			MoneyFlow(25);
			
			ResetOrder();
		
			player.controllable = true;
		
	}
	
	public void MoneyFlow(int amount) {
		moneyFlow = true;
		moneyFlowAmount = amount;
		moneyPos = Camera.main.WorldToScreenPoint(player.transform.position);
		alphaColor = new Color(1,1,1,1);
		
		audios[0].Play();
	}
	
	void AddMoney(int amount) {
		GC.money += amount;
	}
	
	void ThanksResponse() {
		
		// The index runs from 0 to 3, so every reply array needs at least four entries. Karma 0–1
		// picks bad, 2–4 normal and 5–6 nice; any other value shows nothing.
		int index = Random.Range(0,4);
		
		switch(GC.karma)
		{
			
			case 0:
				GC.ShowMessage(thanksBad[index],messageTime);
				break;
			case 1:
				GC.ShowMessage(thanksBad[index],messageTime);
				break;
			case 2:
				GC.ShowMessage(thanksNormal[index],messageTime);
				break;
			case 3:
				GC.ShowMessage(thanksNormal[index],messageTime);
				break;
			case 4:
				GC.ShowMessage(thanksNormal[index],messageTime);
				break;
			case 5:
				GC.ShowMessage(thanksNice[index],messageTime);
				break;
			case 6:
				GC.ShowMessage(thanksNice[index],messageTime);
				break;
			default:
				break;
			
		}
		
	}
	
	public void WrongOrder() {
		StartCoroutine(WrongOrderEvent());
	}
	
	IEnumerator WrongOrderEvent() {
		
		player.controllable = false;
		
		NotHereResponse();
		
		yield return new WaitForSeconds(2);
		
			player.controllable = true;

	}
		
	public void NotHereResponse() {
		
		int index = Random.Range(0,4);
		
		switch(GC.karma)
		{
			
			case 0:
				GC.ShowMessage(noBad[index],messageTime);
				break;
			case 1:
				GC.ShowMessage(noBad[index],messageTime);
				break;
			case 2:
				GC.ShowMessage(noNormal[index],messageTime);
				break;
			case 3:
				GC.ShowMessage(noNormal[index],messageTime);
				break;
			case 4:
				GC.ShowMessage(noNormal[index],messageTime);
				break;
			case 5:
				GC.ShowMessage(noNice[index],messageTime);
				break;
			case 6:
				GC.ShowMessage(noNice[index],messageTime);
				break;
			default:
				break;
			
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		if(moneyFlow) {
			
			// Each frame moves lerpIndex and alpha by 0.02, so the icon reaches finalMoneyPos and
			// fades out after about 50 frames, regardless of frame time.
			moneyOffset.x = Mathf.Lerp(moneyPos.x,finalMoneyPos.x,lerpIndex);
			moneyOffset.y = Mathf.Lerp(moneyPos.y,finalMoneyPos.y,lerpIndex);
			
			lerpIndex+=0.02f;
			
			alphaColor.a-=0.02f;
			
			if(lerpIndex>=1f) {
				moneyFlow = false;
				lerpIndex = 0f;
				AddMoney(moneyFlowAmount);
			}
			
		}
	}
	
	void OnGUI() {
		GUI.skin = skin;
		
		if(GC.showAllGUI) {
			
			// The address label waits until the sticker animation has stopped, so it appears only
			// after the slide-in.
			if(orderOn && !deliverySticker.animation.isPlaying) {
				GUI.Label(new Rect(ScW(2.2f),ScH(2.2f),ScW(30f),ScH(10f)),orderAddress+" , "+orderNum,"PizzaOrder");
			}
			
			if(moneyFlow) {
				
					GUI.color = alphaColor;
				
					GUI.DrawTexture(new Rect(moneyOffset.x,moneyOffset.y,ScW(10f),ScH(15f)),moneyTex);
					
					// Positive amounts get an explicit plus sign; zero or negative amounts use
					// ToString, which supplies its own minus.
					if(moneyFlowAmount>0) {
					GUI.Label(new Rect(moneyOffset.x-ScW(10f),moneyOffset.y,ScW(10f),ScH(15f)),"+"+moneyFlowAmount,"Money");
					} else {
					GUI.Label(new Rect(moneyOffset.x-ScW(10f),moneyOffset.y,ScW(10f),ScH(15f)),moneyFlowAmount.ToString(),"Money");	
					}
					
					// Restores opaque white so that later GUI drawing is not faded by alphaColor.
					GUI.color = new Color(1,1,1,1);
				
			}
			
		
		}
	}

	// FUNCIÓNS PARA CALCULAR % DE PANTALLA
	
	public float ScW(float percentaje) {
		// Percentage of screen width in pixels; for example, 2.2 on a 1000-pixel screen gives 22.
		return 	Screen.width*percentaje/100;
	}
	
	public float ScH(float percentaje) {
		return 	Screen.height*percentaje/100;
	}
	
	public float CenterW(float size) {
		// Left edge that centers a box whose width is size percent of the screen; for example,
		// width 1000 and size 20 gives 500 - 100 = 400.
		return Screen.width*.5f-ScW(size*.5f);
	}
	
	public float CenterH(float size) {
		return Screen.height*.5f-ScH(size*.5f);
	}
}
