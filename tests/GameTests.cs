/*
 * Drives the VarTwoTelverel script through a run's level flow. It checks what a new game writes to
 * PlayerPrefs, the timed requests logged in SceneManager.log, the pattern stored every three
 * seconds, level rises on kills, and stage wrapping. It also checks the two endings, at level five
 * without a network and at level thirteen. Each test builds the game, runs frames, and reads the
 * prefs, the log and the active state of the two image objects.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests : EngineTest
{
	/// <summary>
	/// The image fields are live objects, so the tests can read their SetActive state.
	/// </summary>
	static VarTwoTelverel NewGame ()
	{
		VarTwoTelverel game = Make<VarTwoTelverel> ();
		game.gambarError = new GameObject ("gambarError");
		game.gambarBerhasil = new GameObject ("gambarBerhasil");
		return game;
	}

	/// <summary>A started game whose kill count passes every threshold, so it rises a level per unlock.</summary>
	static VarTwoTelverel ClimbingGame (NetworkReachability network)
	{
		VarTwoTelverel game = NewGame ();
		Application.internetReachability = network;
		// The first frame rewrites entehSomprete to 0 (see the first test), so the high kill count
		// is set only after it.
		Engine.Step (0.02f);
		PlayerPrefs.SetInt ("entehSomprete", 999);
		return game;
	}

	[Fact]
	public void NewGameResetsTheRunAndLoadsThePlayScenes ()
	{
		PlayerPrefs.SetInt ("tingKat", 9);
		PlayerPrefs.SetInt ("entehSomprete", 30);
		PlayerPrefs.SetInt ("SioMay", 50);
		PlayerPrefs.SetInt ("punAbdi", 4);
		PlayerPrefs.SetFloat ("gaSpidi", 2.0f);
		VarTwoTelverel game = NewGame ();
		Engine.Step (0.02f);

		// Values seeded before the first frame are overwritten.
		Assert.Equal (new[] { 1, 1, 11, 0, 0, 0, 33 }, new[] { "tingKat", "giliRan", "ngaDat", "punAbdi", "SioMay", "entehSomprete", "bonusNilai" }.Select (Pref));
		Assert.Equal (1.0f, PlayerPrefs.GetFloat ("gaSpidi"));
		Assert.InRange (Pref ("cekRandom"), 2, 4);
		Assert.False (game.gambarError.activeSelf);
		Assert.False (game.gambarBerhasil.activeSelf);
		Engine.Run (6.7f);
		Assert.Empty (SceneManager.log);
		Engine.Run (0.2f);
		// With the first frame at 0.02 s, scene 1 is requested between 6.72 and 6.92 s, and scene
		// 2 between 12.52 and 12.72 s.
		Assert.Equal (new[] { "load 1 Additive" }, SceneManager.log);
		Engine.Run (5.6f);
		Assert.Single (SceneManager.log);
		Engine.Run (0.2f);
		Assert.Equal (new[] { "load 1 Additive", "load 2 Additive" }, SceneManager.log);
	}

	[Fact]
	public void EveryThreeSecondsANewPatternIsStored ()
	{
		NewGame ();
		Engine.Step (0.02f);
		// Zeroed so that any nonzero value read later is a fresh store.
		PlayerPrefs.SetInt ("cekRandom", 0);
		List<(float time, int value)> stored = new List<(float, int)> ();
		for (int frame = 2; frame <= 1500; frame++)
		{
			Engine.Step (0.02f);
			if (Pref ("cekRandom") != 0)
			{
				stored.Add ((frame * 0.02f, Pref ("cekRandom")));
				PlayerPrefs.SetInt ("cekRandom", 0);
			}
		}

		// Each cycle stores its value twice, 0.3 s apart.
		List<float> cycles = stored.Where ((s, i) => i % 2 == 0).Select (s => s.time).ToList ();
		Assert.Equal (9, cycles.Count);
		Assert.All (cycles.Zip (cycles.Skip (1)), p => Assert.InRange (p.Second - p.First, 2.95f, 3.05f));
		Assert.All (stored, s => Assert.InRange (s.value, 2, 4));
		Assert.True (stored.Select (s => s.value).Distinct ().Count () > 1);
	}

	[Fact]
	public void TwelveKillsRaiseTheLevelAndReloadThePlayScenes ()
	{
		NewGame ();
		// Runs past both first loads and clears the log, so only the reload requests are checked.
		Engine.Run (13.0f);
		SceneManager.log.Clear ();
		PlayerPrefs.SetInt ("entehSomprete", 11);
		Engine.Run (3.1f);
		// Eleven kills do not raise the level within 3.1 s; twelve do.
		Assert.Equal (1, Pref ("tingKat"));

		PlayerPrefs.SetInt ("entehSomprete", 12);
		RunUntil (() => Pref ("tingKat") == 2);
		Assert.Equal (1111, Pref ("ngaDat"));
		// gaSpidi is expected to go from 1.0 to about 1.005.
		Assert.InRange (PlayerPrefs.GetFloat ("gaSpidi"), 1.0049f, 1.0051f);
		Assert.Equal (2, Pref ("giliRan"));
		Engine.Run (8.9f);
		Assert.Empty (SceneManager.log);
		Engine.Run (0.2f);
		Assert.Equal (11, Pref ("ngaDat"));
		Assert.Equal (22, Pref ("itungTewas"));
		Assert.Equal ("load 1 Additive", SceneManager.log.Last ());
		// About 9 s after the rise, both play scenes are unloaded and scene 1 is requested; scene
		// 2 follows about 6 s later.
		Assert.Contains ("unload Lari_Sia", SceneManager.log);
		Assert.Contains ("unload FUNNY_TANK_DE11", SceneManager.log);
		Engine.Run (5.9f);
		Assert.Equal ("load 1 Additive", SceneManager.log.Last ());
		Engine.Run (0.2f);
		Assert.Equal ("load 2 Additive", SceneManager.log.Last ());
		Assert.Equal (2, Pref ("tingKat"));
	}

	[Fact]
	public void StagesWrapAndLevelSixLoadsSceneThree ()
	{
		VarTwoTelverel game = ClimbingGame (NetworkReachability.ReachableViaLocalAreaNetwork);
		game.batasTukul = 3;
		Dictionary<int, int> stage = new Dictionary<int, int> ();
		// The assignment records giliRan for the current level on each check, so the last value
		// seen per level is kept; the comparison only lets it sit in the condition.
		RunUntil (() => (stage[Pref ("tingKat")] = Pref ("giliRan")) > 0 && Pref ("tingKat") == 6);
		Assert.Equal (new[] { 1, 2, 3, 1, 2, 3 }, stage.OrderBy (s => s.Key).Select (s => s.Value));

		SceneManager.log.Clear ();
		Engine.Run (6.1f);
		Assert.Equal ("load 2 Additive", SceneManager.log.Last ());
		Engine.Run (9.0f);
		// At level 6 the later request is for scene 3 instead of 2.
		Assert.Equal ("load 3 Additive", SceneManager.log.Last ());
	}

	[Fact]
	public void LevelFiveQuitsWhenTheNetworkIsUnreachable ()
	{
		VarTwoTelverel game = ClimbingGame (NetworkReachability.NotReachable);
		RunUntil (() => game.gambarError.activeSelf || Pref ("tingKat") == 5);
		// RunUntil stops at whichever comes first, so this proves level 5 was reached before the
		// error image.
		Assert.False (game.gambarError.activeSelf);
		Engine.Run (4.5f);
		Assert.False (game.gambarError.activeSelf);
		Engine.Run (0.2f);
		Assert.True (game.gambarError.activeSelf);
		Engine.Run (2.4f);
		Assert.False (Application.isQuitting);
		Engine.Run (0.3f);
		// The error image shows between 4.5 and 4.7 s after level 5, and Quit follows between 2.4
		// and 2.7 s later; after that Step runs nothing.
		Assert.True (Application.isQuitting);
	}

	[Fact]
	public void LevelThirteenReturnsToTheMenu ()
	{
		VarTwoTelverel game = ClimbingGame (NetworkReachability.ReachableViaLocalAreaNetwork);
		RunUntil (() => game.gambarBerhasil.activeSelf || Pref ("tingKat") == 13);
		Assert.Equal (13, Pref ("tingKat"));
		Assert.True (game.gambarBerhasil.activeSelf);
		Engine.Run (7.8f);
		Assert.Equal (0, Pref ("nilaiDariOver"));
		Engine.Run (0.2f);
		Assert.Equal (88, Pref ("nilaiDariOver"));
		// nilaiDariOver becomes 88 between 7.8 and 8.0 s after level 13, together with a Single
		// load of scene 0.
		Assert.Equal ("load 0 Single", SceneManager.log.Last ());
	}
}
