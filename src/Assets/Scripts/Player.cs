/*
 * Player controller: each frame, while controllable, it reads keyboard and mouse or touch input to
 * walk along x, or on stairs to climb along y. It also turns clicks or taps into Exe messages on
 * the hit collider. LateUpdate sends the resulting move direction to the CameraController and then
 * clears it. The class follows the mounted state set by Motorbike and steers the bike's wheels and
 * sprite. It also offers timed actions (feeding pigeons, fishing, soccer, surprise) that swap
 * sprite-sheet animations; some of them lock control until a coroutine restores it.
 */
using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour {
	
	public float speed;
	
	public GameObject pidgeonFood;
	
	public bool mounted;
	public bool controllable = true; // Se o player pode controlar
	
	private Motorbike motorbike;
	
	public bool rightStair;
	public int stairsUp; //1 ou -1
	public bool onStairs;
	public bool waitingForFingerUp; // Se estamos esperando a que se libere o dedo. Esto é para que non se cuelen touch dos movimentos verticais na escaleira no movemento horizontal da escaleira.
	public bool finishedStairs;
	
	private bool facingRight = true;
	
	private bool fingerReleased = true;
	
	public CameraController CC;
	public GUISkin skin;
	
	private int move;

	// Use this for initialization
	void Start () {
		ChangeAnimation(0,!facingRight);
		motorbike = GameObject.FindWithTag("Motorbike").GetComponent<Motorbike>();
		CC = Camera.main.GetComponent<CameraController>();
	}

	// Update is called once per frame
	void Update () {
		if(controllable)
			if(onStairs) {
				OnStairsInput();
			} else {
				GetInput();
			}
	}
	
	void LateUpdate() {
		// move is set in Update only when input is read, so clearing it after each report makes
		// the camera receive 0 on frames without input or while the player is not controllable.
		if(move==-1) {
			CC.Press(-1);
		} else if (move==1) {
			CC.Press(1);
		} else {
			CC.Press(0);
		}
		
		move = 0;
	}
	
	void OnStairsInput() {
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			
			foreach(Touch touch in Input.touches) {
				
				if((touch.phase!=TouchPhase.Ended && touch.phase!=TouchPhase.Canceled)) {
					if(!waitingForFingerUp) {
						
						int dir = 0;
						
						// Touch zones are the bottom corners: the right sixth of the width within
						// the lowest fifth of the height gives dir 1, and the left sixth gives -1.
						// For example, on a 1200x600 screen that means x above 1000 and y below
						// 120.
						if(touch.position.x > (5*Screen.width/6)) {
							if(touch.position.y < (Screen.height/5)) {
								dir = 1;
							}
						}
						
						if(touch.position.x < (Screen.width/6)) {
							if(touch.position.y < (Screen.height/5)) {
								dir = -1;
							}
						}
						
						// stairsUp and rightStair each flip the vertical sign, so the same button
						// climbs or descends depending on the staircase.
						if(this.rightStair) {
							transform.Translate(dir*Vector3.up*speed*Time.deltaTime*stairsUp);
						} else {
							transform.Translate(dir*-Vector3.up*speed*Time.deltaTime*stairsUp);
						}
						
						move = dir;
							
						ChangeAnimation(4,!facingRight);
					}
				} else {
					// On release, stairs mode ends only if finishedStairs is set; otherwise the
					// vertical idle frame is shown and the player stays on the stairs.
					if(finishedStairs) {
						ChangeAnimation(0,!facingRight);
						waitingForFingerUp = false;
						onStairs = false;
						finishedStairs = false;
					} else {
						ChangeAnimation(7,!facingRight);
					}
				}
			}
			
		} else {
		
			// Keyboard climbing uses the horizontal axis as the vertical control, with the same
			// sign rules as touch.
			if(!waitingForFingerUp) {
				
				if(this.rightStair) {
					transform.Translate(Input.GetAxisRaw("Horizontal")*Vector3.up*speed*Time.deltaTime*stairsUp);
				} else {
					transform.Translate(Input.GetAxisRaw("Horizontal")*-Vector3.up*speed*Time.deltaTime*stairsUp);
				}
				
				move = (int)Input.GetAxisRaw("Horizontal"); 
				
				if(move==0) {
					ChangeAnimation(7,!facingRight);
				} else {
					ChangeAnimation(4,!facingRight);
				}
				
			} else {
				// Espera a que se libere o teclado antes de pasar o seu control.
				if(Input.GetAxisRaw("Horizontal")==0) {
					ChangeAnimation(0,!facingRight);
					waitingForFingerUp = false;
					onStairs = false;
				}
			}
		
		}
	}
	
	void GetInput() {
		
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			GetTouchInput();
		}else {
			
			if(Input.GetMouseButtonUp(0)) {
				
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
     			RaycastHit hit;
				
				if (Physics.Raycast (ray,out hit)) {
						// Clicking the motorbike always sends Exe, which toggles mounting; other
						// objects receive Exe only while the player is on foot. RequireReceiver
						// makes Unity log an error if the hit object has no Exe method.
						if(hit.collider.tag != "Motorbike") {
						if(!mounted)
						hit.collider.SendMessage("Exe", SendMessageOptions.RequireReceiver);
						} else {
							hit.collider.SendMessage("Exe", SendMessageOptions.RequireReceiver);
						}
				}
			
			}
			
			transform.Translate(Input.GetAxisRaw("Horizontal")*Vector3.right*speed*Time.deltaTime);
		
			move = (int)Input.GetAxisRaw("Horizontal"); 
		
			if(Input.GetAxisRaw("Horizontal")==1) {
				ChangeAnimation(2,false);
				if(mounted)
					motorbike.SetDirection(1);
			
				facingRight = true;
			
			} else if(Input.GetAxisRaw("Horizontal")==-1) {
				ChangeAnimation(2,true);
				if(mounted)
					motorbike.SetDirection(-1);
			
				facingRight = false;
			
			} else {
				// The idle frame is restored only if the last animation was walking, so timed
				// animations are not cut off when no key is held.
				if(GetComponent<AnimatedTextureExtendedUV>().lastState==2) {
					ChangeAnimation(0,!facingRight);
				}
			
				// Called on every frame without horizontal input, whether mounted or not.
				motorbike.StopWheels();
			}
		}
	}
	
	void GetTouchInput() {
		
		foreach(Touch touch in Input.touches) {
			
			// fingerReleased allows only one raycast per press; it is set back to true when any
			// touch ends.
			if(touch.phase!=TouchPhase.Ended && touch.phase!=TouchPhase.Canceled && fingerReleased) {
					fingerReleased = false;
					Ray ray = Camera.main.ScreenPointToRay(touch.position);
	     			RaycastHit hit;
				
					if (Physics.Raycast (ray,out hit)) {
						if(hit.collider.tag != "Motorbike") {
							if(!mounted)
								hit.collider.SendMessage("Exe", SendMessageOptions.RequireReceiver);
						} else {
							hit.collider.SendMessage("Exe", SendMessageOptions.RequireReceiver);
						}
					}
				}
			
			// The walking zones match the stair zones and are checked for every touch, so a touch
			// in its Ended or Canceled phase still moves the player that frame if it lies in a
			// zone.
			if(touch.position.x > (5*Screen.width/6)) {
				if(touch.position.y < (Screen.height/5)) {
			
					transform.Translate(1*Vector3.right*speed*Time.deltaTime);
			
					move = 1;
			
					ChangeAnimation(2,false);
				
					if(mounted)
						motorbike.SetDirection(1);
				
					facingRight = true;
				}
			} else if(touch.position.x < (Screen.width/6)) {
				if(touch.position.y < (Screen.height/5)) {
			
					transform.Translate(-1*Vector3.right*speed*Time.deltaTime);
				
					move = -1;
			
					ChangeAnimation(2,true);
				
					if(mounted)
						motorbike.SetDirection(-1);
				
					facingRight = false;
				}
			} 
			
			if(touch.phase==TouchPhase.Ended || touch.phase==TouchPhase.Canceled) {
				if(GetComponent<AnimatedTextureExtendedUV>().lastState==2) {
					ChangeAnimation(0,!facingRight);
				}
				fingerReleased = true;
			}
		}
	}
	
	public void ChangePlayerPos(Vector3 newPos) {
		transform.position = newPos;
	}
	
	public void ChangeAnimation(int anim, bool inverted) {
		
		AnimatedTextureExtendedUV anims = gameObject.GetComponent<AnimatedTextureExtendedUV>();
		
		anims.inverse = inverted;
		
		int startRow=0;
		int startCol=0;
		int length=0;
		int fps = 12;
		
		// Each id picks a sprite-sheet row, start column, frame count and fps; the id is passed
		// on, and this class compares it against lastState.
		switch(anim) {
			
			case 0: // Normal horizontal
				startRow=5; startCol=0; length=1; fps=1;
				break;
				
			case 1: // Mimo pombas
				startRow=0; startCol=0; length=4;
				// The pigeon-feeding clip returns to idle after 4 * 0.1 = 0.4 s.
				StartCoroutine(StopAnim(4));
				break;
				
			case 2: // Andar horizontal
				startRow=5; startCol=0; length=16;
				break;
			
			case 3: // Fútbol
				startRow=1; startCol=0; length=32; fps=16;
				break;
			
			case 4: // Subir escaleiras
				startRow=7; startCol=0; length=8; fps=16;
				break;
			
			case 5: // Pescar
				startRow=0; startCol=4; length=1; fps=1;
				break;
				
			case 6: // Sorprender
				startRow=0; startCol=6; length=1; fps=1; 
				break;
				
			case 7: // Normal vertical
				startRow=0; startCol=5; length=1; fps=1;
				break;
			
		}
		
		anims.UpdateValues(startRow, startCol, length, fps, anim);
		
	}
	
	public void Mount() {
		mounted=true;
		// The player sprite is hidden while mounted because Motorbike switches to a texture that
		// shows the rider.
		renderer.enabled=false;
	}
	
	public void Dismount() {
		mounted=false;
		renderer.enabled=true;
	}
	
	IEnumerator StopAnim(int frames) {
		yield return new WaitForSeconds(frames*.1f);
		ChangeAnimation(0,!facingRight);
	}
	
	public void FeedPidgeon() {
		
		audio.Play();
		
		controllable = false;
		ChangeAnimation(1,true);
		StartCoroutine(FeedPidgeonExit());
		
		// The food is placed at the player's position before its animation plays; a Pidgeon whose
		// target is this object waits for that animation to stop before eating.
		pidgeonFood.transform.position = this.transform.position;
		pidgeonFood.GetComponentInChildren<Animation>().Play();
	}
	
	IEnumerator FeedPidgeonExit() {
		yield return new WaitForSeconds(1);
		controllable = true;
		ChangeAnimation(0,true);
	}
	
	public void Fishing(int time, bool control) {
		StartCoroutine(FishingCo(time,control));
	}
	
	public void Soccer() {
		ChangeAnimation(3,!facingRight);
		StartCoroutine(StopAnim2(2f));
	}
	
	public void Blow(float time) {
		ChangeAnimation(7,!facingRight);
		StartCoroutine(StopAnim2(time));
	}
	
	IEnumerator StopAnim2(float time) {
		yield return new WaitForSeconds(time);
		ChangeAnimation(0,!facingRight);
	}
	
	/// <summary>
	/// Control is restored to the caller's control value rather than always true, so a caller can
	/// keep the player locked after fishing.
	/// </summary>
	public IEnumerator FishingCo(int time, bool control) {
		controllable = false;
		ChangeAnimation(5,facingRight);
		yield return new WaitForSeconds(time);
		ChangeAnimation(0,!facingRight);
		controllable = control;
	}
	
	public void Surprise() {
		ChangeAnimation(6,facingRight);
		controllable = false;
		StartCoroutine(BackToNormal());
	}
	
	IEnumerator BackToNormal() {
		yield return new WaitForSeconds(3);
		controllable = true;
		ChangeAnimation(0,!facingRight);
	}
	
}
