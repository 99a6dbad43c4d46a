/*
 * Runs a best-of-three fight scene. It spawns both fighters from the stored selection, plays a
 * countdown, and checks both health values every frame. When one reaches zero it records the
 * round, shows award icons, and either respawns both fighters for the next round or ends the match
 * and loads another scene. The fighters are destroyed and rebuilt each round, so the score is
 * carried between them through SCORE. The button and menu methods forward to the current player
 * fighter, or change the pause and audio mixer state.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using System.Collections;

public class Player : MonoBehaviour {

	public  	SpriteRenderer  PlayerAV;
	public  	SpriteRenderer  EnemyAV;
	public  	Image			SuperButton;
	public		bool			mute;
	public		bool			GameInPause;
	public		bool			RoundEnd;
	public		bool			GameEnd;
	public		bool			WINNER;
	public		bool			LOSER;

//		Private

	private GameObject RamPlayer;
	private GameObject RamEnemy;
	private RamPlayerController RPC;
	private RamEnemyController REC;
	private string selectedPlayer;
	private string selectedEnemy;
	private string enemypups;
	private string playerpups;
	private bool inStart;
	private bool inStartProc;
	private GameObject menuPanel;
	private Toggle toggleSound;
	private Toggle toggleMusic;
	
	public			AudioMixerGroup MusicMixer;
	public			AudioMixerGroup SoundMixer;

	private GameObject fon1;
	private GameObject fon2;
	private GameObject fon3;
	private GameObject fon4;
	private GameObject fon5;

	private GameObject Award1;
	private GameObject Award2;
	private GameObject Award3;

	private int			roundNum	= 1;
	private bool		round1Win;
	private bool		round2Win;
	private bool		round3Win;

	public	int			SCORE;

// ----

	private void Awake()
	{
		// This runs in Awake so that StoreController.Data exists before Start and LoadPups read
		// settings from it.
		if (!StoreController.Data)
			gameObject.AddComponent<StoreController>();
	}

	private void Start () {

		Award1 = GameObject.Find("Award1");
		Award2 = GameObject.Find("Award2");
		Award3 = GameObject.Find("Award3");
		AwardSetImage(true);

		LoadPups();

		inStart = true;
		bool musicMuted = StoreController.Data.PlayerSett.MuteMusic;
		bool soundMuted = StoreController.Data.PlayerSett.MuteSound;
		MuteMusic(musicMuted);
		MuteSound(soundMuted);
		// GameObject.Find skips inactive objects, so the panel is looked up before
		// SetActive(false) below hides it.
		menuPanel = GameObject.Find("PanelMenu");
		toggleSound = GameObject.Find("ToggleSound").GetComponent<Toggle>();
		toggleMusic = GameObject.Find("ToggleMusic").GetComponent<Toggle>();
		// A toggle that is on means audible, so each is set to the negation of its stored mute
		// flag.
		toggleMusic.isOn = !musicMuted;
		toggleSound.isOn = !soundMuted;
		menuPanel.SetActive(false);

		fon1 = GameObject.Find("game_background1");
		fon2 = GameObject.Find("game_background2");
		fon3 = GameObject.Find("game_background3");
		fon4 = GameObject.Find("game_background4");
		fon5 = GameObject.Find("game_background5");
		// Random.Range with int arguments excludes the upper bound, so rand is 1 to 5 and exactly
		// one background survives; rand = 3 keeps only game_background3.
		int rand = Random.Range(1, 6);
		if (rand != 1)
			DestroyObject(fon1);
		if (rand != 2)
			DestroyObject(fon2);
		if (rand != 3)
			DestroyObject(fon3);
		if (rand != 4)
			DestroyObject(fon4);
		if (rand != 5)
			DestroyObject(fon5);

		// The special-attack button is found by position: it is the eighth Image under the first
		// Canvas, in hierarchy order.
		Image[] items = FindObjectOfType<Canvas>().GetComponentsInChildren<Image>();
		SuperButton = items[7];
		SuperButton.enabled = false;
	}


	/// <summary>
	/// Called when the countdown ends: it starts the soundtrack and releases both fighters, which
	/// LoadPups left with Stopped set.
	/// </summary>
	private void InitStart()
	{
		GameObject.Find("SoundTrack").GetComponent<MusicController>().PlayMusic(-1);
		RPC.Stopped = false;
		REC.Stopped = false;
	}


	/// <summary>
	/// Spawns both fighters for the current round; each stored name picks an avatar sprite and a
	/// prefab under Pups/.
	/// </summary>
	private void LoadPups()
	{
		selectedEnemy	= StoreController.Data.PlayerSett.EnemySelected;
		selectedPlayer	= StoreController.Data.PlayerSett.PlayerSelected;
		
		switch (selectedPlayer)
		{
			case "wolf":
				PlayerAV.sprite	= Resources.Load("Graph/Avatars/wolf", typeof(Sprite)) as Sprite;
				playerpups = "Wolf";
				break;
			case "ram":
				PlayerAV.sprite	= Resources.Load("Graph/Avatars/ram", typeof(Sprite)) as Sprite;
				playerpups = "Ram";
				break;
			case "bear":
				PlayerAV.sprite	= Resources.Load("Graph/Avatars/bear", typeof(Sprite)) as Sprite;
				playerpups = "Bear";
				break;
			case "monkey":
				PlayerAV.sprite	= Resources.Load("Graph/Avatars/monkey", typeof(Sprite)) as Sprite;
				playerpups = "Monkey";
				break;
			case "tiger":
				PlayerAV.sprite	= Resources.Load("Graph/Avatars/tiger", typeof(Sprite)) as Sprite;
				playerpups = "Tiger";
				break;
		}
		
		switch (selectedEnemy)
		{
			case "wolf":
				EnemyAV.sprite	= Resources.Load("Graph/Avatars/wolf", typeof(Sprite)) as Sprite;
				enemypups = "Wolf";
				break;
			case "ram":
				EnemyAV.sprite	= Resources.Load("Graph/Avatars/ram", typeof(Sprite)) as Sprite;
				enemypups = "Ram";
				break;
			case "bear":
				EnemyAV.sprite	= Resources.Load("Graph/Avatars/bear", typeof(Sprite)) as Sprite;
				enemypups = "Bear";
				break;
			case "monkey":
				EnemyAV.sprite	= Resources.Load("Graph/Avatars/monkey", typeof(Sprite)) as Sprite;
				enemypups = "Monkey";
				break;
			case "tiger":
				EnemyAV.sprite	= Resources.Load("Graph/Avatars/tiger", typeof(Sprite)) as Sprite;
				enemypups = "Tiger";
				break;
		}
		
		// The player appears at x = -5 and the enemy at x = 5.
		RamPlayer			= (GameObject)Instantiate(Resources.Load("Pups/"+playerpups), new Vector3(-5, 0, 1), transform.rotation);
		RamEnemy			= (GameObject)Instantiate(Resources.Load("Pups/"+enemypups), new Vector3(5, 0, 1), transform.rotation);
		
		// The fields are filled right after AddComponent. Unity runs a new component's Start
		// later, before its first Update, so the fighters' Start methods already see these
		// references.
		RamPlayer.AddComponent<RamPlayerController>();
		RamEnemy.AddComponent<RamEnemyController>();
		RamEnemy.AddComponent<jAtack1>();

		RPC					= RamPlayer.GetComponent<RamPlayerController>();
		REC					= RamEnemy.GetComponent<RamEnemyController>();
		
		RPC.self			= RamPlayer;
		REC.self			= RamEnemy;

		RPC.PupsName		= selectedPlayer;
		REC.PupsName		= selectedEnemy;

		RPC.groundCheck		= RamPlayer.GetComponentInChildren<Transform>();
		REC.groundCheck		= RamEnemy.GetComponentInChildren<Transform>();

		// Labels are matched by child order: first player health, second enemy health, third
		// player score.
		TextMesh[] labels	= GetComponentsInChildren<TextMesh>();
		RPC.HealthLabel		= labels[0];
		REC.HealthLabel		= labels[1];
		RPC.ScoreLabel		= labels[2];

		if (StoreController.Data.GameParam.Mode != 0)
			RPC.ScoreLabel.gameObject.SetActive(false);
		else
			RPC.ScoreLabel.gameObject.SetActive(true);

		RPC.HealthLine		= GameObject.Find("player_life_out");
		RPC.EnergyLine		= GameObject.Find("player_energy_out");
		REC.HealthLine		= GameObject.Find("enemy_life_out");
		REC.EnergyLine		= GameObject.Find("enemy_energy_out");

		// The enemy controller passes this target on to its AI components in its Start.
		REC.target			= RPC;

		RPC.Stopped = true;
		REC.Stopped = true;

		// Hands the running score to the new player fighter; DoEndRound copies it back before that
		// fighter is destroyed.
		RPC.SCORE = SCORE;
	}


	/// <summary>
	/// Runs five steps: the round announcement for 2 seconds, then "3", "2", "1" and "FIGHT!" for 1
	/// second each, so the fight starts 6 seconds later. In round 2 the announcer clip is
	/// Sound/Others/round02.
	/// </summary>
	IEnumerator StartCounting()
	{
		// inStartProc stays true for the whole countdown, which stops Update from starting another
		// copy while inStart is still true.
		inStartProc = true;

		for (int q = 0; q < 5; q++)
		{
			AudioClip _aclip = null;
			string _mess = string.Empty;
			float _pause = 1.0f;
			switch (q)
			{
				case (0):
					_aclip = Resources.Load("Sound/Others/round0" + roundNum.ToString(), typeof(AudioClip)) as AudioClip;
					_mess = "Round " + roundNum.ToString();
					_pause = 2.0f;
					break;

				case (1):
					_aclip = Resources.Load("Sound/Others/03", typeof(AudioClip)) as AudioClip;
					_mess = "3";
					_pause = 1.0f;
					break;

				case (2):
					_aclip = Resources.Load("Sound/Others/02", typeof(AudioClip)) as AudioClip;
					_mess = "2";
					_pause = 1.0f;
					break;

				case (3):
					_aclip = Resources.Load("Sound/Others/01", typeof(AudioClip)) as AudioClip;
					_mess = "1";
					_pause = 1.0f;
					break;

				case (4):
					_aclip = Resources.Load("Sound/Others/fight02", typeof(AudioClip)) as AudioClip;
					_mess = "FIGHT!";
					_pause = 1.0f;
					break;

			}

			Message(_mess, new Color(255, 0, 0), _aclip, _pause);
			yield return new WaitForSeconds(_pause);
		}

		inStart = false;
		inStartProc = false;
		InitStart();
	}
	
	
	private void Update () {

		// With timeScale at 0, the WaitForSeconds delays in this class's coroutines stop counting
		// as well.
		if (GameInPause == true)
			Time.timeScale = 0;
		else
			Time.timeScale = 1;

		if (inStart == true && inStartProc == false)
			StartCoroutine(StartCounting());

		// Health at or below zero ends the round. The player is checked first, so if both drop to
		// zero in the same frame the round counts as lost.
		if (RoundEnd == false && inStart == false)
		{
			if (RPC.Health < 0 || RPC.Health == 0)
			{
				//Win Enemy's
				Message("Round LOST", new Color(255, 255, 255));
				SetLoseRound();
				// StartCoroutine runs DoEndRound up to its first yield immediately, so RoundEnd is
				// already true and the check does not fire again next frame.
				StartCoroutine(DoEndRound(RPC));
				RPC.anim.Play("die");
			}
			else if (REC.Health < 0 || REC.Health == 0)
			{
				//Lost Enemy's
				Message("Round WIN", new Color(255, 255, 255));
				SetWinRound();
				StartCoroutine(DoEndRound(REC));
				REC.anim.Play("die");
			}
		}
	}


	/// <summary>
	/// Only rounds 1 to 3 have a flag; any other roundNum records nothing.
	/// </summary>
	private void SetLoseRound()
	{
		switch (roundNum)
		{
			case (1):	round1Win = false;
						break;

			case (2):	round2Win = false;
						break;

			case (3):	round3Win = false;
						break;
		}
	}


	private void SetWinRound()
	{
		switch (roundNum)
		{
			case (1):	round1Win = true;
						break;

			case (2):	round2Win = true;
						break;

			case (3):	round3Win = true;
						break;
		}
	}


	/// <summary>
	/// Must follow SetWinRound or SetLoseRound, because AwardSetImage reads the current round's
	/// flag. It freezes both fighters, waits 5 seconds, then either decides the match or sets up
	/// the next round.
	/// </summary>
	IEnumerator DoEndRound(CharUnit _char)
	{
		AwardSetImage();

		_char.Health = 0;
		_char.HealthLabel.text = "0";
		_char.SetHealthLine();

		if (StoreController.Data.GameParam.Mode == 0)
			RPC.ScoreLabel.text = RPC.SCORE.ToString();

		RPC.MoveAction.STOP();
		REC.MoveAction.STOP();
		RPC.Stop();
		REC.Stop();

		RoundEnd = true;

		// The player fighter is about to be destroyed, so its score is kept here for LoadPups to
		// hand on.
		SCORE = RPC.SCORE;

		yield return new WaitForSeconds(5.0f);

		// After round 3 the match goes to whoever won at least two rounds.
		if (roundNum == 3)
		{
			GameEnd = true;
			if (round1Win && round2Win || round1Win && round3Win || round2Win && round3Win)
				DoWin();
			else
				DoLost();
		}

		// After round 2 the match ends early if both results match: win-win gives victory,
		// loss-loss gives defeat, and a split goes on to round 3. Round 1 never ends the match.
		if (roundNum == 2)
		{
			if (round1Win == round2Win)
			{
				GameEnd = true;
				if (round1Win == true)
					DoWin();
				else
					DoLost();
			}
		}

		// Once the old fighters are destroyed, LoadPups spawns fresh ones. inStart makes Update
		// start the countdown again, and it keeps the health checks off until the countdown ends.
		if (GameEnd == false)
		{
			roundNum++;

			RPC.Health = 0;
			RPC.SetHealthLine();

			REC.Health = 0;
			REC.SetHealthLine();

			RPC.DmgController.Energy = 0;
			RPC.SetEnergyLine();

			REC.DmgController.Energy = 0;
			REC.SetEnergyLine();

			RPC.HitController.BtnS.enabled = false;

			RPC.ScoreLabel.gameObject.SetActive(true);

			DestroyObject(RamPlayer);
			DestroyObject(RamEnemy);

			LoadPups();

			RoundEnd = false;
			inStart = true;
		}
	}


	private void DoWin()
	{
		WINNER = true;
		Message("Victory!", new Color(255, 255, 255), null, 10.0f, false);

		// Spawns 20 fireworks at (0, 2, 0); Random.Range(0, 2) yields 0 or 1, so each one is
		// Salut2 or Salut1.
		for (int q = 0; q < 20; q++)
		{
			int _type = Random.Range(0, 2);
			string _resname = string.Empty;
			if (_type != 0)
				_resname = "Pups/Effects/Salut1";
			else
				_resname = "Pups/Effects/Salut2";
			Instantiate(Resources.Load(_resname), new Vector3(0, 2, 0), transform.rotation);
		}
		StartCoroutine(GoOUT());
	}


	private void DoLost()
	{
		LOSER = true;
		// The loss is counted in the stored settings only in mode 0.
		if (StoreController.Data.GameParam.Mode == 0)
			StoreController.Data.PlayerSett.Losts++;
		
		Message("You LOSE!", new Color(255, 0, 0), null, 10.0f, false);
		StartCoroutine(GoOUT());
	}


	/// <summary>
	/// Loads PromotionScreen 10 seconds after a victory or 5 seconds after a defeat.
	/// </summary>
	IEnumerator GoOUT()
	{
		if (WINNER)
			yield return new WaitForSeconds(10.0f);
		if (LOSER)
			yield return new WaitForSeconds(5.0f);
		Application.LoadLevel("PromotionScreen");
	}


	/// <summary>
	/// Spawns a ScaleText effect, by default at (0, 2, 0) with size 50 and scaling on. It plays
	/// _aclip on that object's AudioSource when one is given, and passes _time to setCount.
	/// </summary>
	private void Message(string _mess, Color _color, AudioClip _aclip = null, float _time = 1.0f, 
					bool _isscale = true, float _x = 0, float _y = 2.0f, float _z = 0, int _size = 50)
	{
		GameObject obj2 = (GameObject)Instantiate(Resources.Load("Pups/Effects/ScaleText"), new Vector3(_x, _y, _z), transform.rotation);
		ScaleText st = obj2.GetComponent<ScaleText>();
		st.SetText(_mess);
		st.isScale = _isscale;
		st.SetColor(_color);
		st.SetSize(_size);
		if (_aclip != null)
		{
			obj2.GetComponent<AudioSource>().clip = _aclip;
			obj2.GetComponent<AudioSource>().Play();
		}
		st.setCount(_time);
	}


	/// <summary>
	/// With _clear set, it empties all three slots. Otherwise each round up to roundNum shows
	/// award1 if won or cancel1 if lost, and round 1 also empties slots 2 and 3.
	/// </summary>
	private void AwardSetImage(bool _clear = false)
	{
		if (_clear == true)
		{
			Award1.GetComponent<SpriteRenderer>().sprite = null;
			Award2.GetComponent<SpriteRenderer>().sprite = null;
			Award3.GetComponent<SpriteRenderer>().sprite = null;
			return;
		}
		if (roundNum == 1)
		{
			if (round1Win == true)
				Award1.GetComponent<SpriteRenderer>().sprite = Resources.Load("Graph/Buttons/award1", typeof(Sprite)) as Sprite;
			else
				Award1.GetComponent<SpriteRenderer>().sprite = Resources.Load("Graph/Buttons/cancel1", typeof(Sprite)) as Sprite;
			Award2.GetComponent<SpriteRenderer>().sprite = null;
			Award3.GetComponent<SpriteRenderer>().sprite = null;
		}
		if (roundNum == 2)
		{
			if (round1Win == true)
				Award1.GetComponent<SpriteRenderer>().sprite = Resources.Load("Graph/Buttons/award1", typeof(Sprite)) as Sprite;
			else
				Award1.GetComponent<SpriteRenderer>().sprite = Resources.Load("Graph/Buttons/cancel1", typeof(Sprite)) as Sprite;
			if (round2Win == true)
				Award2.GetComponent<SpriteRenderer>().sprite = Resources.Load("Graph/Buttons/award1", typeof(Sprite)) as Sprite;
			else
				Award2.GetComponent<SpriteRenderer>().sprite = Resources.Load("Graph/Buttons/cancel1", typeof(Sprite)) as Sprite;
		}
		if (roundNum == 3)
		{
			if (round1Win == true)
				Award1.GetComponent<SpriteRenderer>().sprite = Resources.Load("Graph/Buttons/award1", typeof(Sprite)) as Sprite;
			else
				Award1.GetComponent<SpriteRenderer>().sprite = Resources.Load("Graph/Buttons/cancel1", typeof(Sprite)) as Sprite;
			if (round2Win == true)
				Award2.GetComponent<SpriteRenderer>().sprite = Resources.Load("Graph/Buttons/award1", typeof(Sprite)) as Sprite;
			else
				Award2.GetComponent<SpriteRenderer>().sprite = Resources.Load("Graph/Buttons/cancel1", typeof(Sprite)) as Sprite;
			if (round3Win == true)
				Award3.GetComponent<SpriteRenderer>().sprite = Resources.Load("Graph/Buttons/award1", typeof(Sprite)) as Sprite;
			else
				Award3.GetComponent<SpriteRenderer>().sprite = Resources.Load("Graph/Buttons/cancel1", typeof(Sprite)) as Sprite;
		}
	}


	/// <summary>
	/// Forwards to RPC, which LoadPups replaces each round, so the UI always drives the current
	/// fighter.
	/// </summary>
	public void ButtonLeftRight(int InputAxis)
	{
		RPC.ButtonLeftRight(InputAxis);
	}
	
	public void ButtonUp(bool _def)
	{
		RPC.ButtonUp(_def);
	}
	
	public void ButtonA()
	{
		RPC.ButtonA();
	}
	
	public void ButtonB()
	{
		RPC.ButtonB();
	}
	
	public void ButtonC()
	{
		RPC.ButtonC();
	}
	
	public void ButtonS()
	{
		RPC.ButtonS();
	}
	
	public void ButtonMute()
	{
		// mute starts from its Inspector value and only affects music.
		mute = !mute;

		MuteMusic(mute);
	}

	/// <summary>
	/// The exposed mixer parameter is set to -80 dB to silence the group or 0 dB to restore it. The
	/// choice is also written to PlayerSett, where Start reads it.
	/// </summary>
	public void  MuteMusic(bool _flg)
	{
		if (_flg == true)
			MusicMixer.audioMixer.SetFloat("MyExposedParam", -80);
		else
			MusicMixer.audioMixer.SetFloat("MyExposedParam", 0);
		StoreController.Data.PlayerSett.MuteMusic = _flg;
	}

	public void MuteSound(bool _flg)
	{
		if (_flg == true)
			SoundMixer.audioMixer.SetFloat("MyExposedParam", -80);
		else
			SoundMixer.audioMixer.SetFloat("MyExposedParam", 0);
		StoreController.Data.PlayerSett.MuteSound = _flg;
	}
	
	public void ButtonQuit()
	{
		Application.Quit();
	}
	
	public	void GamePause()
	{
		GameInPause = !GameInPause;
	}

	/// <summary>
	/// Showing the menu pauses the game through the timeScale set in Update; hiding it resumes
	/// play.
	/// </summary>
	public	void ToggleMenu(bool _flg)
	{
		GameInPause = _flg;
		menuPanel.SetActive(_flg);
	}


	public void ToggleMusic()
	{
		MuteMusic(!toggleMusic.isOn);
	}

	public void ToggleSound()
	{
		MuteSound(!toggleSound.isOn);
	}


	public void GoMainMenu()
	{
		Application.LoadLevel("StartMenu");
	}
}
