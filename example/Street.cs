// The scenes, built in code as Unity would load them: level 1 the street, level 0 the menu.
// Each part of the street is one screen, 12 units wide: scenes 1 to 6 from left to right (scene 4, the pizzeria,
// at x 0), scene 0 the lower part, 8 units below scene 1. Art and sound are blank placeholders named for what they show.
using System.Linq;
using UnityEngine;

public static class Street
{
	/// <summary>
	/// Engine.LoadLevel looks the builder up by index, so Program's LoadLevel(1) runs Build.
	/// </summary>
	public static void Register()
	{
		Engine.Levels[0] = Menu;
		Engine.Levels[1] = Build;
	}

	static void Menu()
	{
		GameObject cam = Obj("Main Camera", 0, 0, -10);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>().orthographicSize = 4;
		// The black box is a child at local z 1, so it sits at world z -9, one unit in front of
		// the camera.
		cam.AddComponent<MenuCamera>().blackBox = Sprite("BlackBox", 0, 0, 1, cam);
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are relative to the parent; with no
	/// parent they are world coordinates. The active flag is set last, so an object made inactive
	/// is in the scene but is skipped by GameObject.Find and FindWithTag.
	/// </summary>
	static GameObject Obj(string name, float x, float y, float z = 0, GameObject parent = null, bool active = true)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		g.SetActive(active);
		return g;
	}

	static Texture2D Tex(string name) { return new Texture2D(1, 1) { name = name }; }
	/// <summary>
	/// Names run from name0 to name(count-1): Texs("Sky", 7) gives Sky0 to Sky6.
	/// </summary>
	static Texture2D[] Texs(string name, int count) { return Enumerable.Range(0, count).Select(i => Tex(name + i)).ToArray(); }

	static GameObject Sprite(string name, float x, float y, float z = 0, GameObject parent = null, bool active = true, Texture tex = null)
	{
		GameObject g = Obj(name, x, y, z, parent, active);
		// Without a texture, the sprite gets a new one named after the object, and that is the
		// name Look prints.
		g.AddComponent<Renderer>().material.SetTexture("_MainTex", tex ?? Tex(name));
		return g;
	}

	static GameObject Anim(GameObject g) { g.AddComponent<AnimatedTextureExtendedUV>(); return g; }

	/// <summary>
	/// The centre can be moved only in y and z; in x it stays at the object's origin.
	/// </summary>
	static BoxCollider Box(GameObject g, float w, float h, float d, bool trigger = false, float cy = 0, float cz = 0)
	{
		BoxCollider b = g.AddComponent<BoxCollider>();
		b.size = new Vector3(w, h, d);
		b.center = new Vector3(0, cy, cz);
		b.isTrigger = trigger;
		return b;
	}

	// Clickable only while the player stands beside it.
	static GameObject Near(GameObject g, float w)
	{
		// The trigger box is w wide, 3 high and 4 deep around the object.
		Box(g, w, 3, 4, true);
		g.AddComponent<TouchableWhenPlayerClose>();
		g.layer = 2;
		return g;
	}

	static AudioSource[] Sounds(GameObject g, params string[] names)
	{
		// Each name becomes its own AudioSource, in the order given. A clip of 44100 samples at
		// 44100 Hz lasts one second. The audio property returns the first source, so the first
		// name is the one a script gets through it.
		return names.Select(n => { AudioSource a = g.AddComponent<AudioSource>(); a.clip = AudioClip.Create(n, 44100, 1, 44100, false, false); return a; }).ToArray();
	}

	/// <summary>
	/// Each trigger is placed at z -1.3, the player's depth, with a box 0.4 deep. The new component
	/// is returned, not its object.
	/// </summary>
	static T Trigger<T>(string name, float x, float y, float w, float h) where T : Component, new()
	{
		GameObject g = Obj(name, x, y, -1.3f);
		Box(g, w, h, 0.4f, true);
		return g.AddComponent<T>();
	}

	static Events Event(GameObject g, int id)
	{
		Events e = g.AddComponent<Events>();
		e.eventId = id;
		return e;
	}

	/// <summary>
	/// Gives four numbered variants: Lines("Hi") gives "Hi 1" to "Hi 4".
	/// </summary>
	static string[] Lines(string what) { return Enumerable.Range(1, 4).Select(i => what + " " + i).ToArray(); }

	/// <summary>
	/// A walker has a solid box, not a trigger, and a PassingObject with speed 1.
	/// </summary>
	static GameObject Walker(string name, float x, float y, float z)
	{
		GameObject g = Anim(Sprite(name, x, y, z));
		Box(g, 0.6f, 1, 0.1f);
		g.AddComponent<PassingObject>().speed = 1;
		g.AddComponent<WalkingPerson>();
		return g;
	}

	static Talk Talker(GameObject g)
	{
		Talk t = g.AddComponent<Talk>();
		t.niceTalk = Lines("What a lovely day!");
		t.normalTalk = Lines("Another day, another pizza.");
		t.badTalk = Lines("Leave me alone.");
		t.hintTalk = Lines("Have you looked at the bakery window?");
		return t;
	}

	/// <summary>
	/// The smoke trail and wheels are children, so their positions are offsets from the vehicle.
	/// </summary>
	static GameObject Vehicle(string name, float x, float y, float z, GameObject parent = null)
	{
		GameObject g = Sprite(name, x, y, z, parent);
		Sprite("Smoke Trail", -1, 0, 0, g).AddComponent<ParticleEmitter>().maxEnergy = 1;
		Sprite("Wheel Back", -0.5f, -0.4f, 0, g).AddComponent<Rotate>().direction = 1;
		Sprite("Wheel Front", 0.5f, -0.4f, 0, g).AddComponent<Rotate>().direction = 1;
		return g;
	}

	static void Build()
	{
		// Camera, sky and light
		GameObject cam = Obj("Main Camera", 0, 0, -10);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>().orthographicSize = 4;
		CameraController cc = cam.AddComponent<CameraController>();
		cc.blackBox = Sprite("BlackBox", 0, 0, 1, cam);
		cc.moveLeftButton = Sprite("MoveLeftButton", -5, -3, 1, cam);
		cc.moveRightButton = Sprite("MoveRightButton", 5, -3, 1, cam);
		cc.normalButton = Tex("Button_Normal");
		cc.pressedButton = Tex("Button_Pressed");
		// Both move buttons start on the normal texture, the same Texture2D instance the
		// controller holds.
		foreach (GameObject b in new[] { cc.moveLeftButton, cc.moveRightButton }) b.renderer.material.SetTexture("_MainTex", cc.normalButton);
		Texture2D[] skies = Texs("Sky", 7);
		// The sky uses index 3 of the seven skies. The sun's 3/7 intensity and the cloud set made
		// active at i == 3 further down use the same index.
		Sprite("Sky", 0, 0, 20, null, true, skies[3]).tag = "Sky";
		GameObject sun = Obj("Sun", 0, 10, 0);
		sun.tag = "Sun";
		sun.AddComponent<Light>().intensity = 3 / 7f;

		// The player and his motorbike
		GameObject food = Obj("PigeonFood", 0, -10, -1);
		Engine.Animate(Obj("PigeonFoodFall", 0, 0, 0, food), "Fall", 0.8f);
		GameObject playerObj = Anim(Sprite("Player", 0, -1.3f, -1.3f));
		playerObj.tag = "Player";
		playerObj.layer = 2; // his box is for the triggers; clicks pass through him
		Box(playerObj, 0.6f, 1, 0.4f);
		Sounds(playerObj, "Throw");
		Player player = playerObj.AddComponent<Player>();
		player.speed = 3;
		player.pidgeonFood = food;
		// The order is plain, ridden, VX500, VX500 ridden; the bike starts on index 0.
		Texture2D[] bikeTex = { Tex("Motorbike"), Tex("Motorbike_Ridden"), Tex("Motorbike_VX500"), Tex("Motorbike_VX500_Ridden") };
		GameObject bikeObj = Vehicle("Motorbike", -4.6f, -0.864f, -1.5f);
		bikeObj.tag = "Motorbike";
		bikeObj.renderer.material.SetTexture("_MainTex", bikeTex[0]);
		Box(bikeObj, 1.6f, 0.8f, 0.4f);
		Sounds(bikeObj, "Bike_Start", "Bike_Ride", "Bike_Stop", "Bike_VX500_Ride");
		Motorbike bike = bikeObj.AddComponent<Motorbike>();
		bike.speed = 6;
		bike.motorbikesTex = bikeTex;

		// Game controller, with the music, the credits, the girl and the ends
		GameObject gcObj = Obj("GameController", 0, 0, 0);
		gcObj.tag = "GameController";
		// The controller's first source is Music_Happy, the only one started here. All four loop,
		// and the credits get the fourth.
		AudioSource[] music = Sounds(gcObj, "Music_Happy", "Music_Night", "Music_Anxious", "Music_Credits");
		GameController gc = gcObj.AddComponent<GameController>();
		gc.eventProgression = new int[10];
		gc.skin = new GUISkin();
		gc.moneyTex = Tex("Money");
		gc.music = music[0];
		foreach (AudioSource a in music) a.loop = true;
		music[0].Play();
		gc.dayDuration = 60;
		gc.endScene = Sprite("EndScene", 0, 0, -3, null, false);
		gc.goodEnd = Tex("GoodEnd");
		gc.badTV = Sprite("BadTV", 0, 0, -3.5f, null, false);
		gc.badTex = Tex("BadTV_Static");
		gcObj.AddComponent<Credits>().creditsAudio = music[3];
		// The girl is built as a walker but starts inactive, so Find and FindWithTag skip her; the
		// controller keeps her through its girl field.
		GameObject girl = Walker("Girl", 0, -1.2f, -1.2f);
		girl.SetActive(false);
		Sounds(girl, "Girl_Theme");
		girl.AddComponent<TalkGirl>().talk = "Hi... I have seen you around. You always help everybody, don't you?";
		gc.girl = girl;

		// Teleporters where MoveInTeleporters puts them, walls, scene changers and the stairs to the lower part
		Teleporter Port(string name, float x, string to) { Teleporter t = Trigger<Teleporter>(name, x, -1.3f, 0.4f, 1); t.GetComponent<BoxCollider>().isTrigger = false; t.teleportTo = GameObject.Find(to); return t; }
		// The array is filled left to right, so the three points are built before the Port calls
		// look them up; Teleporter2 at x -33.3 sends to TeleportPoint3 at x 28.5.
		gc.teleporters = new[] { Obj("TeleportPoint1", -31.5f, -1.3f), Obj("TeleportPoint3", 28.5f, -1.3f), Obj("TeleportPoint4", 19.5f, -1.3f),
			Port("Teleporter2", -33.3f, "TeleportPoint3").gameObject, Port("Teleporter3", 21.5f, "TeleportPoint4").gameObject, Port("Teleporter4", 26.5f, "TeleportPoint1").gameObject };
		Trigger<Wall>("Wall Left", -41.5f, -4, 0.4f, 12).playerOffset = 1;
		Trigger<Wall>("Wall Right", 29.5f, -1.3f, 0.4f, 2).playerOffset = -1;
		Trigger<Wall>("Wall Lower", -30.5f, -8.3f, 0.4f, 2).playerOffset = -1;
		// These are the boundaries between neighbouring screens, 12 apart. For s = 3, the changer
		// at x -6.5 lies between scene 3 and the pizzeria's scene 4.
		float[] changers = { -30.5f, -18.5f, -6.5f, 6.5f, 18.5f };
		for (int s = 1; s <= 5; s++)
		{
			// The name joins both ids, for example "SceneChanger12" for s = 1.
			SceneChanger sc = Trigger<SceneChanger>("SceneChanger" + s + (s + 1), changers[s - 1], -1.3f, 0.5f, 1);
			sc.scene1Id = s;
			sc.scene2Id = s + 1;
		}
		// Both stair changers carry the same name and set only scene1Id; scene2Id keeps the
		// class's default.
		SceneChanger down = Trigger<SceneChanger>("SceneChanger01", -38, -4, 0.6f, 0.4f);
		SceneChanger up = Trigger<SceneChanger>("SceneChanger01", -34.5f, -3.4f, 0.6f, 0.4f);
		down.scene1Id = up.scene1Id = 1;
		Trigger<Stairs>("Stairs", -38, -2, 0.5f, 1.2f).rightStair = true;
		Trigger<Stairs>("Stairs Lower", -34.5f, -8, 1, 0.6f).rightStair = true;
		Trigger<StairExit>("StairExit Top", -38.4f, -0.5f, 0.3f, 0.2f);
		Trigger<StairExit>("StairExit Bottom", -34.5f, -8.9f, 0.5f, 0.2f).rightStair = true;
		Trigger<MotorbikeDismounter>("MotorbikeDismounter", -33, -1.3f, 0.4f, 2);

		// The pizzeria, its delivery doors and the motorbike shop
		GameObject pizza = Obj("PizzaSystem", 0, 0, 0);
		pizza.tag = "PizzaSystem";
		Sounds(pizza, "Money", "Order", "Thanks");
		// The door is a child of PizzaSystem, which sits at the origin, so its world x is 2.5.
		Near(Sprite("PizzaDoor", 2.5f, -0.8f, 0, pizza), 2).AddComponent<PizzaDoor>();
		GameObject sticker = Sprite("DeliverySticker", 0, 3, -4, pizza);
		Engine.Animate(sticker, "DeliveryIn", 0.5f);
		PizzaSystem ps = pizza.AddComponent<PizzaSystem>();
		ps.thanksNice = Lines("Thank you so much, dear! Keep the change.");
		ps.thanksNormal = Lines("Thanks, here is your money.");
		ps.thanksBad = Lines("Finally. Took you long enough.");
		ps.noNice = Lines("Sorry dear, I did not order a pizza.");
		ps.noNormal = Lines("Not here, wrong door.");
		ps.noBad = Lines("Get lost, I never ordered that!");
		ps.deliverySticker = sticker;
		ps.moneyTex = gc.moneyTex;
		ps.messageTime = 3;
		ps.skin = gc.skin;
		// Each tuple holds the street, the house number and x. The doors start inactive, and
		// ps.doors keeps the tuple order, so doors[0] is number 12 Baker Street at x -20.
		ps.doors = new[] { ("Baker Street", 12, -20f), ("Crossing Lane", 3, -11f), ("Music Square", 5, 9f), ("Harbour Road", 7, 22f) }
			.Select(d =>
			{
				GameObject door = Near(Sprite("Door " + d.Item1, d.Item3, -0.8f, 0, pizza, false), 2);
				Door dc = door.AddComponent<Door>();
				dc.streetName = d.Item1;
				dc.number = d.Item2;
				return door;
			}).ToArray();
		Near(Sprite("MotorbikeShop", -9, -0.8f), 2).AddComponent<MotorbikeShop>();

		// Traffic light: the lamps, a box that halts the cars and a trigger for the player
		Texture2D green = Tex("Background_Crossing_greensignal");
		GameObject lightObj = Obj("TrafficLight", -14, 0, 0);
		// Both lamps start on the green texture, matching open = true.
		Sprite("Lamp1", -0.5f, 1, 0, lightObj, true, green);
		Sprite("Lamp2", 0.5f, 1, 0, lightObj, true, green);
		// The solid box is centred 1.5 below the light at z -0.7. The trigger's centre lands at z
		// -1.3, the player's depth.
		Box(lightObj, 0.4f, 1.5f, 0.4f, false, -1.5f, -0.7f);
		Box(lightObj, 0.4f, 1, 0.4f, true, -1.3f, -1.3f);
		TrafficLight tl = lightObj.AddComponent<TrafficLight>();
		tl.open = true;
		tl.openFreq = tl.closeFreq = 4;
		tl.greenTex = green;
		tl.redTex = Tex("Background_Crossing_redsignal");

		// Spawners with their prefabs, despawners and clouds
		GameObject spawners = Obj("Spawners", 0, 0, 0);
		Spawner sp = spawners.AddComponent<Spawner>();
		sp.spawnerLeft = Obj("SpawnerLeft", -44, 0, 1);
		sp.spawnerRight = Obj("SpawnerRight", 44, 0, 1);
		// Each prefab is first built as a live object at the origin and then handed to
		// Engine.Prefab; the spawner keeps what Prefab returns.
		sp.persons = new[] { "Walker Man", "Walker Woman", "Walker Clothes Man" }.Select(n => { GameObject w = Walker(n, 0, 0, 0); Talker(w); return Engine.Prefab(w); }).ToArray();
		sp.cars = new[] { "Car Red", "Car Blue" }.Select(n => { GameObject c = Vehicle(n, 0, 0, 0); Box(c, 2, 1, 0.1f); c.AddComponent<PassingObject>().speed = 4; return Engine.Prefab(c); }).ToArray();
		GameObject bird = Anim(Sprite("Bird Passing", 0, 0, 1));
		Box(bird, 0.5f, 0.5f, 0.1f);
		bird.AddComponent<PassingObject>().speed = 2;
		sp.birds = new[] { Engine.Prefab(bird) };
		sp.personSpawnFreq = 6;
		sp.carSpawnFreq = 4;
		sp.birdSpawnFreq = 10;
		// The despawners at x -46 and 46 lie two units beyond the spawners at -44 and 44.
		foreach (float x in new[] { -46f, 46f }) Box(Obj("Despawner", x, 0, 0), 1, 8, 20, true).gameObject.AddComponent<Despawner>();
		GameObject cloudSpawner = Obj("CloudSpawner", 43, 5, 5);
		// The respawner at x -43 is linked to the cloud spawner at x 43, on the far side, and
		// every cloud below is given direction -1.
		Box(Obj("CloudRespawner", -43, 5, 5), 1, 2, 2, true).gameObject.AddComponent<CloudRespawner>().cloudSpawner = cloudSpawner;
		foreach (float x in new[] { -20f, 5f, 30f })
		{
			GameObject cloud = Sprite("Cloud", x, 5, 5);
			Box(cloud, 2, 1, 1);
			PassingObject po = cloud.AddComponent<PassingObject>();
			po.direction = -1;
			po.speed = 0.5f;
		}

		// A neighbour and the baker to talk to
		GameObject neighbour = Walker("Neighbour", -2, -1.2f, -1.2f);
		Talker(neighbour);
		GameObject baker = Sprite("Baker", -21, -1, -1);
		Box(baker, 0.6f, 1, 0.2f);
		Sounds(baker, "Baker_Hello");
		baker.AddComponent<Talk_Bakery>().message = "Today we have fresh bread! And the kids love our cakes.";

		// The events: 0 bakery, 1 bird's nest, 2 pigeons, 3 clothes line, 4 musician, 5 plant, 6 water, 7 kid
		GameObject bakery = Obj("Bakery", -26, 0, 0);
		Event(bakery, 0);
		EventBakery eb = bakery.AddComponent<EventBakery>();
		eb.window = Sprite("BakeryWindow", -1, 0.5f, 0, bakery);
		// The window's renderer is off, but its box is still added.
		eb.window.renderer.enabled = false;
		Box(eb.window, 1.5f, 1, 1);
		eb.window.AddComponent<BakeryWindow>();
		eb.door = Sprite("BakeryDoor", 1, -0.8f, 0, bakery);
		Box(eb.door, 1, 1.6f, 1);
		Sounds(eb.door, "Door_Locked", "Door_Bell");
		BakeryDoor bd = eb.door.AddComponent<BakeryDoor>();
		bd.message = "Happy birthday! Here is a cake for you.";
		bd.openDoorTex = Tex("BakeryDoor_Open");
		// The kids stand at x -2, -1.5 and -1; only the first starts active.
		eb.kids = Enumerable.Range(0, 3).Select(i => Sprite("Bakery Kid " + i, -2 + i * 0.5f, -1.5f, 0, bakery, i == 0)).ToArray();
		eb.birthday_final = Sprite("Birthday", 0, 0, 0, bakery, false);

		GameObject nestEvent = Obj("Birds Nest", 15, 2, 0);
		Event(nestEvent, 1);
		EventBird ebd = nestEvent.AddComponent<EventBird>();
		GameObject nest = Sprite("Nest", 0, 0, 0, nestEvent);
		Box(nest, 1, 0.6f, 1);
		Sounds(nest, "Nest_Chicks");
		nest.AddComponent<Nest>().nests = Texs("Nest", 4);
		// Each bird is an animated child of the nest event, with a Fly clip and two sounds, wings
		// first.
		GameObject Bird(string name, float x)
		{
			GameObject b = Anim(Sprite(name, x, 0.4f, 0, nestEvent));
			Engine.Animate(b, "Fly", 1.33f);
			Sounds(b, "Bird_Wings", "Bird_Song");
			b.AddComponent<Bird>();
			return b;
		}
		ebd.bird = Bird("Bird", 0);
		ebd.bird2 = Bird("Bird2", 0.6f);

		GameObject pigeons = Obj("Pigeons", -15, -1.6f, 0);
		Event(pigeons, 2);
		Sounds(pigeons, "Pigeons_End");
		EventPidgeon ep = pigeons.AddComponent<EventPidgeon>();
		ep.food = food;
		ep.endScene = Sprite("Pigeons End", 0, 0, 0, pigeons, false);
		// Nine pigeons stand from x -1.6 to 1.6 in steps of 0.4. Only pigeon 0 starts active, and
		// each one targets the player's food object.
		ep.pidgeons = Enumerable.Range(0, 9).Select(i =>
		{
			GameObject p = Anim(Sprite("Pigeon " + i, i * 0.4f - 1.6f, 0, -2, pigeons, i == 0));
			p.tag = "Pidgeon";
			Box(p, 0.4f, 0.4f, 0.2f);
			Sounds(p, "Pigeon_Coo");
			Pidgeon pg = p.AddComponent<Pidgeon>();
			pg.speed = 1;
			pg.target = food;
			return pg;
		}).ToArray();

		GameObject clothes = Obj("Clothes Line", -34, 2, 0);
		Event(clothes, 3);
		Box(clothes, 4, 1.5f, 1);
		Sounds(clothes, "Wind1", "Wind2", "Wind3", "Clothes_Finale");
		EventClothes ec = clothes.AddComponent<EventClothes>();
		// The cloths hang at x -1.5, -0.5, 0.5 and 1.5, just in front of the line at z -0.1.
		ec.cloth = Enumerable.Range(0, 4).Select(i => Sprite("Cloth " + i, i - 1.5f, 0, -0.1f, clothes).AddComponent<InteractiveCloth>()).ToArray();
		ec.birds = Sprite("Line Birds", 0, 1, 0, clothes, false);
		ec.man = Sprite("Clothes Man", 2, -3.2f, -1, clothes, false);
		GameObject hole = Sprite("BlowHole", 3, -2, 0, clothes);
		Box(hole, 0.6f, 0.6f, 1);
		hole.AddComponent<BlowHole>();

		GameObject musician = Obj("Street Musician", 12, -1, -0.5f);
		Event(musician, 4);
		Box(musician, 1.6f, 1.6f, 1);
		Sounds(musician, "Guitar1", "Guitar2", "Guitar3", "Concert");
		EventMusic em = musician.AddComponent<EventMusic>();
		em.guitarBox = Sprite("GuitarBox", 0.8f, -0.6f, 0, musician);
		Sounds(em.guitarBox, "Coins");
		em.artist = Sprite("Artist", 0, 0, 0, musician);
		Sounds(em.artist, "Thanks_Man");
		em.guitarBoxTex = Texs("GuitarBox", 2);
		em.concertObj = Enumerable.Range(0, 2).Select(i => Sprite("Concert " + i, i * 2 - 1, 1, 0, musician, false)).ToArray();

		GameObject plant = Obj("Plant", 25, -1, 0);
		Event(plant, 5);
		Box(plant, 1.5f, 1.5f, 1);
		Sounds(plant, "Plant_Rumble");
		EventPlant epl = plant.AddComponent<EventPlant>();
		epl.plants = Enumerable.Range(0, 2).Select(i => Sprite("Plant " + i, i - 0.5f, 0, 0, plant)).ToArray();
		// The flowers sit at x -0.6 to 0.6 in steps of 0.4, and all start inactive.
		epl.flowers = Enumerable.Range(0, 4).Select(i => Anim(Sprite("Flower " + i, i * 0.4f - 0.6f, 0.6f, 0, plant, false))).ToArray();
		epl.insects = Enumerable.Range(0, 2).Select(i => Sprite("Plant Insect " + i, i - 0.5f, 1.2f, 0, plant, false)).ToArray();

		GameObject water = Obj("Water", -32, -9, 0);
		Event(water, 6);
		Box(water, 3, 1.5f, 1);
		Sounds(water, "Whale_Song");
		EventWater ew = water.AddComponent<EventWater>();
		ew.bubbles = Enumerable.Range(0, 3).Select(i => Anim(Sprite("Bubble " + i, 0, 0, -0.1f, water))).ToArray();
		// The bubbles stay active with their renderers hidden; BubblesSpawner below gets this same
		// array.
		foreach (GameObject b in ew.bubbles) b.renderer.enabled = false;
		ew.splash = Sprite("Splash", 0, 0, -0.2f, water, false);
		Sounds(ew.splash, "Splash");
		// The whale starts inactive at local z 6, behind the water.
		ew.whale = Anim(Sprite("Whale", 0, 0.5f, 6, water, false));
		BubblesSpawner bs = Obj("BubblesSpawner", 0.5f, 0, 0, water).AddComponent<BubblesSpawner>();
		bs.spawnFreq = 1.5f;
		bs.bubbles = ew.bubbles;

		GameObject kidObj = Anim(Sprite("Kid", 4.5f, -1.4f, -0.8f));
		Event(kidObj, 7);
		Box(kidObj, 0.6f, 1, 0.2f);
		Sounds(kidObj, "Ball_Kick", "Kid_Laugh", "Kid_Cheer");
		Kid kid = kidObj.AddComponent<Kid>();
		kid.firstSentences = new[] { "Hey mister, can you kick the ball?", "Again! Kick it again!", "Watch this one!" };
		kid.secondSentences = new[] { "Wow, you are good!", "Goal! Goal!", "You are the best!", "Thank you for playing with me every day!" };
		kid.kidFinal = Tex("Kid_Final");

		// Day controller: the night view, the week's world and the objects that show the events found
		GameObject dayObj = Sprite("DayController", 0, 0, -5);
		dayObj.renderer.enabled = false;
		// Window_Left goes to x -3 and Window_Right to x 3, both with hidden renderers.
		foreach (string w in new[] { "Window_Left", "Window_Right" }) Sprite(w, w == "Window_Left" ? -3 : 3, 0.5f, -0.1f, dayObj).renderer.enabled = false;
		Sounds(dayObj, "Night_Guitar1", "Night_Guitar2", "Night_Concert");
		DayController dc = dayObj.AddComponent<DayController>();
		dc.skin = gc.skin;
		dc.skies = skies;
		// The array follows the event ids set above, so events[i] carries eventId i.
		dc.events = new[] { bakery, nestEvent, pigeons, clothes, musician, plant, water, kidObj };
		dc.cloudAndGarbageSets = Enumerable.Range(0, 7).Select(i => Sprite("Clouds And Garbage " + i, 0, 0, 4, null, i == 3)).ToArray();
		// Objects are laid out in rows of eight: x is i % 8 - 3.5, and y is i / 8 (integer
		// division) minus 2. Object 9 sits at (-2.5, -1), and it is the only one given a cloth.
		dc.eventObjects = Enumerable.Range(0, 23).Select(i => Sprite("Night Event " + i, (i % 8) - 3.5f, i / 8 - 2f, -0.2f, dayObj, false)).ToArray();
		dc.eventObjects[9].AddComponent<InteractiveCloth>();
		dc.eventObjectsTex = Texs("Night Event Texture", 12);
		// The insects sit at x -8, -5, -2, 1, 4 and 7, have no parent and start inactive.
		dc.insects = Enumerable.Range(0, 6).Select(i => Anim(Sprite("Insect " + i, i * 3 - 8, 0, -1, null, false))).ToArray();
		dc.rain = Obj("Rain", 0, 5, -2).AddComponent<ParticleSystem>();

		GameObject drops = Obj("RainDropImpactManager", 0, 0, -2);
		RainDropImpactManager rdim = drops.AddComponent<RainDropImpactManager>();
		rdim.higherYLimit = -1;
		rdim.lowerYLimit = -3.5f;
		rdim.drops = Enumerable.Range(0, 12).Select(i =>
		{
			GameObject d = Anim(Sprite("RainDrop " + i, 0, -2, 0, drops));
			d.renderer.enabled = false;
			d.AddComponent<RainDrop>();
			return d;
		}).ToArray();
	}
}
