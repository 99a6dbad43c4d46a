// Does the Unity host's part: the scenes, built by name when loaded, with the objects that the
// scripts look up and the UI elements wired to their public methods, as a scene's inspector would.
using System;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

namespace Example
{
	// What the inspector wires to a UI element: a click, a hold, an edit's end.
	public class Wire : Component
	{
		/// <summary>
		/// Host treats an element with no Click as not clickable, and needs Press for both press
		/// and release.
		/// </summary>
		public Action Click, Press, Release;
		public Action<string> EndEdit;
	}

	static class Scenes
	{
		/// <summary>
		/// Set only by the Game scene and cleared on every load; Host.Show prints their volumes.
		/// </summary>
		public static AudioMixer Music, Sound;
		/// <summary>
		/// Every scene build sets it; Host clears it before a frame to see whether that frame
		/// loaded a scene.
		/// </summary>
		public static bool Loaded;

		public static void Register()
		{
			Scene("StartMenu", StartMenu);
			Scene("SelectPupsMenu", SelectPupsMenu);
			Scene("Game", Game);
			Scene("About", About);
			// Help and PromotionScreen load with no objects.
			Scene("Help", () => { });
			Scene("PromotionScreen", () => { });
			Scene("Test", Test);
		}

		static void Scene(string name, Action build)
		{
			// The builder runs at the end of a frame, after the old scene's objects that
			// DontDestroyOnLoad did not keep are gone.
			Application.scenes[name] = () =>
			{
				Console.WriteLine("-- scene " + name);
				Music = Sound = null;
				Loaded = true;
				build();
			};
		}

		/// <summary>
		/// Creating the object puts it in the scene; with no parent, its local position is its
		/// world position.
		/// </summary>
		static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0)
		{
			GameObject go = new GameObject(name);
			if (parent != null) go.transform.SetParent(parent.transform);
			go.transform.localPosition = new Vector3(x, y);
			return go;
		}

		static T Obj<T>(string name, GameObject parent = null) where T : Component
		{
			return Obj(name, parent).AddComponent<T>();
		}

		static GameObject Button(string name, GameObject parent, Action click)
		{
			GameObject go = Obj(name, parent);
			// Host checks this Image to decide whether the button is visible.
			go.AddComponent<Image>();
			go.AddComponent<Wire>().Click = click;
			return go;
		}

		static void Hold(string name, GameObject parent, Action press, Action release)
		{
			// Click stays null, so a hold button only answers press and release.
			Wire wire = Button(name, parent, null).GetComponent<Wire>();
			wire.Press = press;
			wire.Release = release;
		}

		static void ToggleButton(string name, GameObject parent, Action changed)
		{
			// Host flips the toggle before calling changed.
			Button(name, parent, changed).AddComponent<Toggle>();
		}

		// A menu panel with the sound and music toggles, main menu, quit and close buttons.
		static void Panel(GameObject canvas, Action sound, Action music, Action mainMenu, Action quit, Action close)
		{
			GameObject panel = Obj("PanelMenu", canvas);
			ToggleButton("ToggleSound", panel, sound);
			ToggleButton("ToggleMusic", panel, music);
			Button("BMainMenu", panel, mainMenu);
			Button("BQuit", panel, quit);
			Button("BClose", panel, close);
		}

		static void StartMenu()
		{
			// The lambdas read main only when clicked, by which time this builder's last step has
			// set it.
			MainObject main = null;
			GameObject canvas = Obj<Canvas>("Canvas").gameObject;
			Obj<InputField>("InputName", canvas).gameObject.AddComponent<Wire>().EndEdit = text => StoreController.Data.SetPlayer(text);
			Obj<Text>("BName_label", canvas);
			Button("BAbout", canvas, () => main.GoAbout());
			Button("BHelp", canvas, () => main.GoHelp());
			Button("BFight", canvas, () => main.StartFight());
			Button("BTrain", canvas, () => main.StartTrain());
			Button("BQuit", canvas, () => main.ButtonQuit());
			// The script comes last, so its Awake, sent at once, finds every UI object already in
			// place.
			main = Obj<MainObject>("MainObject");
		}

		// A carousel: three cell images, prev and next buttons and a swipe area.
		static PlayerAvatar Avatar(string name, GameObject canvas, bool isEnemy)
		{
			// The cells are the avatar's children, while the prev and next buttons belong to the
			// canvas, with names such as PlayerAvatarPrev.
			PlayerAvatar avatar = Obj<PlayerAvatar>(name, canvas);
			avatar.IsEnemy = isEnemy;
			for (int i = 1; i <= 3; i++) Obj<Image>(name + "Cell" + i, avatar.gameObject);
			Button(name + "Prev", canvas, avatar.PrevClick);
			Button(name + "Next", canvas, avatar.NextClick);
			return avatar;
		}

		static void SelectPupsMenu()
		{
			StartGame start = null;
			GameObject canvas = Obj<Canvas>("Canvas").gameObject;
			Obj<PlayerSwipeController>("PlayerSwipe", canvas).PlayerScript = Avatar("PlayerAvatar", canvas, false);
			Obj<EnemySwipeController>("EnemySwipe", canvas).EnemyScript = Avatar("EnemyAvatar", canvas, true);
			foreach (string name in new[] { "PrevDef", "Def", "NextDef" }) Obj<Image>(name, canvas);
			Button("BStart", canvas, () => start.StartFight());
			Obj<Text>("TWait", canvas).text = "Wait...";
			// Host's choose command sets the value and then calls this Click.
			Obj<Dropdown>("DropDiff", canvas).gameObject.AddComponent<Wire>().Click = () => start.PanelDiff();
			Obj<Text>("TrainLabel", canvas).text = "Training";
			Obj<Text>("ScoreLabel", canvas);
			Button("BMenu", canvas, () => start.ToggleMenu(true));
			Panel(canvas, () => start.ToggleSound(), () => start.ToggleMusic(), () => start.GoMainMenu(), () => start.ButtonQuit(), () => start.ToggleMenu(false));
			start = Obj<StartGame>("StartGame");
		}

		static void Game()
		{
			Player player = null;
			Music = new AudioMixer();
			Sound = new AudioMixer();
			Obj<CameraEffects>("Main Camera").transform.position = new Vector3(0, 0, -10);
			for (int i = 1; i <= 5; i++) Obj<SpriteRenderer>("game_background" + i);
			// The awards sit in a row at y 4, at x -1, 0 and 1.
			for (int i = 1; i <= 3; i++) Obj<SpriteRenderer>("Award" + i, null).transform.position = new Vector3(i - 2, 4);
			foreach (string name in new[] { "player_life_out", "player_energy_out", "enemy_life_out", "enemy_energy_out" })
				Obj<SpriteRenderer>(name);
			Obj<AudioSource>("SoundTrack").gameObject.AddComponent<MusicController>();
			// The walls have no body, so they act as solid boxes that stop pups; their inner faces
			// are at x -10.5 and 10.5.
			Obj("WallLeft", null, -11).AddComponent<BoxCollider2D>().size = new Vector2(1, 20);
			Obj("WallRight", null, 11).AddComponent<BoxCollider2D>().size = new Vector2(1, 20);

			GameObject canvas = Obj<Canvas>("Canvas").gameObject;
			// Releasing either side sends 0, which stops the sideways input whichever side was
			// held.
			Hold("BLeft", canvas, () => player.ButtonLeftRight(-1), () => player.ButtonLeftRight(0));
			Hold("BRight", canvas, () => player.ButtonLeftRight(1), () => player.ButtonLeftRight(0));
			Hold("BUp", canvas, () => player.ButtonUp(true), () => player.ButtonUp(false));
			Button("BA", canvas, () => player.ButtonA());
			Button("BB", canvas, () => player.ButtonB());
			Button("BC", canvas, () => player.ButtonC());
			Button("BPause", canvas, () => player.GamePause());
			Button("BS", canvas, () => player.ButtonS());
			Button("BMenu", canvas, () => player.ToggleMenu(true));
			Button("BMute", canvas, () => player.ButtonMute());
			Panel(canvas, () => player.ToggleSound(), () => player.ToggleMusic(), () => player.GoMainMenu(), () => player.ButtonQuit(), () => player.ToggleMenu(false));

			GameObject units = Obj("CharUnits");
			Obj<TextMesh>("PlayerHealth", units);
			Obj<TextMesh>("EnemyHealth", units);
			Obj<TextMesh>("Score", units);
			// Player is added after the health and score texts exist; its avatar and mixer fields
			// are set after its Awake but before its Start, which the next frame sends.
			player = units.AddComponent<Player>();
			player.PlayerAV = Obj<SpriteRenderer>("PlayerAV");
			player.EnemyAV = Obj<SpriteRenderer>("EnemyAV");
			// The groups point at the same mixers that Show reads.
			player.MusicMixer = new AudioMixerGroup { audioMixer = Music };
			player.SoundMixer = new AudioMixerGroup { audioMixer = Sound };
		}

		static void About()
		{
			AboutController about = Obj<AboutController>("AboutController");
			// These buttons bind the controller's methods directly as delegates, so the controller
			// is created first.
			Button("BRalnevio", null, about.GoRALNEVIO);
			Button("BPlayMarket", null, about.GoPlayMarket);
			Button("BFond", null, about.GoFond);
			Button("BBack", null, about.GoMainMenu);
		}

		static void Test()
		{
			// Created first for the same reason: the buttons take its methods as delegates.
			test script = Obj<test>("test");
			Obj<InputField>("InputField");
			Obj<InputField>("InputField2");
			Button("BAdd", null, script.AddPlayer);
			Button("BSave", null, script.Save);
			Button("BLoad", null, script.Load);
		}
	}
}
