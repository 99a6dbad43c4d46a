/*
 * Each test drives the game through text commands (click, press, release, type, drag, choose,
 * wait, load, show, quit) sent to Host.Command, and checks the console output, scene objects and
 * stored settings. Start resets StoreController.Data before Host.Start, so every test begins from
 * a known data folder, and passing an earlier folder checks that saved data comes back. The player
 * loop, input and settings are static and shared, which is why parallel test runs are turned off.
 * Fight, Freeze and Approach are meant to be called in that order: they reach the fight, hold the
 * enemy still, then bring the player next to it.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the example does and plays it with the commands a user types.
public class GameTests
{
	/// <summary>
	/// The current player's settings inside the shared store, read anew on each access so they
	/// follow a player switch.
	/// </summary>
	static PlayerSettings Sett { get { return StoreController.Data.PlayerSett; } }
	/// <summary>
	/// P and E search the scene on every access, so after a scene load they return the new
	/// fighters.
	/// </summary>
	static RamPlayerController P { get { return UnityEngine.Object.FindObjectOfType<RamPlayerController>(); } }
	static RamEnemyController E { get { return UnityEngine.Object.FindObjectOfType<RamEnemyController>(); } }
	static GameObject Find(string name) { return GameObject.Find(name); }

	// A new start of the game on a data folder (a fresh one unless given).
	static string Start(string data = null)
	{
		// Directory.CreateTempSubdirectory makes a new, empty, uniquely named folder, so a test
		// that passes no folder starts without saved data.
		data = data ?? Directory.CreateTempSubdirectory().FullName;
		// Cleared before Host.Start so the new start can't reuse the data object left by an
		// earlier test.
		StoreController.Data = null;
		Host.Start(data);
		return data;
	}

	// Runs the commands; returns what the game printed.
	static string Do(params string[] commands)
	{
		// Only Console.Out is captured; errors written to Console.Error by PlayerLoop.Report don't
		// appear in the returned text.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			foreach (string command in commands) Host.Command(command);
		}
		finally
		{
			// Restored in finally so a failing command can't leave later output going to this
			// test's writer.
			Console.SetOut(console);
		}
		return output.ToString();
	}

	/// <summary>
	/// Polls in waits of 0.02 s, one frame each; with the default 10 s that is at most 500 waits.
	/// </summary>
	static void Until(Func<bool> done, float seconds = 10)
	{
		for (; !done() && seconds > 0; seconds -= 0.02f) Do("wait 0.02");
		// Checked once more after the loop so that running out of time fails the test instead of
		// returning quietly.
		Assert.True(done());
	}

	// From the menu to the fight, past the countdown, with the enemy standing still.
	static void Fight(string menu = "click BTrain")
	{
		// The six seconds cover the round intro and countdown: "Round 1" is shown at once and "3"
		// after about 2.1 s.
		Do(menu, "click BStart", "wait 6");
		Freeze();
	}

	static void Freeze()
	{
		jAtack1 ai = E.GetComponent<jAtack1>();
		// A pause of 1000 s keeps jAtack1 idle for the whole test, since pauseTime counts down by
		// the frame time, as EnemyApproachesAndPausesBetweenHits shows.
		ai.inPause = true;
		ai.pauseTime = 1000;
	}

	static void Approach()
	{
		// BRight stays held after this, so the player keeps walking until the test releases it.
		Do("press BRight");
		Until(() => P.DmgController.EnemyClosed1 && P.DmgController.EnemyClosed2);
	}

	static string[] Cells(string avatar)
	{
		// Reads the three carousel cells of an avatar, giving null where the Image has no sprite;
		// the Unity object test treats a missing sprite as false.
		return Enumerable.Range(1, 3).Select(i => Find(avatar + "Cell" + i).GetComponent<Image>().sprite).Select(s => s ? s.name : null).ToArray();
	}

	[Fact]
	public void StartMenuShowsTheStoredPlayer()
	{
		string data = Start();
		// A fresh folder shows the default name "Player"; quitting saves the typed name and a new
		// start reads it back.
		Assert.Equal("Player", Find("BName_label").GetComponent<Text>().text);
		Do("type InputName Bob", "quit");
		Start(data);
		Assert.Equal("Bob", Find("InputName").GetComponent<InputField>().text);
		Assert.Equal("Bob", Find("BName_label").GetComponent<Text>().text);
	}

	[Fact]
	public void MainMenuOpensItsScenes()
	{
		Start();
		Assert.Contains("-- scene SelectPupsMenu", Do("click BTrain"));
		// Training sets Mode 1, and these tests use Mode 0 for fight mode.
		Assert.Equal(1, StoreController.Data.GameParam.Mode);
		Assert.Contains("-- scene PromotionScreen", Do("load StartMenu", "click BFight"));
		Assert.Contains("-- scene About", Do("load StartMenu", "click BAbout"));
		Assert.Contains("-- scene Help", Do("load StartMenu", "click BHelp"));
	}

	[Fact]
	public void PlayersAndSaveDataComeBack()
	{
		string data = Start();
		Sett.Scores = 7;
		Sett.WOLF = true;
		Do("quit");
		Start(data);
		Assert.Equal(7, Sett.Scores);
		Do("type InputName Bob");
		// Typing a new name adds a second player at index 1 with default settings; typing the old
		// name back restores its score and unlocks.
		Assert.Equal(1, StoreController.Data.PList.CurrentPlayerNum);
		Assert.Equal((0, true, false, "ram", "wolf"), (Sett.Scores, Sett.RAM, Sett.WOLF, Sett.PlayerSelected, Sett.EnemySelected));
		Do("type InputName Player");
		Assert.Equal((7, true), (Sett.Scores, Sett.WOLF));
		Do("quit");
		Start(data);
		Assert.Equal(new[] { "Player", "Bob" }, StoreController.Data.PList.Names);

		// A settings file that holds a different serialized type must make LoadSettings throw
		// SerializationException instead of loading it.
		using (FileStream file = File.Create(data + "/0playerSettings.dat"))
			new BinaryFormatter().Serialize(file, new Version(1, 0));
		Assert.Throws<SerializationException>(() => StoreController.Data.LoadSettings());
	}

	[Fact]
	public void PupSelectionMovesAndIsStored()
	{
		Start();
		Sett.WOLF = Sett.TIGER = true;
		Do("click BTrain");
		// With wolf and tiger unlocked, the player carousel starts on ram in the middle cell, with
		// no cell to its left.
		Assert.Equal(new[] { null, "ram", "wolf" }, Cells("PlayerAvatar"));
		Do("click PlayerAvatarNext", "drag PlayerSwipe 5", "click PlayerAvatarNext");
		Assert.Equal(new[] { "wolf", "tiger", null }, Cells("PlayerAvatar"));
		Do("drag PlayerSwipe -5");
		Assert.Equal(("wolf", 1), (Sett.PlayerSelected, Sett.PlayerIndexSelected));
		Do("click EnemyAvatarNext", "click EnemyAvatarNext");
		Assert.Equal(new[] { "wolf", "tiger", null }, Cells("EnemyAvatar"));
		Do("drag EnemySwipe -5");
		Assert.Equal(("wolf", 0), (Sett.EnemySelected, Sett.EnemyIndexSelected));
		Do("click EnemyAvatarNext");
		Assert.Null(Find("ScoreLabel"));
		Do("choose DropDiff 2");
		Assert.Equal(2, Sett.difficult);

		// In Mode 0 the carousel starts with ram on the left, the difficulty dropdown is hidden
		// and the stored score is shown.
		StoreController.Data.GameParam.Mode = 0;
		Sett.Scores = 42;
		Do("load SelectPupsMenu");
		Assert.Equal(new[] { "ram", "wolf", "tiger" }, Cells("PlayerAvatar"));
		Assert.Equal(new[] { "wolf", "tiger", null }, Cells("EnemyAvatar"));
		Assert.Null(Find("DropDiff"));
		Assert.Equal("42", Find("ScoreLabel").GetComponent<Text>().text);
		Assert.Contains("-- scene Game", Do("click BStart"));
	}

	[Fact]
	public void AHitLowersTheEnemysHealthAndBar()
	{
		Start();
		Sett.PrDamage = 2;
		Do("click BTrain", "click BStart");
		Assert.Contains("\"Round 1\"", Do("show"));
		Assert.Contains("\"3\"", Do("wait 2.1", "show"));
		Do("wait 4");
		Freeze();
		Approach();
		P.CritChance = 0;
		Do("click BA", "wait 0.3");
		// A base hit of 10 with PrDamage 2 becomes 12; the outer life bar scales to the share
		// lost, 12 / 500 = 0.024.
		Assert.Equal(500 - 12, E.Health, 3);
		Assert.Equal(12f / 500, Find("enemy_life_out").transform.localScale.x, 3);
		Assert.Contains("HealthFly(Clone): \"-12\"", Do("show"));
		P.CritChance = 100;
		Do("wait 1.6", "click BA", "wait 0.3");
		// With CritChance 100 the same hit is doubled to 24, shown by the crit popup.
		Assert.Equal(500 - 12 - 24, E.Health, 3);
		Assert.Contains("CritDamage(Clone): \"-24\"", Do("show"));
	}

	[Fact]
	public void ComboAndSuperHits()
	{
		Start();
		Sett.Ram_SRam1 = true;
		Fight();
		Approach();
		P.CritChance = 0;
		Do("click BA", "wait 0.5", "click BA", "wait 0.5");
		float health = E.Health;
		Do("click BB", "wait 0.5");
		// With Ram_SRam1 set, A, A then B finishes a chain that deals 40.
		Assert.Equal(health - 40, E.Health, 3);

		// Energy filled by a hit shows the super button; S deals the good or the self-damage variant.
		void Super(int stability)
		{
			Do("wait 1.6");
			P.DmgController.Energy = 90;
			Approach();
			Do("click BA", "wait 0.5");
			Assert.True(Find("BS").GetComponent<Image>().enabled);
			P.SuperStabilityKoef = stability;
			// The baseline is the enemy's health for a stable super and the player's own health
			// for stability 0, as that variant hurts its user for 100.
			health = stability == 100 ? E.Health : P.Health;
			Do("click BS", "wait 0.5");
		}
		Super(100);
		Assert.Equal(health - 100, E.Health, 3);
		Super(0);
		Assert.Equal(health - 100, P.Health, 3);

		// A press that continues no chain gives the button's own hit.
		Do("wait 1.6", "click BA", "wait 0.5", "click BA", "wait 0.5");
		health = E.Health;
		Do("click BA", "wait 0.5");
		Assert.Equal(health - 10, E.Health, 3);
	}

	[Fact]
	public void EnemyApproachesAndPausesBetweenHits()
	{
		// Each case gives the pause length for a difficulty; difficulty -1 is used with Mode 0 and
		// expects 0.8 s.
		foreach ((int difficult, float pause) in new[] { (0, 2f), (1, 1f), (2, 0.5f), (-1, 0.8f) })
		{
			Start();
			Sett.difficult = difficult;
			StoreController.Data.GameParam.Mode = difficult < 0 ? 0 : 1;
			Do("load SelectPupsMenu", "click BStart", "wait 6");
			jAtack1 ai = E.GetComponent<jAtack1>();
			Until(() => ai.inPause);
			Assert.True(E.transform.position.x < 5);
			Assert.True(E.onHit);
			// When Until first sees the pause, one frame's 0.02 s has already been taken off it.
			Assert.Equal(pause - 0.02f, ai.pauseTime, 3);
		}
	}

	[Fact]
	public void TwoWonRoundsGiveVictory()
	{
		Start();
		Fight();
		Approach();
		// Five health left and a 10-point hit ends the round as a win.
		E.Health = 5;
		Do("click BA", "wait 0.3");
		Assert.Contains("\"Round WIN\"", Do("show"));
		Assert.Equal("award1", Find("Award1").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Contains("\"Round 2\"", Do("wait 5", "show"));
		Do("wait 6");
		E.Health = 0;
		Assert.Contains("\"Victory!\"", Do("wait 5.1", "show"));
		// The move to PromotionScreen comes between 14.6 and 15.2 s after the final knockout: not
		// within 9.5 s after the 5.1 s wait, but within 0.6 s more.
		Assert.DoesNotContain("-- scene", Do("wait 9.5"));
		Assert.Contains("-- scene PromotionScreen", Do("wait 0.6"));
	}

	[Fact]
	public void TwoLostRoundsCountALoss()
	{
		Start();
		StoreController.Data.GameParam.Mode = 0;
		Fight("load SelectPupsMenu");
		P.Health = 0;
		Assert.Contains("\"Round LOST\"", Do("wait 0.1", "show"));
		Assert.Equal("cancel1", Find("Award1").GetComponent<SpriteRenderer>().sprite.name);
		Do("wait 11.2");
		P.Health = 0;
		Assert.Contains("\"You LOSE!\"", Do("wait 5.1", "show"));
		Assert.Equal(1, Sett.Losts);
		Assert.DoesNotContain("-- scene", Do("wait 4.8"));
		Assert.Contains("-- scene PromotionScreen", Do("wait 0.3"));

		// Both knocked out in one frame: the round ends once, as lost.
		Start();
		Fight();
		// Both knocked out in one frame must end the round once, as lost, and the match still goes
		// on to round 2.
		P.Health = E.Health = 0;
		string shown = Do("wait 0.1", "show");
		Assert.Contains("\"Round LOST\"", shown);
		Assert.DoesNotContain("\"Round WIN\"", shown);
		Assert.Contains("\"Round 2\"", Do("wait 5", "show"));
	}

	[Fact]
	public void ThirdRoundIsDecidedByTwoWinsOfThree()
	{
		Start();
		Fight();
		E.Health = 0;
		Do("wait 11.2");
		P.Health = 0;
		Assert.Contains("\"Round 3\"", Do("wait 5.5", "show"));
		Do("wait 6");
		E.Health = 0;
		Assert.Contains("\"Victory!\"", Do("wait 5.1", "show"));
		// Each round's award slot shows award1 for a win and cancel1 for a loss.
		Assert.Equal(new[] { "award1", "cancel1", "award1" }, new[] { 1, 2, 3 }.Select(i => Find("Award" + i).GetComponent<SpriteRenderer>().sprite.name));
	}

	[Fact]
	public void InGameMenuPausesAndSetsSound()
	{
		Start();
		Fight();
		float x = P.transform.position.x;
		Do("click BPause", "press BRight", "wait 1");
		// Pause sets timeScale to 0, so holding BRight moves nothing until it is clicked again.
		Assert.Equal((0f, x), (Time.timeScale, P.transform.position.x));
		Do("click BPause", "wait 0.5");
		Assert.True(P.transform.position.x > x);
		Do("click BMenu");
		Assert.Equal(0, Time.timeScale);
		// A muted channel is set to -80 dB, and the mute flags are stored in the settings.
		Assert.Contains("volume: music -80 dB, sound 0 dB", Do("click ToggleMusic", "show"));
		Assert.Contains("volume: music -80 dB, sound -80 dB", Do("click ToggleSound", "show"));
		Assert.True(Sett.MuteMusic && Sett.MuteSound);
		Do("click ToggleMusic", "click BClose");
		Assert.Equal((1f, false), (Time.timeScale, Sett.MuteMusic));
		Assert.Null(Find("PanelMenu"));
		Assert.Contains("-- scene StartMenu", Do("click BMenu", "click BMainMenu"));
	}

	[Fact]
	public void SoundtrackPlaysAThemeAndAnotherAfterIt()
	{
		Start();
		Do("click BTrain", "click BStart");
		AudioSource track = Find("SoundTrack").GetComponent<AudioSource>();
		Assert.False(track.isPlaying);
		Do("wait 6");
		Freeze();
		Assert.True(track.isPlaying);
		Assert.StartsWith("theme", track.clip.name);
		// The theme stops after about 20 s of fight, and the next one starts about 5 s later.
		Do("wait 20.1");
		Assert.False(track.isPlaying);
		Do("wait 5.1");
		Assert.True(track.isPlaying);
	}

	[Fact]
	public void AboutOpensItsAddresses()
	{
		Start();
		string output = Do("click BAbout", "click BRalnevio", "click BPlayMarket", "click BFond", "click BBack");
		Assert.Contains("Opened URL: http://studio.example/index.php/en/", output);
		Assert.Contains("Opened URL: https://play.google.com/store/apps/details?id=com.example.app", output);
		Assert.Contains("Opened URL: https://www.facebook.com/groups/000000000000000/", output);
		Assert.EndsWith("-- scene StartMenu" + Environment.NewLine, output);
	}

	[Fact]
	public void TestScreenAddsSavesAndLoadsPlayers()
	{
		Start();
		Assert.Contains("num=1", Do("load Test", "type InputField Ann", "type InputField2 a1", "click BAdd"));
		Assert.Contains("num=2", Do("click BSave", "type InputField Bo", "click BAdd"));
		Do("click BLoad");
		// BLoad replaces the list with the saved one, so "Bo", added after saving, is gone.
		Assert.Equal(new[] { "Name", "Ann" }, UnityEngine.Object.FindObjectOfType<test>().PList.Names);
	}

	[Fact]
	public void DefenceStopsANormalHitButNotASuper()
	{
		Start();
		Fight();
		Approach();
		// Holding BUp without BRight defends: a normal hit leaves 500 health, while a super with
		// stability 100 still takes at least 100.
		Do("release BRight", "press BUp");
		E.CritChance = 0;
		E.HitController.DoSomeHit(E.GetComponent<jAHit>());
		Do("wait 0.5");
		Assert.Equal(500, P.Health);
		E.DmgController.Energy = 100;
		E.SuperStabilityKoef = 100;
		E.HitController.DoS();
		Do("wait 0.5");
		Assert.True(P.Health <= 400);
	}

	[Fact]
	public void PerksAndEnemySetApplyInFightModeOnly()
	{
		Start();
		Sett.PrHealth = 2;
		Fight();
		// In training only the player's perk applies (700 health); in Mode 0 the enemy also gets
		// its stronger set.
		Assert.Equal((700f, 500f, 1f, 10, 80), (P.Health, E.Health, E.DamageKoef, E.CritChance, E.SuperStabilityKoef));
		StoreController.Data.GameParam.Mode = 0;
		Fight("load SelectPupsMenu");
		Assert.Equal((700f, 900f, 1.3f, 45, 85), (P.Health, E.Health, E.DamageKoef, E.CritChance, E.SuperStabilityKoef));
	}

	[Fact]
	public void ScoreAndStatisticsCountInFightModeOnly()
	{
		Start();
		Fight();
		Approach();
		P.CritChance = 0;
		Do("click BA", "wait 0.5");
		Assert.Equal((0, 0, 0), (Sett.Hits, Sett.DamageGiven, P.SCORE));
		StoreController.Data.GameParam.Mode = 0;
		Fight("load SelectPupsMenu");
		Approach();
		P.CritChance = 0;
		Do("click BA", "wait 0.5");
		// Hits, damage and score are counted in Mode 0 only; one 10-point hit gives a score of 24,
		// also shown by the Score text.
		Assert.Equal((1, 10, 24), (Sett.Hits, Sett.DamageGiven, P.SCORE));
		Assert.Equal("24", Find("Score").GetComponent<TextMesh>().text);
	}
}
