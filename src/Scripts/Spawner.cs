/*
 * Spawns passing people, cars and birds at two edge spawners, each kind on its own timer. After
 * each spawn the timer is reset to a random delay between one and two times that kind's frequency.
 * A coin flip picks the side: left spawns move with direction 1 and right spawns with -1. Car
 * smoke follows the GameController's karma, and which people can appear depends on its event
 * progression.
 */
using UnityEngine;

public class Spawner : MonoBehaviour 
{
	public GameObject spawnerLeft;
	public GameObject spawnerRight;
	
	public GameObject[] birds;
	public float birdSpawnFreq;
	
	public GameObject[] persons;
	public float personSpawnFreq;
	
	public GameObject[] cars;
	public float carSpawnFreq;
	
	/// <summary>
	/// These hold the Time.time at which the next spawn of each kind is due, and Update checks them
	/// every frame.
	/// </summary>
	float personSpawnTimer;
	float carSpawnTimer;
	/// <summary>
	/// Start never sets this timer, so it begins at 0 and the first bird appears almost at once.
	/// </summary>
	float birdSpawnTimer;
	GameController GC;
	void Start () 
	{
		// Example: with personSpawnFreq 4, the first person is due 4 to 8 seconds after start,
		// since Random.value lies between 0 and 1.
		personSpawnTimer = Time.time + personSpawnFreq + personSpawnFreq * Random.value;
		carSpawnTimer = Time.time + carSpawnFreq + carSpawnFreq * Random.value;
		GC = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();	
	}

	void Update () 
	{
		if(personSpawnTimer < Time.time)
		{
			SpawnPerson();
		}
		if(carSpawnTimer < Time.time)
		{
			SpawnCar();
		}
		if(birdSpawnTimer < Time.time)
		{
			SpawnBird();
		}
	}
	
	void SpawnPerson()
	{
		// People spawn 1.0 to 1.4 units below the spawner and moved by the same amount on z.
		float YDiff = 1.0f + 0.4f * Random.value;
		
		
		
		if(Random.value > 0.5f)
		{
			Vector3 newPos = spawnerLeft.transform.position;
			newPos.y -= YDiff;
			newPos.z -= YDiff;
			
			GameObject person;
			// Random.Range with int bounds excludes the upper bound, so the last entry of persons
			// can only be picked once eventProgression[3] equals 3.
			if(GC.eventProgression[3] == 3)
			{
				person = Instantiate(persons[Random.Range(0, persons.Length)],  newPos,  Quaternion.identity) as GameObject;
			}
			else
			{
				person = Instantiate(persons[Random.Range(0, persons.Length - 1)],  newPos,  Quaternion.identity) as GameObject;
			}
			// A person spawned on the left walks with direction 1, and the right-hand branch uses
			// -1.
			person.GetComponent<WalkingPerson>().StartWalkingWithDirection(1);
		}
		
		
		
		
		else
		{
			Vector3 newPos = spawnerRight.transform.position;
			newPos.y -= YDiff;
			newPos.z -= YDiff;
		
			GameObject person;
			if(GC.eventProgression[3] == 3)
			{
				person	= Instantiate(persons[Random.Range(0, persons.Length)],  newPos,  Quaternion.identity) as GameObject;
			}
			else
			{
				person	= Instantiate(persons[Random.Range(0, persons.Length - 1)],  newPos,  Quaternion.identity) as GameObject;
			}
			
			person.GetComponent<WalkingPerson>().StartWalkingWithDirection(-1);
		}
		
		personSpawnTimer = Time.time + personSpawnFreq + personSpawnFreq * Random.value;
	}
	
	void SpawnBird()
	{
		// Birds spawn 3.0 to 3.4 units above the left spawner. A bird going the other way is then
		// moved by the offset between the two spawners.
		float YDiff = 3.0f + 0.4f * Random.value;
		
		Vector3 newPos = spawnerLeft.transform.position;
		newPos.y += YDiff;
		
		GameObject bird = Instantiate(birds[Random.Range(0, birds.Length)],  newPos,  Quaternion.identity) as GameObject;
		
		if(Random.value > 0.5f)
		{
			// Birds with direction 1 play their texture animation inverted, while birds with
			// direction -1 keep it as is.
			bird.GetComponent<PassingObject>().direction = 1;
			bird.GetComponent<AnimatedTextureExtendedUV>().inverse = true;
		}
		
		else
		{
			bird.GetComponent<PassingObject>().direction = -1;
			bird.transform.position += spawnerRight.transform.position - spawnerLeft.transform.position;
		}
		
		birdSpawnTimer = Time.time + birdSpawnFreq + birdSpawnFreq * Random.value;
	}
	
	
	/// <summary>
	/// Cars use fixed offsets below each spawner rather than random ones, and both branches reset
	/// carSpawnTimer.
	/// </summary>
	void SpawnCar()
	{
		if(Random.value > 0.5f)
		{
			Vector3 newPos = spawnerLeft.transform.position;
			
			newPos.y += -1.8f;
			newPos.z += -1.8f;
			
			
			GameObject car = Instantiate(cars[Random.Range(0, cars.Length)],  newPos,  Quaternion.identity) as GameObject;
			car.GetComponent<PassingObject>().direction = 1;
			
			
			// A texture scale of (1,1) draws the car unmirrored. The right-hand branch uses (-1,1)
			// to flip it horizontally.
			car.renderer.material.SetTextureScale ("_MainTex", new Vector2 (1, 1));
			
			SetSmoke(car, GC.karma);
			
			carSpawnTimer = Time.time + carSpawnFreq + carSpawnFreq * Random.value;
		}
		
		
		else
		{
			Vector3 newPos = spawnerRight.transform.position;
			
			newPos.y += -1.3f;
			newPos.z += -1.6f;
			
			GameObject car = Instantiate(cars[Random.Range(0, cars.Length)],  newPos,  Quaternion.identity) as GameObject;
			car.GetComponent<PassingObject>().direction = -1;
			// A right-hand car reverses every child that has a Rotate component and moves its
			// child named Smoke Trail 2.5 units right, to match the flipped texture.
			foreach (Transform child in car.transform)
			{
				if(child.GetComponent<Rotate>())
				{
					child.GetComponent<Rotate>().direction = -1;
				}
				
				if(child.name == "Smoke Trail")
				{
					child.transform.position += Vector3.right * 2.5f;
				}
				
			}
			
			car.renderer.material.SetTextureScale ("_MainTex", new Vector2 (-1, 1));
			
			SetSmoke(car, GC.karma);
			
			carSpawnTimer = Time.time + carSpawnFreq + carSpawnFreq * Random.value;
		}
	}
	
	/// <summary>
	/// Sets up smoke on the car's first child. Karma from 0 to 4 gives shorter-lived particles as
	/// it rises (maxEnergy 4 down to 0.5) and a tint that goes from black to white, always at half
	/// alpha.
	/// </summary>
	void SetSmoke(GameObject car, int karma)
	{
		switch(karma)
		{
		case 0:
			car.transform.GetChild(0).particleEmitter.maxEnergy = 4;
			car.transform.GetChild(0).renderer.material.SetColor("_TintColor", new Color(0, 0, 0, 0.5f));
			break;
		case 1:
			car.transform.GetChild(0).particleEmitter.maxEnergy = 3;
			car.transform.GetChild(0).renderer.material.SetColor("_TintColor", new Color(0.3f, 0.3f, 0.3f, 0.5f));
			break;
		case 2:
			car.transform.GetChild(0).particleEmitter.maxEnergy = 2;
			car.transform.GetChild(0).renderer.material.SetColor("_TintColor", new Color(0.6f, 0.6f, 0.6f, 0.5f));
			break;
		case 3:
			car.transform.GetChild(0).particleEmitter.maxEnergy = 1;
			car.transform.GetChild(0).renderer.material.SetColor("_TintColor", new Color(0.8f, 0.8f, 0.8f, 0.5f));
			break;
		case 4:
			car.transform.GetChild(0).particleEmitter.maxEnergy = 0.5f;
			car.transform.GetChild(0).renderer.material.SetColor("_TintColor", new Color(1, 1, 1, 0.5f));
			break;
		// Karma outside 0 to 4 sets maxEnergy to 0 and leaves the material's tint unchanged.
		default:
			car.transform.GetChild(0).particleEmitter.maxEnergy = 0;
			break;
			
		}
	}
}
