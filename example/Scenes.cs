/*
 * Builds the two playable scenes in code. Each builder first clears the scene with Engine.NewScene
 * and creates objects with the names and tags the game scripts look up. It then fills their fields
 * directly or through Wire and hooks buttons to the scripts' click handlers. Only after that does
 * it call Engine.Play, so every Awake and Start sees a finished scene. Race also stores the race
 * type in PlayerPrefs before play, and lays its loop on the ground plane from Corners and Gates.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine editor's part: builds the race and garage scenes as the Unity scenes hold them, wires
/// the inspector fields and buttons, and starts them. The tests build their scenes with this too.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Racer i gets the tag "AI_Player" + (i + 1), so Kutta is AI_Player1 and Bozo AI_Player4.
	/// </summary>
	public static readonly string[] AIRacers = { "Kutta", "Tomy", "Jacki", "Bozo" };

	/// <summary>The loop's centre line: its corners in lap order, and its eight gates.</summary>
	public static readonly Vector3[] Corners = { At(0, 26), At(16, 26), At(16, -4), At(0, -4) };
	/// <summary>
	/// The corners mark a 16 by 30 rectangle. The gates lie two to a side in lap order: up x = 0,
	/// across z = 26, down x = 16 and back along z = -4.
	/// </summary>
	public static readonly Vector3[] Gates = { At(0, 4), At(0, 16), At(5, 26), At(11, 26), At(16, 20), At(16, 8), At(11, -4), At(5, -4) };

	static Vector3 At(float x, float z) { return new Vector3(x, 0, z); }

	/// <summary>
	/// Position is set before parenting; since positions are world values, the order does not move
	/// the child.
	/// </summary>
	static GameObject Child(GameObject parent, string name, Vector3 position, string tag = "Untagged")
	{
		GameObject child = new GameObject(name) { tag = tag };
		child.transform.position = position;
		child.transform.parent = parent.transform;
		return child;
	}

	static Text NewText(string name) { return new GameObject(name).AddComponent<Text>(); }

	static Button NewButton(string name, Action onClick)
	{
		Button button = new GameObject(name).AddComponent<Button>();
		// The wrapping lambda calls onClick only at click time, so a delegate reading a variable
		// that is assigned later sees its final value.
		button.onClick.AddListener(() => onClick());
		return button;
	}

	/// <summary>
	/// An inactive object is missed by GameObject.Find and FindWithTag, but Engine.Named still
	/// finds it.
	/// </summary>
	static GameObject Hidden(string name)
	{
		GameObject hidden = new GameObject(name);
		hidden.SetActive(false);
		return hidden;
	}

	static AnimationClip Clip(string name) { return new AnimationClip { name = name, length = 1f }; }

	/// <summary>Sets an inspector field by its name, as the editor does.</summary>
	static void Wire(object component, string field, object value) { component.GetType().GetField(field).SetValue(component, value); }

	/// <summary>
	/// The race scene. raceType is stored as the race menu would (2: knockout); level is its build index;
	/// gates takes the loop's first gates only.
	/// </summary>
	public static void Race(int raceType = 0, int level = 2, int gates = 8)
	{
		Engine.NewScene();
		// Stored before Play so that the scripts' Awake and Start already read this race type.
		PlayerPrefs.SetInt(GameDataBase.RaceType, raceType);
		Application.loadedLevel = level;

		new GameObject("KeysSetter").AddComponent<KeysSetter>();
		new GameObject("RaceManager").AddComponent<RaceManager>();
		RankingSystem board = new GameObject("RankingSystem").AddComponent<RankingSystem>();
		// Fills POS_1_Text through POS_5_Lap_Text by name. A name with no matching public field
		// makes GetField return null, and Wire then throws.
		for (int i = 1; i <= 5; i++)
		{
			Wire(board, "POS_" + i + "_Text", NewText("POS_" + i + "_Text"));
			Wire(board, "POS_" + i + "_Lap_Text", NewText("POS_" + i + "_Lap_Text"));
		}
		NewText("LapTextPlayer");
		for (int i = 1; i <= 4; i++)
			NewText("LapTextAI_Player" + i);

		// runner stays null until the player's AnimalController is added below; the button lambdas
		// read it only when clicked, by which time it is set.
		AnimalController runner = null;
		// The power-up button starts with interactable false.
		NewButton("BtnPowerUp", () => runner.OnClick_BtnPowerUp()).interactable = false;
		NewButton("BtnHurdelAvoidance", () => runner.OnClick_BtnHurdelAvoidance());
		NewButton("BtnJump", () => runner.OnClick_BtnJump());

		// The racers stand side by side behind gate 0, facing along the first straight (+z).
		GameObject player = new GameObject("Player1") { tag = "Player" };
		// The player stays at the origin. Gate 0's sphere reaches 3 + 0.5 = 3.5, so it does not
		// yet touch the player, who is 4 away.
		player.AddComponent<CharacterController>();
		player.AddComponent<Animation>();
		runner = player.AddComponent<AnimalController>();
		runner.IdleAnimation = Clip("Idle");
		runner.RunAnimation = Clip("Run");
		runner.WalkAnimation = Clip("Walk");
		runner.ActionAnimation = Clip("Jump");
		player.AddComponent<Laps>();

		for (int i = 0; i < AIRacers.Length; i++)
		{
			GameObject ai = new GameObject(AIRacers[i]) { tag = "AI_Player" + (i + 1) };
			// i < 2 ? i - 2 : i - 1 places the four racers at x = -2, -1, 1 and 2, leaving x = 0
			// for the player. Neighbours 1 apart never touch: 0.4 + 0.5 = 0.9 beside the player,
			// 0.8 between two racers.
			ai.transform.position = At(i < 2 ? i - 2 : i - 1, 0);
			ai.AddComponent<Collider>().radius = 0.4f;
			ai.AddComponent<NavMeshAgent>();
			ai.AddComponent<Animation>();
			Player_AI driver = ai.AddComponent<Player_AI>();
			driver.Jump_High = Clip("Jump_High");
			driver.Jump_Low = Clip("Jump_Low");
			ai.AddComponent<Laps>();
		}

		GameObject laps = new GameObject("Laps");
		// A gates value above 8 runs past the Gates array and throws.
		for (int i = 0; i < gates; i++)
		{
			GameObject gate = Child(laps, "Gate" + i, Gates[i]);
			Collider zone = gate.AddComponent<Collider>();
			zone.radius = 3;
			zone.isTrigger = true;
			gate.AddComponent<checkpoints>();
		}

		// Track1 keeps the centre line, Track2 a lane inside it and Track3 a lane outside.
		GameObject tracks = new GameObject("AI_Tracks");
		for (int t = 1; t <= 3; t++)
		{
			GameObject track = Child(tracks, "Track" + t, Vector3.zero, "Track" + t);
			// Lane 1 steps inward toward the loop's middle (8, 11) and lane -1 outward: corner (0,
			// 26) becomes (1, 25) on Track2 and (-1, 27) on Track3.
			int lane = t == 1 ? 0 : t == 2 ? 1 : -1;
			for (int w = 0; w < Corners.Length; w++)
			{
				Vector3 c = Corners[w];
				Child(track, "Track" + t + "_Point" + w, At(c.x + Math.Sign(8 - c.x) * lane, c.z + Math.Sign(11 - c.z) * lane), "Path" + t);
			}
		}

		// The barrel is a solid collider on the first straight, between gate 0 (z = 4) and gate 1
		// (z = 16), so touching it sends OnCollisionEnter rather than OnTriggerEnter.
		new GameObject("Barrel") { tag = "Barrel" }.AddComponent<Collider>().transform.position = At(0, 10);
		GameObject water = new GameObject("Water") { tag = "Water" };
		water.transform.position = At(16, 14);
		Collider pool = water.AddComponent<Collider>();
		pool.radius = 1.5f;
		pool.isTrigger = true;
		// Prefab keeps the dust object out of the scene, so it neither runs nor is found;
		// Instantiate copies its RemoveMe along with it.
		GameObject dust = Engine.Prefab("Dust");
		dust.AddComponent<RemoveMe>();
		water.AddComponent<DustParticles>().DustParticle = dust;

		GameObject camera = new GameObject("Main Camera");
		// Starts 2.5 behind and 1 above the player's start.
		camera.transform.position = new Vector3(0, 1, -2.5f);
		camera.AddComponent<SmoothFollow>();

		// Off the loop: the enemy, its hiding places (0-2 for plan 1, 3-5 for plan 2) and its escapes.
		GameObject enemy = new GameObject("Enemy");
		// x = 40 is well clear of the loop, which ends at x = 16.
		enemy.transform.position = At(40, 0);
		enemy.AddComponent<NavMeshAgent>();
		enemy.AddComponent<Blocky_Enemy_AI>();
		GameObject places = new GameObject("Places_To_Hide");
		for (int i = 0; i < 6; i++)
			Child(places, "Place" + i, i < 3 ? At(40, 2.5f * (i + 1)) : At(40 + 2.5f * (i - 2), 0), "Place_To_Hide");
		GameObject escapes = new GameObject("Run away Destination");
		// Each escape lies just past the last hiding place of its plan: (40, 10) for plan 1 and
		// (50, 0) for plan 2.
		Child(escapes, "Escape1", At(40, 10), "Escape_Plan1");
		Child(escapes, "Escape2", At(50, 0), "Escape_Plan2");

		Engine.Play();
	}

	/// <summary>
	/// Parts, PartButtons and Prices match by index: BtnArmorUpgrade is Armor at 6000, and
	/// BtnWheelUpgrade is WheelPart at 1000.
	/// </summary>
	public static readonly string[] Parts = { "Armor", "Engine", "FuelTank", "N2OTank", "WheelPart" };
	public static readonly string[] PartButtons = { "BtnArmorUpgrade", "BtnEnigneUpgrade", "BtnFuelUpgrade", "BtnN2OUpgrade", "BtnWheelUpgrade" };
	public static readonly int[] Prices = { 6000, 1500, 2000, 4000, 1000 };

	/// <summary>The garage scene.</summary>
	public static void Garage()
	{
		Engine.NewScene();
		GameObject garage = new GameObject("Garage");
		InAppWithCoins shop = garage.AddComponent<InAppWithCoins>();
		shop.MyAudioSource = garage.AddComponent<AudioSource>();
		shop.MyClip = new AudioClip { name = "Click" };
		shop.MyClipFailinApp = new AudioClip { name = "Fail" };
		shop.MyClipSuccessinApp = new AudioClip { name = "Success" };
		// These prefixes differ from Parts because the price-text field names use them:
		// "ArmorPart" gives ArmorPartUpgradePriceText.
		foreach (string price in new[] { "ArmorPart", "EnginePart", "FuelTank", "N2OTank", "WheelPart" })
			Wire(shop, price + "UpgradePriceText", NewText(price + "UpgradePriceText"));
		shop.CoinsText = NewText("CoinsText");
		shop.PurchasingText = NewText("PurchasingText");
		// Three bar segments per part, 15 in all, each starting inactive.
		foreach (string part in Parts)
			for (int i = 1; i <= 3; i++)
				Wire(shop, part + "BarFill" + i, Hidden(part + "BarFill" + i));
		shop.PurchaseWindow = Hidden("PurchaseWindow");
		shop.BtnRewardedVedio = Hidden("BtnRewardedVedio");
		// The reward button starts hidden, but its click handler is already attached.
		shop.BtnRewardedVedio.AddComponent<Button>().onClick.AddListener(shop.OnClick_BtnRewardedVedio);
		shop.Admanager = new GameObject("AdManager");
		shop.Admanager.AddComponent<AdManager>();

		for (int i = 0; i < PartButtons.Length; i++)
		{
			// Copied on each pass so that every listener keeps its own name and price; capturing i
			// instead would give every lambda the value 5 left after the loop.
			string name = PartButtons[i];
			int price = Prices[i];
			NewButton(name, () =>
			{
				// Selects the part first, then checks the coins against that part's price.
				shop.OnClick_Which_Button_Cliked(name);
				shop.CheckCurrentCoinsCurrencyEnough(price);
			});
		}
		NewButton("BtnNext", shop.OnClick_BtnNext);
		NewButton("BtnBack", shop.OnClick_BtnBack);
		NewButton("BtnClose", shop.OnClick_BtnClose);

		Engine.Play();
	}
}
