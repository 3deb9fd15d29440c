/*
 * Checks the screen, menu and ad scripts on the stepped engine. Each test creates a component,
 * sets the PlayerPrefs keys it reads, and advances time. It then checks object lifetimes,
 * Time.timeScale, Text contents, the SceneManager log and the counters kept by StartAppWrapper.
 * Press wraps one 0.02 s step in a hold and a release, so a script sees exactly one tap.
 */
using StartApp;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : EngineTest
{
	/// <summary>
	/// The door runs a full second at the given level before ngaDat is set to 1111, so its closing
	/// can only begin after that write.
	/// </summary>
	static CloseTheDoor NewDoor (int level)
	{
		PlayerPrefs.SetInt ("tingKat", level);
		CloseTheDoor door = Make<CloseTheDoor> ();
		door.beforeTutup = new GameObject ("beforeTutup");
		Engine.Run (1.0f);
		PlayerPrefs.SetInt ("ngaDat", 1111);
		return door;
	}

	static void Press (float x, float y)
	{
		Engine.Hold (x, y);
		Engine.Step (0.02f);
		Engine.Release ();
	}

	[Fact]
	public void DoorSlidesDownOnceTheLevelEnds ()
	{
		CloseTheDoor door = NewDoor (2);
		Assert.False (door.beforeTutup.activeSelf);
		// RunUntil waits for the door to pass y 0. One more second puts it near -1.79.
		RunUntil (() => door.transform.position.y < 0);
		Engine.Run (1.0f);
		Assert.InRange (door.transform.position.y, -1.8f, -1.77f);
		Engine.Run (0.5f);
		Assert.False (door.beforeTutup.activeSelf);
		// beforeTutup switches on 1.5 to 1.7 s after that. The interstitial counter then goes from
		// 0 to 1 between 5.1 and 5.3 s later still.
		Engine.Run (0.2f);
		Assert.True (door.beforeTutup.activeSelf);
		Engine.Run (5.1f);
		Assert.Equal (0, StartAppWrapper.interstitialsShown);
		Engine.Run (0.2f);
		Assert.Equal (1, StartAppWrapper.interstitialsShown);
	}

	/// <summary>
	/// Within 8 s an interstitial shows after levels 4, 7 and 9, but not after 3 or 8.
	/// </summary>
	[Theory]
	[InlineData (3, 0)]
	[InlineData (4, 1)]
	[InlineData (7, 1)]
	[InlineData (8, 0)]
	[InlineData (9, 1)]
	public void InterstitialOnlyAfterItsLevels (int level, int shown)
	{
		NewDoor (level);
		Engine.Run (8.0f);
		Assert.Equal (shown, StartAppWrapper.interstitialsShown);
	}

	[Fact]
	public void PauseStopsTimeAndPlayResumesIt ()
	{
		BatasaGui buttons = Make<BatasaGui> ();
		buttons.gambarPaused = new GameObject ("gambarPaused");
		SapuDeeh mover = Make<SapuDeeh> ();
		Engine.Step (0.02f);
		Assert.False (buttons.gambarPaused.activeSelf);
		// Tapping here pauses the game: gambarPaused shows, timeScale drops to 0, and the SapuDeeh
		// mover keeps its y through a second of run time. The second tap undoes both changes.
		Press (669, 1227);
		Assert.True (buttons.gambarPaused.activeSelf);
		Assert.Equal (0.0f, Time.timeScale);
		float y = mover.transform.position.y;
		Engine.Run (1.0f);
		Assert.Equal (y, mover.transform.position.y);
		Press (563, 1227);
		Assert.False (buttons.gambarPaused.activeSelf);
		Assert.Equal (1.0f, Time.timeScale);
	}

	[Fact]
	public void GameOverReplaysOrQuits ()
	{
		PlayerPrefs.SetInt ("tingKat", 6);
		PlayerPrefs.SetInt ("nilaiDariOver", 88);
		Make<OverGui> ();
		Engine.Step (0.02f);
		// The first step clears nilaiDariOver. The replay tap puts 88 back, sets splashOn to 2020
		// at level 6, and unloads four scenes before loading scene 0 as Single. The quit tap
		// clears the key again and quits.
		Assert.Equal (0, Pref ("nilaiDariOver"));
		Press (563, 1227);
		Assert.Equal (88, Pref ("nilaiDariOver"));
		Assert.Equal (2020, Pref ("splashOn"));
		Assert.Equal (new[] { "unload FUNNY_TANK_DE11", "unload Lari_Sia", "unload Uber_Maneh", "unload Empat_Over", "load 0 Single" }, SceneManager.log);
		Press (669, 1227);
		Assert.Equal (0, Pref ("nilaiDariOver"));
		Assert.True (Application.isQuitting);
	}

	/// <summary>
	/// Replay asks for the splash on levels 3, 5 and 6, but not on 4 or 7.
	/// </summary>
	[Theory]
	[InlineData (3, 2020)]
	[InlineData (4, 0)]
	[InlineData (5, 2020)]
	[InlineData (7, 0)]
	public void ReplayAsksForTheSplashOnlyOnItsLevels (int level, int splash)
	{
		PlayerPrefs.SetInt ("tingKat", level);
		Make<OverGui> ();
		Engine.Step (0.02f);
		Press (563, 1227);
		Assert.Equal (splash, Pref ("splashOn"));
	}

	[Fact]
	public void MenuShowsTheSplashOnceAsked ()
	{
		PlayerPrefs.SetInt ("splashOn", 2020);
		PlayerPrefs.SetInt ("nilaiDariOver", 88);
		pertamoStart menu = Make<pertamoStart> ();
		Engine.Step (0.02f);
		// The first step turns splashOn from 2020 into 1945 and clears nilaiDariOver. The OCEAN
		// splash comes between 3.1 and 3.3 s, and the menu goes between 6.7 and 6.9 s.
		Assert.Equal (1945, Pref ("splashOn"));
		Assert.Equal (0, Pref ("nilaiDariOver"));
		Engine.Run (3.1f);
		Assert.Null (StartAppWrapper.splash);
		Engine.Run (0.2f);
		Assert.Equal (StartAppWrapper.SplashConfig.Theme.OCEAN, StartAppWrapper.splash.theme);
		Engine.Run (3.4f);
		Assert.True (Alive (menu));
		Engine.Run (0.2f);
		Assert.False (Alive (menu));
	}

	[Fact]
	public void ScoreLabelsFollowTheScore ()
	{
		PlayerPrefs.SetInt ("SioMay", 40);
		PlayerPrefs.SetInt ("KambingGuling", 90);
		TekSkorTelverel labels = Make<TekSkorTelverel> ();
		labels.itungText = new Text ();
		labels.menangText = new Text ();
		Engine.Step (0.02f);
		Assert.Equal (new[] { "40", "90" }, new[] { labels.itungText.text, labels.menangText.text });
		PlayerPrefs.SetInt ("SioMay", 45);
		PlayerPrefs.SetInt ("KambingGuling", 95);
		// The labels copy both keys on the first step and refresh only 0.6 to 0.8 s later, so a
		// change stays hidden until then.
		Engine.Run (0.6f);
		Assert.Equal ("40", labels.itungText.text);
		Engine.Run (0.2f);
		Assert.Equal (new[] { "45", "95" }, new[] { labels.itungText.text, labels.menangText.text });
	}

	[Fact]
	public void LevelLabelShowsTheLevelForAWhile ()
	{
		PlayerPrefs.SetInt ("tingKat", 3);
		LeveleSorangan label = Make<LeveleSorangan> ();
		label.angkaGantiGambar = new Text ();
		Engine.Step (0.02f);
		// The level appears as text on the first step, and the label removes itself between 3.1
		// and 3.3 s.
		Assert.Equal ("3", label.angkaGantiGambar.text);
		Engine.Run (3.1f);
		Assert.True (Alive (label));
		Engine.Run (0.2f);
		Assert.False (Alive (label));
	}

	[Fact]
	public void OverlayGoesAfterItsTimeOrAtOnceOnReplay ()
	{
		ArgyRos overlay = Make<ArgyRos> ();
		// Without nilaiDariOver the overlay lasts 5.4 to 5.6 s. With the key set, a new overlay
		// goes on its first step.
		Engine.Run (5.4f);
		Assert.True (Alive (overlay));
		Engine.Run (0.2f);
		Assert.False (Alive (overlay));
		PlayerPrefs.SetInt ("nilaiDariOver", 88);
		ArgyRos skipped = Make<ArgyRos> ();
		Engine.Step (0.02f);
		Assert.False (Alive (skipped));
	}

	[Fact]
	public void PropsLeaveByLevelAndStage ()
	{
		PlayerPrefs.SetInt ("tingKat", 5);
		PlayerPrefs.SetInt ("giliRan", 3);
		DestroyBatas fromFive = Make<DestroyBatas> ();
		DestroyBatas fromSix = Make<DestroyBatas> ();
		// Left unset, the limit still removes fromFive at level 5, while a limit of 6 keeps
		// fromSix.
		fromSix.levelBatas = 6;
		KotakDestroy[] boxes = { Make<KotakDestroy> (), Make<KotakDestroy> (), Make<KotakDestroy> (), Make<KotakDestroy> (), Make<KotakDestroy> () };
		// With giliRan at 3, each box that has 3 in any of its four fields is removed. The box
		// holding 1, 2, 4 and 5 stays.
		boxes[0].tampilSatu = boxes[1].tampilDua = boxes[2].tampilTiga = boxes[3].tampilEmpat = 3;
		(boxes[4].tampilSatu, boxes[4].tampilDua, boxes[4].tampilTiga, boxes[4].tampilEmpat) = (1, 2, 4, 5);
		Engine.Step (0.02f);
		Assert.False (Alive (fromFive));
		Assert.True (Alive (fromSix));
		Assert.Equal (new[] { false, false, false, false, true }, System.Array.ConvertAll (boxes, Alive));
	}

	[Fact]
	public void TimedMoversMoveSpawnAndGo ()
	{
		SapuDeeh sweep = Make<SapuDeeh> ();
		bukaDepanAyme opener = Make<bukaDepanAyme> ();
		opener.mulaiSceno = Prefab ("mulaiSceno");
		Engine.Run (1.0f);
		// After one second the sweep is near y -22.
		Assert.InRange (sweep.transform.position.y, -22.1f, -21.9f);
		Engine.Run (1.7f);
		// The opener stays at x 0 until 2.7 to 2.9 s. It spawns one mulaiSceno between 2.9 and 3.2
		// s.
		Assert.Equal (0.0f, opener.transform.position.x);
		Engine.Run (0.2f);
		Assert.True (opener.transform.position.x > 0);
		Assert.Empty (Live ("mulaiSceno"));
		Engine.Run (0.3f);
		Assert.Single (Live ("mulaiSceno"));
		// The sweep goes between 7.8 and 8.1 s. The opener stays until between 19.1 and 19.4 s
		// without a second spawn.
		Engine.Run (4.6f);
		Assert.True (Alive (sweep));
		Engine.Run (0.3f);
		Assert.False (Alive (sweep));
		Engine.Run (11.0f);
		Assert.True (Alive (opener));
		Assert.Single (Live ("mulaiSceno"));
		Engine.Run (0.3f);
		Assert.False (Alive (opener));
	}

	[Fact]
	public void SentByNameTheObjectGoes ()
	{
		BomSatuEuuy bomb = Make<BomSatuEuuy> ();
		Engine.Step (0.02f);
		// Calling the method by name through SendMessage removes the object within one step.
		bomb.gameObject.SendMessage ("TelverelEuuy");
		Engine.Step (0.02f);
		Assert.False (Alive (bomb));
	}

	[Fact]
	public void AdServiceStartsAndTheOldBannerGoes ()
	{
		// A banner added before start is gone once both components start, and the service is
		// marked initialized. A banner added later is gone between 0.06 and 0.12 s.
		StartAppWrapper.addBanner (StartAppWrapper.BannerType.STANDARD, StartAppWrapper.BannerPosition.TOP);
		Make<InitEror> ();
		Make<ApusAwalBanner> ();
		Engine.Step (0.02f);
		Assert.True (StartAppWrapper.initialized);
		Assert.Empty (StartAppWrapper.banners);
		StartAppWrapper.addBanner (StartAppWrapper.BannerType.STANDARD, StartAppWrapper.BannerPosition.TOP);
		Engine.Run (0.06f);
		Assert.NotEmpty (StartAppWrapper.banners);
		Engine.Run (0.06f);
		Assert.Empty (StartAppWrapper.banners);
	}
}
