/*
 * Sets up and drives the computer-controlled fighter. Start turns stored perk levels, or fixed
 * defaults outside mode 0, into combat coefficients and sizes the health and energy bars. It then
 * hands this unit and its target to every attached pelsalix_Algorithm. While not stopped, physics
 * steps run the first algorithm and frames run the shared CharUnit update.
 */
using UnityEngine;

public class RamEnemyController : CharUnit {
	
	private	bool			isGrounded;				// CHECKING GROUND
	public	Transform		groundCheck;
	public	LayerMask		whatIsGround;
	public 	CharUnit		target;
	
	private	int				movement;				// MOVING

	private	jAtack1			AI;						// THIS IS CLASSIC ATACK AI
	public	pelsalix_Algorithm[]	AIS;

	public	GameObject		EnergyLine;

	public	float			en_scale_koef;
	public	float			en_scale;

// -------

	private		float		groundRadius = 0.2f;

	protected void Start () 
	{

		if (StoreController.Data.GameParam.Mode == 0) 
		{
			int h = 0;	// HEALTH
			int s = 0;	// SPEED
			int d = 0;	// DAMAGE
			int ss = 0;	// SUPER STABILITY
			int c = 0;	// CRITICAL CHANCE
			switch (PupsName)
			{
				case ("wolf"):
					h = StoreController.Data.GameParam.WolfSet.Health;
					s = StoreController.Data.GameParam.WolfSet.Speed;
					d = StoreController.Data.GameParam.WolfSet.Damage;
					ss = StoreController.Data.GameParam.WolfSet.Super;
					c = StoreController.Data.GameParam.WolfSet.Crit;
					break;
				case ("ram"):
					h = StoreController.Data.GameParam.RamSet.Health;
					s = StoreController.Data.GameParam.RamSet.Speed;
					d = StoreController.Data.GameParam.RamSet.Damage;
					ss = StoreController.Data.GameParam.RamSet.Super;
					c = StoreController.Data.GameParam.RamSet.Crit;
					break;
				case ("bear"):
					h = StoreController.Data.GameParam.BearSet.Health;
					s = StoreController.Data.GameParam.BearSet.Speed;
					d = StoreController.Data.GameParam.BearSet.Damage;
					ss = StoreController.Data.GameParam.BearSet.Super;
					c = StoreController.Data.GameParam.BearSet.Crit;
					break;
				case ("monkey"):
					h = StoreController.Data.GameParam.MonkeySet.Health;
					s = StoreController.Data.GameParam.MonkeySet.Speed;
					d = StoreController.Data.GameParam.MonkeySet.Damage;
					ss = StoreController.Data.GameParam.MonkeySet.Super;
					c = StoreController.Data.GameParam.MonkeySet.Crit;
					break;
				case ("tiger"):
					h = StoreController.Data.GameParam.TigerSet.Health;
					s = StoreController.Data.GameParam.TigerSet.Speed;
					d = StoreController.Data.GameParam.TigerSet.Damage;
					ss = StoreController.Data.GameParam.TigerSet.Super;
					c = StoreController.Data.GameParam.TigerSet.Crit;
					break;
			}

			HealthKoef			= h;
			// For example, speed 3, damage 2, super 1 and crit 2 give SpeedKoef 1.24, DamageKoef
			// 1.2, SuperStabilityKoef 85 and CritChance 40. A name matching no case leaves every
			// level at 0.
			SpeedKoef			= 1 + s * 0.08f;
			DamageKoef			= 1 + d * 0.1f;
			SuperStabilityKoef	= 80 + ss * 5;
			CritChance			= 30 + c * 5;
			PerksSumm			= h + s + d + ss + c;
		}
		else 
		{
			HealthKoef			= 0;
			SpeedKoef			= 1.0f;
			DamageKoef			= 1.0f;
			SuperStabilityKoef	= 80;
			CritChance			= 10;
		}

		base.Start();

		isFacingRight		= false;
		MyName				= "ENEMY";
		// Health is 500 plus 100 per health level, so level 2 gives 700. scale_koef is the bar
		// width per health point, taken from the bar's starting width.
		Health				= 500 + 100 * HealthKoef;
		life_scale			= HealthLine.transform.localScale.x;
		scale_koef			= life_scale / Health;
		SetHealthLine();

		en_scale			= EnergyLine.transform.localScale.x;
		en_scale_koef		= en_scale / DmgController.EnergyMax;
		SetEnergyLine();

		maxSpeed			= 5f;
		movement			= 0;

		CharUnit comp		= GetComponent<CharUnit>();
		AIS					= GetComponents<pelsalix_Algorithm>();
		// Every algorithm is initialised, but FixedUpdate only runs the one at index 0.
		foreach (pelsalix_Algorithm iAIS in AIS)
			iAIS.InitFirst(ref comp, ref target);
	}

	void FixedUpdate()
	{
		if (Stopped == false)
			AIS[0].Proc();
	}
	
	protected void Update () {

		if (Stopped == true)
			return;

		base.Update();
	}

	/// <summary>
	/// The bar shrinks as energy grows: it has its full starting width at zero energy and zero
	/// width at EnergyMax.
	/// </summary>
	public override void 	SetEnergyLine()
	{
		Vector3 vec = EnergyLine.transform.localScale;
		vec.x = en_scale - DmgController.Energy * en_scale_koef;
		EnergyLine.transform.localScale = vec;
	}

}
