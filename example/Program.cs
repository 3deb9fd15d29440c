// The start: plays the engine's part for one play session. It builds what the scenes would hold
// from the real scripts of src/ (art and sounds are blank placeholders), then runs game time on the
// stand-ins of stubs/, holding the fire-up button and letting the physics' meetings happen.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Objects made here pass true as the third argument, so they stay out of Engine.scene: they get no
// frame calls and only enter play as copies made by Instantiate, which keep their name and tag.
GameObject Blank (string name, string tag = "Untagged") => new GameObject (name, tag, true);

// All engine state is static, so the run starts from a reset; it also empties PlayerPrefs, so
// every key the scripts read starts at 0 until they write it.
Engine.Reset ();

VarTwoTelverel game = new GameObject ("VarTwoTelverel").AddComponent<VarTwoTelverel> ();
game.gambarError = new GameObject ("gambarError");
game.gambarBerhasil = new GameObject ("gambarBerhasil");

// Live copies of this prefab keep the name "ngeCrit", which the frame loop below looks up to find
// the player's shots in play.
GameObject playerShot = Blank ("ngeCrit", "PeloRE");
playerShot.AddComponent<LorMosehGo> ();
GameObject playerTank = Blank ("genDut", "BeRem");
AdaGue player = playerTank.AddComponent<AdaGue> ();
player.ngeCrit = playerShot;
player.tarOgud = Blank ("tarOgud");
player.dodoLolet = Blank ("dodoLolet");
player.buahMoAbis = Blank ("buahMoAbis");
player.suaraBerem = Blank ("suaraBerem");
player.bintangBerem = Blank ("bintangBerem");
// GUI.RepeatButton only tests the held point against the rectangle and ignores the image, so one
// blank texture can serve all eight fields.
player.tombolYase = player.tombolYawah = player.tombolKanan = player.tombolKiri = new Texture2D ();
player.dorYase = player.dorYawah = player.dorKanan = player.dorKiri = new Texture2D ();

FabBeremTiga lives = new GameObject ("FabBeremTiga").AddComponent<FabBeremTiga> ();
lives.fabPaused = new GameObject ("fabPaused");
lives.pelorGue = new Text ();
lives.pemusNah = Blank ("pemusNah");
lives.deleTox = Blank ("deleTox");
lives.genDut = playerTank;
lives.tankDua = new GameObject ("tankDua");
lives.tankSatu = new GameObject ("tankSatu");
lives.siKedip = new GameObject ("siKedip");
lives.soundOver = Blank ("soundOver");
lives.gambarOver = Blank ("gambarOver");

GameObject enemyShot = Blank ("teLor", "LorDuE");
enemyShot.AddComponent<LorOgudUih> ();
// The enemy tank is a prefab shared by the spawner and both wave fields; only its copies, all
// named "HejoNgoraTumbila", are in play.
GameObject enemyTank = Blank ("HejoNgoraTumbila");
HejoNgoraTumbila enemy = enemyTank.AddComponent<HejoNgoraTumbila> ();
enemy.teLor = enemyShot;
enemy.levelDor = 1;
enemy.kokangDor = 3.0f;
enemy.tarHejo = Blank ("tarHejo");
enemy.bomHejoSendiri = Blank ("bomHejoSendiri");
enemy.kilatHejo = Blank ("kilatHejo");
enemy.bomHejoSemua = Blank ("bomHejoSemua");

FabHejoSompreto spawner = new GameObject ("FabHejoSompreto").AddComponent<FabHejoSompreto> ();
spawner.levelNya = 1;
spawner.noNgol = enemyTank;
spawner.periodeLahir = 1.0f;

FabBlueKamprete waves = new GameObject ("FabBlueKamprete").AddComponent<FabBlueKamprete> ();
waves.munculDua = waves.munculTiga = enemyTank;

CloseTheDoor door = new GameObject ("CloseTheDoor").AddComponent<CloseTheDoor> ();
door.beforeTutup = new GameObject ("beforeTutup");

BatasaGui pause = new GameObject ("BatasaGui").AddComponent<BatasaGui> ();
pause.gambarPaused = new GameObject ("gambarPaused");
pause.tombolPlay = pause.tombolPause = new Texture2D ();

TekSkorTelverel labels = new GameObject ("TekSkorTelverel").AddComponent<TekSkorTelverel> ();
labels.itungText = new Text ();
labels.menangText = new Text ();

new GameObject ("InitEror").AddComponent<InitEror> ();

// The fire-up button (dorYase) sits at 322,833 and is 76 wide on the 720x1280 screen.
Engine.Hold (360, 871);
// Set once ammo has been seen above 0, so a pickup only comes after ammo is used up, not at the
// start when the key still reads 0.
bool armed = false;
string last = "";
// Stops after 3000 frames (60 s of steps) or once SceneManager.log holds "load 2 Additive" twice,
// whichever comes first.
for (int frame = 1; frame <= 3000 && SceneManager.log.Count (r => r == "load 2 Additive") < 2; frame++)
{
	Engine.Step (0.02f);

	var enemies = Engine.live.Where (o => o.name == "HejoNgoraTumbila").ToList ();
	// Pairs shots and enemies in scene order, with at most one shot per enemy: with 3 shots and 2
	// enemies, the first two shots meet the two enemies and the third waits for a later frame.
	foreach (GameObject shot in Engine.live.Where (o => o.name == "ngeCrit").Take (enemies.Count).ToList ())
	{
		Engine.Trigger (shot, enemies[0]);
		// The list is a snapshot, so removing the enemy that was met gives the next shot a
		// different target.
		enemies.RemoveAt (0);
	}

	int ammo = PlayerPrefs.GetInt ("punAbdi");
	armed |= ammo > 0;
	GameObject tank = Engine.live.FirstOrDefault (o => o.name == "genDut");
	// The tank may be gone from play, so the pickup is only sent while it is still live.
	if (armed && ammo == 0 && tank != null)
	{
		Console.WriteLine ("-- the tank runs dry and meets an ammo pickup");
		// The pickup has no scripts, so only the tank's side of the meeting runs any code.
		Engine.Trigger (tank, new GameObject ("pickup", "BiruSatu"));
		armed = false;
	}

	string status = string.Format ("level {0}  kills {1}  score {2}  best {3}  ammo [{4}]  lives {5}{6}",
		PlayerPrefs.GetInt ("tingKat"), PlayerPrefs.GetInt ("entehSomprete"), labels.itungText.text,
		labels.menangText.text, lives.pelorGue.text, lives.tankSatu.activeSelf ? "I" : "-", lives.tankDua.activeSelf ? "I" : "-");
	// Prints when the line changes, and otherwise every 50 frames, which is one second of steps.
	if (status != last || frame % 50 == 0)
	{
		// The time shown is frames times the step, e.g. frame 150 prints 3.00s; it does not follow
		// Time.timeScale.
		Console.WriteLine ("{0,6:F2}s  {1}  door y {2:F2}", frame * 0.02f, status, door.transform.position.y);
		last = status;
	}
}
