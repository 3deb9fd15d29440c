/*
 * Drives the player tank and the lives counter on a stepped engine clock, with PlayerPrefs keys as
 * the state that tests and components share. Each test sets keys, advances time with Engine.Run or
 * Engine.Step, and counts spawned prefabs by name through Live. The tank reads its level and speed
 * keys during its first step, so NewTank writes them before that step.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : EngineTest
{
	/// <summary>
	/// The level and speed keys and every prefab field are set before the single 0.02 s step, so
	/// the tank sees all of them on that first step.
	/// </summary>
	static AdaGue NewTank (int level)
	{
		PlayerPrefs.SetInt ("tingKat", level);
		PlayerPrefs.SetFloat ("gaSpidi", 1.0f);
		AdaGue tank = Make<AdaGue> ("BeRem");
		tank.ngeCrit = Prefab ("ngeCrit", "PeloRE");
		tank.tarOgud = Prefab ("tarOgud");
		tank.buahMoAbis = Prefab ("buahMoAbis");
		tank.dodoLolet = Prefab ("dodoLolet");
		tank.suaraBerem = Prefab ("suaraBerem");
		tank.bintangBerem = Prefab ("bintangBerem");
		Engine.Step (0.02f);
		return tank;
	}

	[Fact]
	public void PlayerTankMovesFiresAndMeetsThings ()
	{
		AdaGue tank = NewTank (1);
		// On level 1 the ammo key starts at 5, and the later asserts count from this value.
		Assert.Equal (5, Pref ("punAbdi"));
		Engine.Hold (453, 1053);
		Engine.Run (1.0f);
		// One second of held input moves the tank about 1.05 units along x, and y stays near zero.
		Assert.InRange (tank.transform.position.x, 1.03f, 1.07f);
		Assert.InRange (tank.transform.position.y, -0.01f, 0.01f);

		Engine.Hold (360, 871);
		Engine.Run (0.5f);
		Engine.Release ();
		// Half a second of the second hold fires exactly one shot and spends one ammo, from 5 to
		// 4. The shot keeps the tank's x and points along world up.
		GameObject shot = Assert.Single (Live ("ngeCrit"));
		Assert.Single (Live ("tarOgud"));
		Assert.Equal (4, Pref ("punAbdi"));
		Assert.InRange (tank.transform.position.y, 0.41f, 0.44f);
		Assert.InRange (shot.transform.position.x, 1.03f, 1.07f);
		Assert.InRange ((shot.transform.rotation * new Vector3 (0, 1, 0)).y, 0.99f, 1.01f);

		// The Meet calls run in a fixed order because the last one removes the tank. BiruSatu
		// raises ammo from 4 to 8 and leaves one dodoLolet.
		Meet (tank, "BiruSatu");
		Assert.Equal (8, Pref ("punAbdi"));
		Assert.Empty (Live ("BiruSatu"));
		Assert.Single (Live ("dodoLolet"));
		Meet (tank, "SontoloYo");
		Assert.Empty (Live ("SontoloYo"));
		Meet (tank, "SohibNe");
		Assert.Single (Live ("bintangBerem"));
		Meet (tank, "LorDuE");
		// LorDuE ends the tank: ammo drops to 0, itungTewas becomes 2222, and a second
		// bintangBerem joins the one from SohibNe.
		Assert.False (Alive (tank));
		Assert.Empty (Live ("LorDuE"));
		Assert.Equal (0, Pref ("punAbdi"));
		Assert.Equal (2222, Pref ("itungTewas"));
		Assert.Single (Live ("suaraBerem"));
		Assert.Equal (2, Live ("bintangBerem").Count);
	}

	[Fact]
	public void PlayerTankLeavesWhenTheLevelRises ()
	{
		AdaGue tank = NewTank (3);
		Engine.Run (1.0f);
		// Raising the level key while the tank runs makes the tank leave within 0.7 s.
		PlayerPrefs.SetInt ("tingKat", 4);
		Engine.Run (0.7f);
		Assert.False (Alive (tank));
	}

	[Fact]
	public void FireWaitsNineTenthsAndNeedsAmmo ()
	{
		NewTank (1);
		Engine.Run (1.0f);
		Engine.Hold (360, 871);
		// After 0.88 s of holding there is one shot, and after 0.94 s there are two, so the repeat
		// wait lies between those times.
		Engine.Run (0.88f);
		Assert.Single (Live ("ngeCrit"));
		Engine.Run (0.06f);
		Assert.Equal (2, Live ("ngeCrit").Count);

		Engine.Release ();
		// With ammo at 0, two more seconds of holding adds no shot.
		PlayerPrefs.SetInt ("punAbdi", 0);
		Engine.Run (0.7f);
		Engine.Hold (360, 871);
		Engine.Run (2.0f);
		Assert.Equal (2, Live ("ngeCrit").Count);
	}

	[Theory]
	[InlineData (4, true, 8)]
	[InlineData (4, false, 5)]
	[InlineData (5, true, 5)]
	[InlineData (7, true, 8)]
	[InlineData (8, true, 5)]
	public void AmmoOfEightOnlyOnItsLevelsWithTheNetwork (int level, bool reachable, int ammo)
	{
		// This is set before NewTank so the tank reads it at start. The rows give 8 only on levels
		// 4 and 7 with a network, and 5 otherwise.
		Application.internetReachability = reachable ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
		NewTank (level);
		Assert.Equal (ammo, Pref ("punAbdi"));
	}

	[Fact]
	public void LowAmmoWarnsAtMostEveryThirtySeconds ()
	{
		NewTank (1);
		Engine.Run (1.0f);
		Assert.Empty (Live ("buahMoAbis"));
		// At 2 ammo one warning appears within 0.7 s. It is still the only one 29 s later, and a
		// second one has come 1.5 s after that.
		PlayerPrefs.SetInt ("punAbdi", 2);
		Engine.Run (0.7f);
		Assert.Single (Live ("buahMoAbis"));
		Engine.Run (29.0f);
		Assert.Single (Live ("buahMoAbis"));
		Engine.Run (1.5f);
		Assert.Equal (2, Live ("buahMoAbis").Count);
	}

	[Fact]
	public void EachDeathCostsALifeUntilGameOver ()
	{
		// Every field is assigned before the first run, and the Text is created directly so its
		// text can be read back.
		FabBeremTiga lives = Make<FabBeremTiga> ();
		lives.fabPaused = new GameObject ("fabPaused");
		lives.pelorGue = new Text ();
		lives.pemusNah = Prefab ("pemusNah");
		lives.deleTox = Prefab ("deleTox");
		lives.genDut = Prefab ("genDut", "BeRem");
		lives.tankDua = new GameObject ("tankDua");
		lives.tankSatu = new GameObject ("tankSatu");
		lives.siKedip = new GameObject ("siKedip");
		lives.soundOver = Prefab ("soundOver");
		lives.gambarOver = Prefab ("gambarOver");
		// The first genDut spawns between 4.9 and 5.1 s.
		Engine.Run (4.9f);
		Assert.Empty (Live ("genDut"));
		Engine.Run (0.2f);
		Assert.Single (Live ("genDut"));

		PlayerPrefs.SetInt ("punAbdi", 3);
		Engine.Run (1.0f);
		Assert.Equal ("3", lives.pelorGue.text);
		Assert.True (lives.siKedip.activeSelf);
		PlayerPrefs.SetInt ("punAbdi", 0);
		Engine.Run (1.0f);
		// With ammo at zero the label shows two spaces and siKedip is deactivated.
		Assert.Equal ("  ", lives.pelorGue.text);
		Assert.False (lives.siKedip.activeSelf);

		// Setting itungTewas to 2222 respawns one genDut after 4.8 to 5.9 s and hides the next
		// icon, tankDua first and then tankSatu. Neither of these deaths touches the scene log.
		foreach (GameObject icon in new[] { lives.tankDua, lives.tankSatu })
		{
			int tanks = Live ("genDut").Count;
			PlayerPrefs.SetInt ("itungTewas", 2222);
			Engine.Run (4.8f);
			Assert.Equal (tanks, Live ("genDut").Count);
			Assert.True (icon.activeSelf);
			Engine.Run (1.1f);
			Assert.Equal (tanks + 1, Live ("genDut").Count);
			Assert.False (icon.activeSelf);
		}
		Assert.Empty (Live ("gambarOver"));
		Assert.Empty (SceneManager.log);

		// The third death brings gambarOver and soundOver between 3.9 and 5.0 s and leaves three
		// genDut in total. It unloads two scenes and then loads scene 4 additively, in that order.
		PlayerPrefs.SetInt ("itungTewas", 2222);
		Engine.Run (3.9f);
		Assert.Empty (Live ("gambarOver"));
		Engine.Run (1.1f);
		Assert.Single (Live ("gambarOver"));
		Assert.Single (Live ("soundOver"));
		Assert.Equal (3, Live ("genDut").Count);
		Assert.Equal (new[] { "unload Lari_Sia", "unload Uber_Maneh", "load 4 Additive" }, SceneManager.log);
	}
}
