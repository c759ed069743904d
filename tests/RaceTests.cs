/*
 * Runs the race scene frame by frame and checks the runner's saved speed and clips, the power-ups,
 * the AI racers and the enemy, lap counting at the gates, the position board and how a race ends.
 * Park sends each racer to its own spot off the loop, and Cross drops a racer into chosen gates
 * one frame each, so a test decides exactly which gates count. Time passes only through
 * Engine.Step and Engine.Run, at a fixed sixtieth of a second per frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests : SceneTest
{
	static readonly string[] Racers = { "Player1", "Kutta", "Tomy", "Jacki", "Bozo" };
	/// <summary>
	/// Gate indices 0 to 7 in order, one whole lap through Scenes.Gates; as the lap tests show,
	/// crossing gate 0 starts a lap.
	/// </summary>
	static readonly int[] WholeLap = { 0, 1, 2, 3, 4, 5, 6, 7 };

	static AnimalController Runner { get { return Get<AnimalController>("Player1"); } }
	static string Playing(string racer) { return Get<Animation>(racer).nowPlaying; }
	static float PlayerSpeed { get { return PlayerPrefs.GetFloat(GameDataBase.PlayerSpeed); } }
	static RaceManager Race { get { return RaceManager.Instance; } }

	/// <summary>
	/// Spots sit 10 apart along z by the racer's place in Racers; for example, Tomy, at index 2,
	/// goes to (200, 0, 220).
	/// </summary>
	static Vector3 Park(string racer) { return new Vector3(200, 0, 200 + 10 * Array.IndexOf(Racers, racer)); }

	/// <summary>Moves every racer far off the loop, so that only the test's crossings count.</summary>
	static void ParkAll()
	{
		foreach (string racer in Racers)
			Get(racer).transform.position = Park(racer);
		Engine.Step();
	}

	/// <summary>Puts the racer into each gate in turn for a frame, as if it ran through them.</summary>
	static void Cross(string racer, params int[] gates)
	{
		foreach (int gate in gates)
		{
			Get(racer).transform.position = Scenes.Gates[gate];
			Engine.Step();
			Get(racer).transform.position = Park(racer);
			Engine.Step();
		}
	}

	[Fact]
	public void FirstStartWritesTheDefaultsAndASecondStartKeepsSavedValues()
	{
		var defaults = new (string key, float value)[] {
			(GameDataBase.Speed_P1, GameDataBase.Speed_Default_P1), (GameDataBase.Speed_P2, GameDataBase.Speed_Default_P2),
			(GameDataBase.Speed_P3, GameDataBase.Speed_Default_P3), (GameDataBase.Speed_P4, GameDataBase.Speed_Default_P4),
			(GameDataBase.Speed_P5, GameDataBase.Speed_Default_P5), (GameDataBase.Stamina_P1, GameDataBase.Stamina_Default_P1),
			(GameDataBase.Stamina_P2, GameDataBase.Stamina_Default_P2), (GameDataBase.Stamina_P3, GameDataBase.Stamina_Default_P3),
			(GameDataBase.Stamina_P4, GameDataBase.Stamina_Default_P4), (GameDataBase.Stamina_P5, GameDataBase.Stamina_Default_P5),
			(GameDataBase.Jump_P1, GameDataBase.Jump_Default_P1), (GameDataBase.Jump_P2, GameDataBase.Jump_Default_P2),
			(GameDataBase.Jump_P3, GameDataBase.Jump_Default_P3), (GameDataBase.Jump_P4, GameDataBase.Jump_Default_P4),
			(GameDataBase.Jump_P5, GameDataBase.Jump_Default_P5) };
		// Set to 2 before each start, so that reading 0 afterwards shows KeysSetter reset them.
		string[] counters = { "currentLap", "win", GameDataBase.RaceLaps, GameDataBase.NumberOfListElementsForCheckpoints };
		for (int start = 1; start <= 2; start++)
		{
			foreach (string counter in counters)
				PlayerPrefs.SetInt(counter, 2);
			Engine.NewScene();
			new GameObject("KeysSetter").AddComponent<KeysSetter>();
			Engine.Step();
			Assert.All(counters, counter => Assert.Equal(0, PlayerPrefs.GetInt(counter)));
			Assert.Equal("true", PlayerPrefs.GetString(GameDataBase.InstalledFirstTime));
			Assert.Null(GameObject.Find("KeysSetter"));
			if (start == 1)
			{
				Assert.All(defaults, d => Assert.Equal(d.value, PlayerPrefs.GetFloat(d.key)));
				Assert.Equal(defaults.Length, defaults.Select(d => d.key).Distinct().Count());
				// Changed between the two starts; the final check that it is still 3.3 shows the
				// second start writes no defaults.
				PlayerPrefs.SetFloat(GameDataBase.Speed_P1, 3.3f);
			}
		}
		Assert.Equal(3.3f, PlayerPrefs.GetFloat(GameDataBase.Speed_P1));
	}

	[Fact]
	public void RunnerRunsAlongItsFacingAtItsSavedSpeedAndStoresIt()
	{
		Scenes.Race();
		// Euler(0, 90, 0) turns forward (0, 0, 1) into (1, 0, 0), so after one second x equals the
		// default speed and z stays 0.
		Get("Player1").transform.rotation = Quaternion.Euler(0, 90, 0);
		Engine.Run(1);
		Vector3 at = Get("Player1").transform.position;
		Assert.Equal(GameDataBase.Speed_Default_P1, at.x, 3);
		Assert.Equal(0, at.z, 3);
		Assert.Equal(GameDataBase.Speed_Default_P1, PlayerSpeed);
		Assert.Equal("Run", Playing("Player1"));
	}

	[Fact]
	public void BackInputWalksAtThreeAndBothJumpControlsPlayTheJumpClip()
	{
		Scenes.Race();
		Input.Hold("Vertical", -1);
		Engine.Step();
		Assert.Equal(3f, PlayerSpeed);
		Assert.Equal("Walk", Playing("Player1"));
		Input.Hold("Vertical", 0);
		Input.Hold("Jump", 1);
		Engine.Step();
		Assert.Equal("Jump", Playing("Player1"));
		Input.Hold("Jump", 0);
		Engine.Run(1);
		Assert.Equal("Run", Playing("Player1"));
		Assert.True(Click("BtnJump"));
		Assert.Equal("Jump", Playing("Player1"));
	}

	[Fact]
	public void AHurdleSlowsTheRunnerForOneAndAHalfSecondsAndASecondHitDoesNotRestartIt()
	{
		Scenes.Race();
		Engine.Run(2.5f);
		// At 2.5 s the runner already runs at 3, so a slowdown is under way before the test sends
		// its own hit.
		Assert.Equal(3f, Runner.ForwardSpeed);
		Engine.Run(1);
		Get("Player1").SendMessage("OnTriggerEnter", Get<Collider>("Water"));
		Assert.Equal(3f, PlayerSpeed);
		Engine.Run(0.6f);
		// The default speed is back at 4.1 s. Had the hit sent at 3.5 s restarted the 1.5 s
		// slowdown, the speed would have stayed at 3 until 5.0 s.
		Assert.Equal(GameDataBase.Speed_Default_P1, Runner.ForwardSpeed);
		Engine.Run(1);
		Assert.Equal(2, Engine.Log.Count(line => line.StartsWith("ForwardSpeed = ")));
	}

	[Fact]
	public void PowerUpGivesTopSpeedForItsTimeOncePerRaceThenRestoresTheSavedSpeed()
	{
		PlayerPrefs.SetString(GameDataBase.TopSpeedOn, "true");
		Scenes.Race();
		Get("Player1").transform.rotation = Quaternion.Euler(0, 90, 0);
		Engine.Step();
		Assert.Equal(GameDataBase.Speed_Default_P1, PlayerSpeed);
		Assert.True(Click("BtnPowerUp"));
		Assert.Equal(4f, PlayerSpeed);
		// The two runs bracket TopSpeedOnTime by 0.1 s either side: the speed is still 4 just
		// before it ends and the saved default just after.
		Engine.Run(GameDataBase.TopSpeedOnTime - 0.1f);
		Assert.Equal(4f, Runner.ForwardSpeed);
		Engine.Run(0.2f);
		Assert.Equal(GameDataBase.Speed_Default_P1, Runner.ForwardSpeed);
		Assert.Equal("false", PlayerPrefs.GetString(GameDataBase.TopSpeedOn));
		// With the flag spent, the button no longer runs, which Click reports as false.
		Assert.False(Click("BtnPowerUp"));
	}

	[Fact]
	public void HurdleAvoidanceStaysLockedUnlessBoughtAndThenRunsAtSevenForItsTime()
	{
		Scenes.Race();
		Assert.False(Click("BtnHurdelAvoidance"));
		Assert.Equal(GameDataBase.Speed_Default_P1, Runner.ForwardSpeed);

		PlayerPrefs.SetString(GameDataBase.HerdulAvoidanceOn, "true");
		Scenes.Race();
		Get("Player1").transform.rotation = Quaternion.Euler(0, 90, 0);
		Assert.True(Click("BtnHurdelAvoidance"));
		Assert.Equal(7f, PlayerSpeed);
		Engine.Run(GameDataBase.HerdulAvoidanceOnTime);
		Assert.Equal(GameDataBase.Speed_Default_P1, Runner.ForwardSpeed);
		Assert.False(Click("BtnHurdelAvoidance"));
	}

	[Fact]
	public void AIRacersRunTheirTracksLapAfterLap()
	{
		Scenes.Race();
		Get("Player1").transform.position = Park("Player1");
		Engine.Run(30);
		foreach (string ai in Scenes.AIRacers)
		{
			// 3.5 is the speed the level table below gives for level 2 and for a level out of
			// range; after 30 s each AI racer is on its second lap.
			Assert.Equal(3.5f, Get<NavMeshAgent>(ai).speed);
			Assert.Equal(2, Get<Laps>(ai).currentLap);
		}
	}

	[Fact]
	public void AIRacerJumpsLowOverABarrelAndHighOverOtherObstaclesThenRuns()
	{
		Scenes.Race();
		Get("Kutta").transform.position = Get("Barrel").transform.position;
		Engine.Step();
		Assert.Equal("Jump_Low", Playing("Kutta"));
		Engine.Run(0.8f);
		Assert.Equal("Run", Playing("Kutta"));
		Get("Kutta").transform.position = Get("Water").transform.position;
		Engine.Step();
		Assert.Equal("Jump_High", Playing("Kutta"));
	}

	[Fact]
	public void AISpeedFollowsTheLevelIndexAtEachRangeEdge()
	{
		// Pairs the edges of each range: levels 3–4 give 3.54, 5–8 give 3.56, 9–10 give 3.58,
		// 11–12 give 3.6, 13 gives 3.61, 14–16 give 3.62, 17–18 give 3.64 and 19–20 give 3.66,
		// while 2 and 21 fall back to 3.5.
		var speeds = new (int level, float speed)[] { (2, 3.5f), (3, 3.54f), (4, 3.54f), (5, 3.56f), (8, 3.56f), (9, 3.58f),
			(10, 3.58f), (11, 3.6f), (12, 3.6f), (13, 3.61f), (14, 3.62f), (16, 3.62f), (17, 3.64f), (18, 3.64f), (19, 3.66f),
			(20, 3.66f), (21, 3.5f) };
		foreach (var (level, speed) in speeds)
		{
			Scenes.Race(0, level);
			Assert.Equal(speed, Get<NavMeshAgent>("Kutta").speed);
		}
	}

	[Theory]
	[InlineData(2, 0)]
	[InlineData(1, 3)]
	public void EnemyHidesAtItsPlansPlacesThenRunsAwayAndFires(int seed, int firstPlace)
	{
		// The seed picks the first hiding place: 2 gives place 0 and 1 gives place 3, and the
		// enemy then takes the next two places in turn.
		UnityEngine.Random.InitState(seed);
		Scenes.Race();
		NavMeshAgent enemy = Get<NavMeshAgent>("Enemy");
		Vector3 destination = enemy.destination;
		List<int> visited = new List<int>(), arrivals = new List<int>(), departures = new List<int>();
		while (Engine.frameCount < 30 * 60 && PlayerPrefs.GetInt("Missile_Fire") == 0)
		{
			Engine.Step();
			for (int i = 0; i < 6; i++)
				if (!visited.Contains(i) && Vector3.Distance(enemy.transform.position, Get("Place" + i).transform.position) <= 2)
				{
					visited.Add(i);
					arrivals.Add(Engine.frameCount);
				}
			if (Vector3.Distance(destination, enemy.destination) > 0)
			{
				destination = enemy.destination;
				departures.Add(Engine.frameCount);
			}
		}
		Assert.Equal(new[] { firstPlace, firstPlace + 1, firstPlace + 2 }, visited);
		// Each stay lasts 179 to 182 frames, about 3 s at 60 frames a second.
		Assert.All(Enumerable.Range(0, 3), i => Assert.InRange(departures[i] - arrivals[i], 179, 182));
		Assert.Equal(1, PlayerPrefs.GetInt("Missile_Fire"));
	}

	[Fact]
	public void CrossingGateZeroStartsALapShownOnEachRacersLapText()
	{
		foreach (int gates in new[] { 8, 5 })
		{
			Scenes.Race(0, 2, gates);
			Engine.Run(1);
			foreach (string racer in Racers)
			{
				Assert.Equal(1, Get<Laps>(racer).currentLap);
				Assert.Equal(1, Get<Laps>(racer).currentCheckpoint);
				Assert.Equal("1", Get<Text>("LapText" + Get(racer).tag).text);
			}
		}
	}

	[Fact]
	public void AGateCrossedOutOfOrderIsNotCounted()
	{
		Scenes.Race();
		ParkAll();
		// Gate 0 counts, but 2 and 7 skip gate 1 and do not, so the checkpoint is 1; gates 1 and 2
		// then follow on and take it to 3.
		Cross("Player1", 0, 2, 7);
		Assert.Equal(1, Get<Laps>("Player1").currentCheckpoint);
		Cross("Player1", 1, 2);
		Assert.Equal(3, Get<Laps>("Player1").currentCheckpoint);
		// Kutta's gate 3 comes straight after gate 0 and skips gates 1 and 2, so Kutta stays at
		// checkpoint 1 of lap 1.
		Cross("Kutta", 0, 3);
		Assert.Equal(1, Get<Laps>("Kutta").currentCheckpoint);
		Assert.Equal(1, Get<Laps>("Kutta").currentLap);
	}

	[Fact]
	public void BoardShowsTheRacersAsTheyStartALapWithThePlayerAsMari()
	{
		Scenes.Race(1);
		Engine.Run(1);
		IEnumerable<string> names = Enumerable.Range(1, 5).Select(i => Get<Text>("POS_" + i + "_Text").text);
		// Board order follows crossing order, so the names are compared sorted; the player's
		// object, Player1, is listed as Mari.
		Assert.Equal(new[] { "Bozo", "Jacki", "Kutta", "Mari", "Tomy" }, names.OrderBy(n => n, StringComparer.Ordinal));
		for (int i = 1; i <= 5; i++)
			Assert.Equal("1 / 1", Get<Text>("POS_" + i + "_Lap_Text").text);
	}

	[Fact]
	public void RunnerLeftAloneLosesTheRaceAndEveryRacerStops()
	{
		Scenes.Race();
		Engine.Run(40);
		Assert.Equal(RaceManager.GameState.GameOver, Race.gameState);
		Assert.Equal(RaceManager.GameoverTag.YouLost, Race.gameoverTag);
		Engine.Run(5);
		// Positions taken five seconds after the end must match exactly one second later, so no
		// racer still moves.
		Vector3[] before = Racers.Select(r => Get(r).transform.position).ToArray();
		Engine.Run(1);
		Assert.Equal(before, Racers.Select(r => Get(r).transform.position));
	}

	/// <summary>The player ends lap 1 at the last gate behind that many AI racers, which stay on lap 1.</summary>
	static void FinishLapOneBehind(int ahead, int raceType)
	{
		Scenes.Race(raceType);
		ParkAll();
		foreach (string ai in Scenes.AIRacers.Take(ahead))
			Cross(ai, WholeLap);
		Cross("Player1", WholeLap);
		// The player is placed behind every AI racer that finished first; for example, two ahead
		// gives position 3.
		Assert.Equal(ahead + 1, PlayerPrefs.GetInt("PlayerPosition"));
	}

	[Fact]
	public void NormalRaceIsWonOnStartingLapTwoInThirdPlaceButNotInFourth()
	{
		foreach (int ahead in new[] { 2, 3 })
		{
			FinishLapOneBehind(ahead, 0);
			// In third place, gate 0 of lap 2 ends the normal race as a win; in fourth place the
			// race keeps running.
			Cross("Player1", 0);
			Assert.Equal(ahead == 2 ? RaceManager.GameState.GameOver : RaceManager.GameState.Race, Race.gameState);
			Assert.Equal(ahead == 2 ? RaceManager.GameoverTag.YouWon : RaceManager.GameoverTag.None, Race.gameoverTag);
		}
	}

	[Fact]
	public void KnockoutEndsThePlayerWhenAnAIStartsLapTwoWhileFourthButNotThird()
	{
		foreach (int ahead in new[] { 3, 2 })
		{
			FinishLapOneBehind(ahead, 2);
			// Kutta starting lap 2 ends the knockout race as a loss when the player is fourth, and
			// changes nothing when the player is third.
			Cross("Kutta", 0);
			Assert.Equal(ahead == 3 ? RaceManager.GameoverTag.YouLost : RaceManager.GameoverTag.None, Race.gameoverTag);
		}
		// Won in third on starting lap 3; Jacki starting lap 3 after that leaves the win standing.
		Cross("Player1", WholeLap);
		// Kutta has already started lap 2, so it goes on from gate 1, and its closing 0 starts lap
		// 3.
		Cross("Kutta", 1, 2, 3, 4, 5, 6, 7, 0);
		// Tomy has not crossed gate 0 a second time, so this starts lap 2, runs the lap and then
		// starts lap 3.
		Cross("Tomy", WholeLap.Append(0).ToArray());
		Cross("Player1", 0);
		Assert.Equal(RaceManager.GameoverTag.YouWon, Race.gameoverTag);
		// Jacki has crossed no gate, so two whole laps and gate 0 take it to the start of lap 3.
		Cross("Jacki", WholeLap.Concat(WholeLap).Append(0).ToArray());
		Assert.Equal(RaceManager.GameoverTag.YouWon, Race.gameoverTag);
	}

	[Fact]
	public void AnythingEnteringTheWaterMakesADustCopyThatRemovesItself()
	{
		Scenes.Race();
		Get("Kutta").transform.position = Get("Water").transform.position;
		Engine.Step();
		GameObject dust = Get("Dust(Clone)");
		Assert.True(dust);
		Assert.Equal(Get("Water").transform.position, dust.transform.position);
		// The copy is still there after 0.2 s and gone by 0.3 s.
		Engine.Run(0.2f);
		Assert.True(dust);
		Engine.Run(0.1f);
		Assert.False(dust);
	}

	[Fact]
	public void CameraFollowsThePlayerFromBehindAndAboveDamped()
	{
		Scenes.Race();
		Transform player = Get("Player1").transform, camera = Get("Main Camera").transform;
		player.tag = "Untagged";
		Engine.Run(6);
		Assert.Equal(new Vector3(0, 1, -2.5f), camera.position);
		player.tag = "Player";
		Engine.Run(1);
		Assert.Equal(player.position.z - 2.5f, camera.position.z, 3);
		Assert.Equal(player.position.x, camera.position.x, 3);
		Assert.Equal(1f, camera.position.y, 3);
		player.rotation = Quaternion.Euler(0, 90, 0);
		Engine.Step();
		// One frame after a 90° turn, the camera has turned only a few degrees, so its turning is
		// damped.
		Assert.InRange(camera.eulerAngles.y, 1f, 10f);
		Engine.Run(4);
		// Four seconds later it sits 2.5 behind along the new facing, -x, within two decimals.
		Assert.Equal(player.position.x - 2.5f, camera.position.x, 2);
		Assert.Equal(player.position.z, camera.position.z, 2);
		Assert.Equal("Points", PlayerPrefs.GetString("Road"));
	}
}
