using UnityEngine;

/// <summary>
/// Bike the player can ride. Mount and Dismount swap its speed with the player's, so the two values
/// trade places each time.
/// </summary>
public class Motorbike : MonoBehaviour {
	
	public bool mounted; // No montada = true e moto = true

	/// <summary>
	/// While mounted this field holds the player's walking speed, which is restored on Dismount.
	/// </summary>
	public float speed;
	
	public Texture2D[] motorbikesTex;
	private bool upgraded = false; // Para cargar o sprite e audio da moto normal ou da moto mellorada
	
	private Player player;
	
	private AudioSource[] audios;
	private int direction = 1;// 1 dereita, -1 esquerda (0, parada, non se garda)
	private int audioIndex = 1;
	
	// Use this for initialization
	void Start () {
		player = GameObject.FindWithTag("Player").GetComponent<Player>();
		audios = this.gameObject.GetComponents<AudioSource>();
		StopWheels();
	}
	
	public void Upgrade()
	{
		upgraded = true;
		// Audio slot 3 is the upgraded engine loop; slot 1 is the normal one.
		audioIndex = 3;
		renderer.material.SetTexture("_MainTex",motorbikesTex[2]);
		speed = speed * 1.5f;
	}
	
	void Mount() {
		mounted=true;
		
		audios[0].Play();
		// The engine loop starts only once the start clip has finished.
		audios[audioIndex].PlayDelayed(audios[0].clip.length);
		
		// Colocamonos enriba da moto e cambiamos a sua posición
		player.Mount();
		Vector3 pos = player.transform.position;
		pos.x = this.transform.position.x;
		player.ChangePlayerPos(pos);
		
		// Parenting makes the bike follow the player while it is ridden.
		this.transform.parent = player.transform;
		
		// Pomos a velocidade da moto na do personaxe e ceteras
		float auxSpeed = player.speed;
		player.speed = speed;
		speed = auxSpeed;
		
		if(upgraded) {
			renderer.material.SetTexture("_MainTex",motorbikesTex[3]);
		} else {
			renderer.material.SetTexture("_MainTex",motorbikesTex[1]);
		}
		
	}

	public void Dismount() {
		audios[audioIndex].Stop();
		audios[2].Play();
		
		// Volvemos a cargar a velocidade orixinal do moto e personaxe
		float auxSpeed = player.speed;
		player.speed = speed;
		speed = auxSpeed;
		
		// Unparent before player.Dismount so the bike stays where it is.
		this.transform.parent = null;
		
		player.Dismount();
		
		mounted=false;
		
		// Cambiamos o material da moto con puesta de non montados
		if(upgraded) {
			renderer.material.SetTexture("_MainTex",motorbikesTex[2]);
		} else {
			renderer.material.SetTexture("_MainTex",motorbikesTex[0]);
		}
		
		StopWheels();
	}
	
	// Funcións a executar por ORDER
	
	public void Exe() {
		
		if(mounted) {
			Dismount();
		}else {
			Mount();
		}
		
	}
	
	public void SetDirection(int direction) {
		// Flip the texture only on a real change of direction. 0 (stopped) never flips and is
		// never stored, so the last facing is kept.
		if(direction!=this.direction && direction!=0) {
			renderer.material.SetTextureScale("_MainTex",new Vector2(direction,1f));
		}
		
			foreach(Transform t in this.transform) {
			
				if(t.GetComponent<Rotate>()) {
					t.GetComponent<Rotate>().direction = direction;
					
				}
				
				// The smoke trail moves 1.5 units against the new direction, e.g. turning to 1
				// shifts it -1.5 on x.
				if(t.name=="Smoke Trail" && direction!=0 && direction!=this.direction) {
					t.transform.position += -direction*Vector3.right*1.5f;
				}
				
			}
		
		if(direction!=0)
			this.direction = direction;
	}
	
	public void StopWheels() {
		
		foreach(Transform t in this.transform) {
			
				if(t.GetComponent<Rotate>()) {
					t.GetComponent<Rotate>().direction = 0;

				}
			
		}
	}
	
	/// <summary>
	/// Karma 0 to 4 gives shorter particle life and a lighter tint. Any other value sets maxEnergy
	/// to 0 and keeps the last tint. Child 0 must carry the emitter.
	/// </summary>
	public void SetSmoke(int karma) {
		
		switch(karma) {
			
			case 0: // Ple de fume, moi escura, moito rango, moita velocidade de emisión
			
				transform.GetChild(0).particleEmitter.maxEnergy = 4;
				transform.GetChild(0).renderer.material.SetColor("_TintColor", new Color(0f,0f,0f,0.5f));
				break;
				
			case 1: // Ple de fume, moi escura
				
				transform.GetChild(0).particleEmitter.maxEnergy = 3;
				transform.GetChild(0).renderer.material.SetColor("_TintColor", new Color(0.3f,0.3f,0.3f,0.5f));
				break;
			
			case 2: // Medio de fume, moi escura
				
				transform.GetChild(0).particleEmitter.maxEnergy = 2;
				transform.GetChild(0).renderer.material.SetColor("_TintColor", new Color(0.6f,0.6f,0.6f,0.5f));
				break;
			
			case 3: // Poca fume pero escurita
				
				transform.GetChild(0).particleEmitter.maxEnergy = 1;
				transform.GetChild(0).renderer.material.SetColor("_TintColor", new Color(0.8f,0.8f,0.8f,0.5f));
				break;
			
			case 4: // Iso xa é visión de coche apenas fume
				
				transform.GetChild(0).particleEmitter.maxEnergy = 0.5f;
				transform.GetChild(0).renderer.material.SetColor("_TintColor", new Color(1f,1f,1f,0.5f));
				break;	
			
			default: // Ser bo, cochazo!
				
				transform.GetChild(0).particleEmitter.maxEnergy = 0;
				break;
			
		}
		
	}
}
