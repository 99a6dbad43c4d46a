/*
 * Drives the human-controlled fighter. Start derives combat coefficients from the player's stored
 * perk levels, using the same formulas as the enemy, and sizes the health and energy bars. Each
 * physics step turns keyboard or on-screen input into movement. Each frame handles defence on the
 * space key and refreshes the score label in mode 0. Input is ignored while Stopped is set.
 */
using UnityEngine;

public class RamPlayerController : CharUnit {
	
	private	bool			isGrounded;				// CHECKING GROUND
	public	Transform		groundCheck;
	public	LayerMask		whatIsGround;

	private	int				movement;				// MOVING

	public	GameObject		EnergyLine;

	public	float			en_scale_koef;
	public	float			en_scale;

// -------

	public	TextMesh		ScoreLabel;

	private float groundRadius = 0.2f;

	protected void Start () 
	{
		PerksSumm			= StoreController.Data.PlayerSett.PrHealth + StoreController.Data.PlayerSett.PrSpeed + StoreController.Data.PlayerSett.PrDamage + StoreController.Data.PlayerSett.PrSuper + StoreController.Data.PlayerSett.PrCrit;
		HealthKoef			= StoreController.Data.PlayerSett.PrHealth;
		SpeedKoef			= 1 + StoreController.Data.PlayerSett.PrSpeed * 0.08f;
		DamageKoef			= 1 + StoreController.Data.PlayerSett.PrDamage * 0.1f;
		SuperStabilityKoef	= 80 + StoreController.Data.PlayerSett.PrSuper * 5;
		CritChance			= 30 + StoreController.Data.PlayerSett.PrCrit * 5;

		base.Start();

		MyName 				= "PLAYER";
		// Turns the fighter to face right, toward the enemy that Player spawns on the right.
		MoveAction.Flip();
		isFacingRight		= true;
		Health				= 500 + 100 * HealthKoef;
		life_scale			= HealthLine.transform.localScale.x;
		scale_koef			= life_scale / Health;
		SetHealthLine();

		en_scale			= EnergyLine.transform.localScale.x;
		en_scale_koef		= en_scale / DmgController.EnergyMax;
		SetEnergyLine();
	}
	
	void FixedUpdate()
	{
		if (Stopped == true)
			return;

		float _key = Input.GetAxis("Horizontal");
		// An on-screen direction set by ButtonLeftRight overrides the keyboard axis. Otherwise any
		// positive axis value moves right and any negative one moves left.
		if (movement != 0)
			_key = movement;

		if (_key == 0)
		{
			MoveAction.GoStop();
			return;
		}
		
		if (_key > 0)
		{
			MoveAction.GoRight();
			return;
		}
		
		if (_key < 0)
		{
			MoveAction.GoLeft();
			return;
		}
	}
	
	protected void Update () {

		if (Stopped == true)
			return;

		if (Input.GetKeyDown(KeyCode.Space))
			ButtonUp(true);
		if (Input.GetKeyUp(KeyCode.Space))
			ButtonUp(false);

		base.Update();

		if (StoreController.Data.GameParam.Mode == 0)
			ScoreLabel.text = SCORE.ToString();
	}
	
	public void ButtonLeftRight(int InputAxis)
	{
		movement = InputAxis;
	}
	
	/// <summary>
	/// Pressing passes true and releasing passes false, so defence and the animator's onDefence
	/// flag last only while the button or space key is held.
	/// </summary>
	public void ButtonUp(bool _def)
	{
		onDefence = _def;
		anim.SetBool("onDefence", _def);
	}
	
	public void ButtonA()
	{
		if (Stopped == true)
			return;
		HitController.DoA();
	}
	
	public void ButtonB()
	{
		if (Stopped == true)
			return;
		HitController.DoB();
	}
	
	public void ButtonC()
	{
		if (Stopped == true)
			return;
		HitController.DoC();
	}
	
	public void ButtonS()
	{
		if (Stopped == true)
			return;
		HitController.DoS();
	}

	public void ButtonQuit()
	{
		Application.Quit();
	}

	public override void 	SetEnergyLine()
	{
		// Same bar rule as the enemy: full width at zero energy, zero width at EnergyMax.
		Vector3 vec = EnergyLine.transform.localScale;
		vec.x = en_scale - DmgController.Energy * en_scale_koef;
		EnergyLine.transform.localScale = vec;
	}
}
