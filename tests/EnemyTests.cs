/*
 * Drives the HejoNgoraTumbila script, its two spawners and both bullet scripts through EngineTest
 * helpers. Each test seeds the PlayerPrefs keys that the scripts read, runs frames, and then
 * asserts on positions, live copies and the prefs the scripts write. Meet puts a tagged live
 * object against a script and ends a frame, so any Destroy it caused shows in Engine.live. Objects
 * made with Prefab stay out of play, so Live counts only the Instantiate copies named after them.
 */
using System.Collections.Generic;
using System.Linq;
using StartApp;
using UnityEngine;
using Xunit;

public class EnemyTests : EngineTest
{
	static HejoNgoraTumbila NewEnemy ()
	{
		HejoNgoraTumbila enemy = Make<HejoNgoraTumbila> ();
		enemy.teLor = Prefab ("teLor", "LorDuE");
		enemy.tarHejo = Prefab ("tarHejo");
		enemy.bomHejoSendiri = Prefab ("bomHejoSendiri");
		enemy.kilatHejo = Prefab ("kilatHejo");
		enemy.bomHejoSemua = Prefab ("bomHejoSemua");
		// levelDor starts at 99 unless a test lowers it.
		enemy.levelDor = 99;
		return enemy;
	}

	[Fact]
	public void EnemyTankMovesFiresAndScoresWhenHit ()
	{
		PlayerPrefs.SetFloat ("gaSpidi", 1.0f);
		PlayerPrefs.SetInt ("tingKat", 1);
		PlayerPrefs.SetInt ("KambingGuling", 3);
		HejoNgoraTumbila enemy = NewEnemy ();
		enemy.sudutNye = 90;
		enemy.levelDor = 1;
		enemy.kokangDor = 1.0f;
		Engine.Run (1.0f);
		// 50 steps of 0.02 s make one second; the test expects about 0.9 units of travel along x.
		Assert.InRange (enemy.transform.position.x, 0.88f, 0.92f);
		Engine.Run (12.9f);
		// The first shot is expected between 13.9 and 14.1 s; no teLor copy is ever met here, so
		// each shot stays live and the count of 15 after another 30 s fixes the firing rate.
		Assert.Empty (Live ("teLor"));
		Engine.Run (0.2f);
		Assert.Single (Live ("teLor"));
		Engine.Run (30.0f);
		Assert.Equal (15, Live ("teLor").Count);

		GameObject shot = Meet (enemy, "PeloRE");
		Assert.False (Alive (enemy));
		Assert.False (Engine.live.Contains (shot));
		// One kill gives 1 on entehSomprete, 5 on SioMay, and raises KambingGuling from 3 to 5.
		Assert.Equal (new[] { 1, 5, 5 }, new[] { "entehSomprete", "SioMay", "KambingGuling" }.Select (Pref));

		PlayerPrefs.SetInt ("KambingGuling", 100);
		Meet (NewEnemy (), "PeloRE");
		// After the second kill SioMay reaches 10, while KambingGuling set to 100 stays at 100.
		Assert.Equal (new[] { 2, 10, 100 }, new[] { "entehSomprete", "SioMay", "KambingGuling" }.Select (Pref));
	}

	[Fact]
	public void EnemyTankMeetsThePlayerWallsAndItems ()
	{
		HejoNgoraTumbila enemy = NewEnemy ();
		// Trigger reaches a script even before its Start, so a frame runs first to set the enemy
		// up.
		Engine.Step (0.02f);
		Assert.False (Engine.live.Contains (Meet (enemy, "SontoloYo")));
		Assert.False (Engine.live.Contains (Meet (enemy, "BiruSatu")));
		Assert.True (Alive (enemy));
		PlayerPrefs.SetInt ("punAbdi", 5);
		Assert.False (Engine.live.Contains (Meet (enemy, "BeRem")));
		Assert.False (Alive (enemy));
		Assert.Equal (0, Pref ("punAbdi"));
		// Meeting BeRem is expected to zero punAbdi and write 2222 to itungTewas.
		Assert.Equal (2222, Pref ("itungTewas"));

		HejoNgoraTumbila fenced = NewEnemy ();
		Engine.Step (0.02f);
		Meet (fenced, "PaGar");
		Assert.False (Alive (fenced));

		HejoNgoraTumbila blown = NewEnemy ();
		// With ngaDat at 1111 the enemy is expected to go between 1.4 and 1.6 s, leaving exactly
		// one bomHejoSemua copy.
		PlayerPrefs.SetInt ("ngaDat", 1111);
		Engine.Run (1.4f);
		Assert.True (Alive (blown));
		Engine.Run (0.2f);
		Assert.False (Alive (blown));
		Assert.Single (Live ("bomHejoSemua"));
	}

	[Fact]
	public void EachPatternTurnsAtTheMarkers ()
	{
		string[] markers = { "SohibNe", "AduHe", "KanaNi", "KiriNe", "KereNo" };
		// Keys are cekRandom patterns; each array holds the expected turn for the marker at the
		// same index.
		Dictionary<int, int[]> turns = new Dictionary<int, int[]> {
			[2] = new[] { 270, 90, 90, -180, 90 },
			[3] = new[] { 90, 270, -180, 270, -180 },
			[4] = new[] { -180, 0, 90, 270, 270 },
		};
		foreach (KeyValuePair<int, int[]> pattern in turns)
		{
			PlayerPrefs.SetInt ("cekRandom", pattern.Key);
			List<HejoNgoraTumbila> enemies = markers.Select (m => NewEnemy ()).ToList ();
			enemies.ForEach (e => e.sudutNye = 180);
			Engine.Run (5.1f);
			for (int i = 0; i < markers.Length; i++)
			{
				Meet (enemies[i], markers[i]);
				// Every enemy starts at 180, so the expected heading is (180 + turn) mod 360;
				// adding 540 instead keeps the -180 case non-negative: (540 - 180) % 360 = 0.
				Assert.Equal ((540 + pattern.Value[i]) % 360, enemies[i].sudutNye % 360);
			}
		}
	}

	[Fact]
	public void FromItsLevelAnEnemyFiresTwiceAtSohibNe ()
	{
		PlayerPrefs.SetInt ("cekRandom", 4);
		PlayerPrefs.SetInt ("tingKat", 13);
		HejoNgoraTumbila calm = NewEnemy ();
		Engine.Run (5.1f);
		Meet (calm, "SohibNe");
		Engine.Run (2.5f);
		// At tingKat 13 no teLor copy appears within 2.5 s of meeting SohibNe.
		Assert.Empty (Live ("teLor"));

		PlayerPrefs.SetInt ("tingKat", 14);
		HejoNgoraTumbila boss = NewEnemy ();
		Engine.Run (5.1f);
		Meet (boss, "SohibNe");
		Engine.Run (0.1f);
		Assert.Empty (Live ("teLor"));
		Engine.Run (0.2f);
		// At tingKat 14 the first shot comes between 0.1 and 0.3 s after SohibNe, and a second
		// comes within a further 2.1 s.
		Assert.Single (Live ("teLor"));
		Engine.Run (2.1f);
		Assert.Equal (2, Live ("teLor").Count);
	}

	[Fact]
	public void WavesComeByPatternAndTheTwelfthKillEndsTheBanner ()
	{
		PlayerPrefs.SetInt ("tingKat", 2);
		PlayerPrefs.SetInt ("cekRandom", 2);
		FabBlueKamprete waves = Make<FabBlueKamprete> ();
		waves.munculDua = Prefab ("munculDua");
		waves.munculTiga = Prefab ("munculTiga");
		Engine.Run (4.3f);
		Assert.Empty (StartAppWrapper.banners);
		Engine.Run (0.2f);
		// The banner is expected between 4.3 and 4.5 s; at tingKat 2 it is THREED.
		Assert.Equal (StartAppWrapper.BannerType.THREED, StartAppWrapper.banners[StartAppWrapper.BannerPosition.TOP]);

		// Pattern 2 sends both and waits 122 s, then 4 sends munculDua and 3 munculTiga, 84 s apart.
		int[] seen = { 0, 0 };
		// Each tuple gives the wait, the pattern stored for the following wave, and the expected
		// munculDua and munculTiga counts after this wave.
		foreach ((float wait, int next, int dua, int tiga) wave in new[] { (27.5f, 4, 1, 1), (121.8f, 3, 2, 1), (83.8f, 3, 2, 2) })
		{
			Engine.Run (wave.wait);
			// Counts must stay as they were until the wait ends, then change within 0.3 s.
			Assert.Equal (seen, new[] { Live ("munculDua").Count, Live ("munculTiga").Count });
			Engine.Run (0.3f);
			seen = new[] { wave.dua, wave.tiga };
			Assert.Equal (seen, new[] { Live ("munculDua").Count, Live ("munculTiga").Count });
			PlayerPrefs.SetInt ("cekRandom", wave.next);
		}

		PlayerPrefs.SetInt ("entehSomprete", 23);
		Engine.Run (3.0f);
		Assert.NotEmpty (StartAppWrapper.banners);
		PlayerPrefs.SetInt ("entehSomprete", 24);
		Engine.Run (3.0f);
		Assert.Empty (StartAppWrapper.banners);
		// The banner is still shown at 23 on entehSomprete and removed at 24; by then loadAd has
		// been called twice.
		Assert.Equal (2, StartAppWrapper.interstitialsLoaded);
	}

	[Theory]
	[InlineData (1, "")]
	[InlineData (3, "AUTOMATIC")]
	[InlineData (4, "STANDARD")]
	public void BannerTypeByLevel (int level, string banner)
	{
		PlayerPrefs.SetInt ("tingKat", level);
		Make<FabBlueKamprete> ();
		Engine.Run (4.6f);
		// With no banner the joined values are empty, which is the level 1 case.
		Assert.Equal (banner, string.Join ("", StartAppWrapper.banners.Values));
	}

	[Fact]
	public void SpawnerStartsAtSixAndAHalfSecondsAndStopsAtItsCount ()
	{
		PlayerPrefs.SetInt ("tingKat", 2);
		FabHejoSompreto spawner = Make<FabHejoSompreto> ();
		spawner.levelNya = 2;
		spawner.noNgol = Prefab ("noNgol");
		spawner.jumlahAnak = 3;
		spawner.periodeLahir = 2.0f;
		FabHejoSompreto idle = Make<FabHejoSompreto> ();
		idle.levelNya = 3;
		idle.noNgol = Prefab ("idle");
		Engine.Run (6.4f);
		Assert.Empty (Live ("noNgol"));
		Engine.Run (0.2f);
		Assert.Single (Live ("noNgol"));
		Engine.Run (1.8f);
		Assert.Single (Live ("noNgol"));
		Engine.Run (0.2f);
		// The first copy is expected between 6.4 and 6.6 s and the next one periodeLahir (2 s)
		// later.
		Assert.Equal (2, Live ("noNgol").Count);
		Engine.Run (10.0f);
		Assert.Equal (3, Live ("noNgol").Count);
		// The count stops at jumlahAnak; idle, whose levelNya differs from tingKat, never spawns.
		Assert.Empty (Live ("idle"));
	}

	[Fact]
	public void PlayerBulletFliesAndStops ()
	{
		PlayerPrefs.SetFloat ("gaSpidi", 1.0f);
		LorMosehGo[] shots = Enumerable.Range (0, 5).Select (i => Make<LorMosehGo> ()).ToArray ();
		// A 90° turn about -z puts this shot's travel on x, about 1.8 units in one second.
		shots[0].transform.rotation = Quaternion.AngleAxis (90, new Vector3 (0, 0, -1));
		shots[4].nolGakTembus = 77;
		Engine.Run (1.0f);
		Assert.InRange (shots[0].transform.position.x, 1.78f, 1.82f);
		Meet (shots[1], "LorDuE");
		Meet (shots[2], "TemBok");
		GameObject kept = Meet (shots[3], "SohibNe");
		GameObject pierced = Meet (shots[4], "SohibNe");
		Assert.Equal (new[] { true, false, false, false, true }, shots.Select (Alive));
		Assert.True (Engine.live.Contains (kept));
		// With nolGakTembus at 77 the shot survives SohibNe and removes the marker; the default
		// shot is removed and the marker kept.
		Assert.False (Engine.live.Contains (pierced));
	}

	[Fact]
	public void EnemyBulletFliesAndClearsOnDeath ()
	{
		PlayerPrefs.SetFloat ("gaSpidi", 1.0f);
		LorOgudUih[] shots = Enumerable.Range (0, 3).Select (i => Make<LorOgudUih> ()).ToArray ();
		Engine.Run (1.0f);
		Assert.InRange (shots[0].transform.position.y, 2.82f, 2.88f);
		Meet (shots[1], "TemBok");
		GameObject other = Meet (shots[2], "LorDuE");
		Assert.Equal (new[] { true, false, false }, shots.Select (Alive));
		Assert.False (Engine.live.Contains (other));
		// 2222 is the value an enemy writes on meeting BeRem, and it clears the bullet that is
		// still live within 0.45 s.
		PlayerPrefs.SetInt ("itungTewas", 2222);
		Engine.Run (0.45f);
		Assert.False (Alive (shots[0]));
	}
}
