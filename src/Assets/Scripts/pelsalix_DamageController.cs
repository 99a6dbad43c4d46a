using UnityEngine;

public class pelsalix_DamageController : MonoBehaviour {
	// References to the script that will hold the stats
	private CharUnit unit;
	private pelsalix_HitController HitController;
	private jMirrors DmgReactions;


	// Stats
	// Energy
	public float Energy;
	public float EnergyMax = 100;

	// Variables for the appearance of blood
	private GameObject BL1;
	
	//текущий удар. занесенный для игрока. выставляется в pelsalix_HitController
	public jHit CurrHit;
	
	//список противников с которыми мы в контакте. для вычисления попаданий
	public CharUnit EnemyClosedItem1;
	public CharUnit EnemyClosedItem2;
	public bool EnemyClosed1;
	public bool EnemyClosed2;
	
	


	void Start () 
	{
		unit = GetComponent<CharUnit> ();
		HitController=GetComponent<pelsalix_HitController>();
		DmgReactions=GetComponent<jMirrors>();
		
		CurrHit=gameObject.AddComponent<jHit>();
		
	}


	void Update () 
	{

	} // Update


	public void Do_Attack_Damage()
	{
		bool _crit=false;

		//Каритический удар сделал вычесления
		if (Random.Range(0,100)<unit.CritChance)
		{
			_crit=true;
			// Crit doubles first, then the perk factor applies. Both multiply CurrHit.Damage in
			// place, so repeated calls without resetting it compound.
			CurrHit.Damage*=2;
		}
		
		//коэффициент по перкам
		CurrHit.Damage*=unit.DamageKoef;
			
		if (CurrHit.SelfDamage)
		{
			Vector3 Location=new Vector3(transform.position.x, transform.position.y, -2);
			Instantiate(Resources.Load("Pups/Effects/Flash"),
							Location,transform.rotation);	
			ApplyDamage(CurrHit,unit.onSuperHit,_crit);	
			if (StoreController.Data.GameParam.Mode==0) StoreController.Data.PlayerSett.AntiSuperHits++; //Это был супер-удар по себе. засчитываем стату.
		}
		else
		{
			// Trigger picks the contact slot that takes the hit. The hit lands only while that
			// slot is in contact.
			if (CurrHit.Trigger==1 && EnemyClosed1)
			{
				EnemyClosedItem1.DmgController.ApplyDamage(CurrHit,unit.onSuperHit,_crit);	
				unit.anim.SetBool("Damage",true);
				
				if (StoreController.Data.GameParam.Mode==0)
				{
					StoreController.Data.PlayerSett.Hits+=1;	//просто удар
					if (_crit) StoreController.Data.PlayerSett.Crits+=1;	//крит удар
					if (unit.onSuperHit) StoreController.Data.PlayerSett.SuperHits+=1;	//супер удар
				}
			}
			
			if (CurrHit.Trigger==2 && EnemyClosed2)
			{
				EnemyClosedItem2.DmgController.ApplyDamage(CurrHit,unit.onSuperHit,_crit);	
				unit.anim.SetBool("Damage",true);
								
				if (StoreController.Data.GameParam.Mode==0)
				{
					StoreController.Data.PlayerSett.Hits+=1;	//просто удар
					if (_crit) StoreController.Data.PlayerSett.Crits+=1;	//крит удар
					if (unit.onSuperHit) StoreController.Data.PlayerSett.SuperHits+=1;	//супер удар
				}
			}			
		}
			
	} // Do_Attack_Damage
	
	
	
	//нанести урон тому, с кем мы в контакте в настоящий момент.враг, или аналогично. основной инициатор
  protected void ApplyDamage(jHit _hit, bool _super=false, bool _crit=false) 
	{
		// _D drives health, energy, score and the damage text. Defence sets it to zero.
		float _D=_hit.Damage;		//вычесляем эффект отражения если удар супер, то своим ходом
		//эффект самовоздействия - супер удар по себе
		if (_hit.SelfDamage)
		{
			unit.anim.Play(_hit.TargetAnimName);
			
			// On a self-hit, the opponent in slot 2 only plays its mirror reaction. The damage
			// itself falls on this unit below.
			if (EnemyClosed2)
			{
				jTakeDamage _Mirr;
				if (_super) _Mirr=EnemyClosedItem2.DmgController.DmgReactions.GetSuperMirror(_hit.Name);
				else _Mirr=EnemyClosedItem2.DmgController.DmgReactions.GetMirror(_hit.Name);
			
				EnemyClosedItem2.anim.Play(_Mirr.AnimName);
				EnemyClosedItem2.unitSound.clip=_Mirr.Sound;
				EnemyClosedItem2.unitSound.Play();
				EnemyClosedItem2.onDamage=true;
				
			}
			unit.onDamage=true;
		}		
		else	//обычный эффект 
		{
			
			//отправляем компоненты отражения удара
			jTakeDamage _Mirr;
			if (_super) _Mirr=DmgReactions.GetSuperMirror(_hit.Name);
			else _Mirr=DmgReactions.GetMirror(_hit.Name);
			
			//если защита вкл, урон только анимация
			if (unit.onDefence && !_super)
			{
				_D=0;
				unit.anim.Play("def_dmg1");
			}
			else
			{
				HitController.OnDamage();
				if (!unit.onSuperHit)
				{
					unit.onDamage=true;
					unit.anim.Play(_Mirr.AnimName);
					unit.unitSound.clip=_Mirr.Sound;
					unit.unitSound.Play();	
					unit.onHit=false;
				}
			}


			//вычисление коэффициента перков нанесшего удар
			if (EnemyClosedItem2.MyName=="PLAYER" && StoreController.Data.GameParam.Mode==0)
			{
				// Points scale with the victim's perks over the scorer's. Victim 20 and scorer 40
				// give (20+10)/(40+10)=0.6, so 50 damage scores 30. The +10 keeps a zero perk sum
				// from dividing by zero.
				float _m1=unit.PerksSumm+10;
				float _m2=EnemyClosedItem2.PerksSumm+10;
				float _m=_m1/_m2;
				
				EnemyClosedItem2.SCORE+=(int)(_D*_m);
			}			
			
			// The scorer gains energy equal to the truncated damage, and the victim loses half of
			// it below.
			EnemyClosedItem2.DmgController.EnergyInc((int)_D);
			
			if (StoreController.Data.GameParam.Mode==0)
			{
				if (EnemyClosedItem2.MyName=="PLAYER")
				{
					StoreController.Data.PlayerSett.DamageGiven+=(int)_D;
				}
				else StoreController.Data.PlayerSett.DamageTaken+=(int)_D;
			}
			if (!unit.onSuperHit)
			{
				Vector2 _V;
				float _VX;
				// Knockback goes against this unit's facing. A super hit uses half of TargetMove
				// and a normal hit 0.7 of it.
				if (unit.isFacingRight)	_VX=-1;
				else _VX=1;
				if (_super) _V=new Vector2(_VX*_hit.TargetMove*0.5f,0);
				else _V=new Vector2(_VX*_hit.TargetMove*0.7f,0);
				GetComponent<Rigidbody2D>().velocity=_V;
			}
		}
		
	//Диалог урон - промеждуточное значение, вывод чтобы визуально различать уровни урона.
		if (!unit.onDefence)
		{
			if (_crit)
			{
				Vector3 Location=new Vector3(transform.position.x, transform.position.y+3.5f, -2);
				GameObject CritText = (GameObject)Instantiate(Resources.Load("Pups/Effects/CritDamage"),Location,transform.rotation);	
				CritText.GetComponent<CritDamage>().SetValue((int)_D);
			}
			else
			{
				Vector3 Location=new Vector3(transform.position.x, transform.position.y+3.5f, -2);
				GameObject DamageText = (GameObject)Instantiate(Resources.Load("Pups/Effects/HealthFly"),Location,transform.rotation);	
				DamageText.GetComponent<HealthFly>().SetValue((int)_D);
			}
		}
		
		// Health is not clamped here and can go below zero.
		unit.Health -= _D;
		
		EnergyDec(_D*0.5f);
		
		
		unit.SetHealthLine();


		//просто дрожание
		if (_super)
		{
			CameraEffects _Cam = GameObject.Find("Main Camera").GetComponent<CameraEffects> ();
			_Cam.StartEf ();
		}
		
		//Эффект появления крови
		if (!unit.onDefence)
		{
			Vector3 Location=new Vector3(transform.position.x, transform.position.y, Random.Range(-2f,3f));
			
			if (unit.isFacingRight)
			{
	            Location.x += (-1-Random.Range(-1f,1f));
            	Location.y += (1+Random.Range(-1f,1f));
			}
			else
			{
        		Location.x += (1+Random.Range(-1f,1f));
            	Location.y += (1+Random.Range(-1f,1f));
			}
			// The integer Random.Range excludes its maximum, so _R is 1 to 3, one per blood
			// prefab.
			int _R=Random.Range(1,4);
			if (_R==1)
			{
				BL1 = (GameObject)Instantiate(Resources.Load("Pups/Effects/Blood1"), Location, transform.rotation);	
			}
			if (_R==2)
			{
				BL1 = (GameObject)Instantiate(Resources.Load("Pups/Effects/Blood2"), Location, transform.rotation);	
			}
			if (_R==3)
			{
				BL1 = (GameObject)Instantiate(Resources.Load("Pups/Effects/Blood3"), Location, transform.rotation);	
			}
		
			//Потом переворачиваем их, т.к. анимация летит вправо
			if (unit.isFacingRight)
			{
				Vector3 theScale = BL1.transform.localScale;
					theScale.x *= -1;
				BL1.transform.localScale = theScale;
				}
		}
	} // ApplyDamage



	public float EnergyInc(float _e)
	{
		// Energy does not grow while BtnS is enabled or during a super hit. At the cap it is
		// clamped, and only the player gets the super button.
		if(!HitController.BtnS.enabled && !unit.onSuperHit) Energy+=_e;
		
		if (Energy>=EnergyMax)
		{
			Energy=EnergyMax;
			if (unit.MyName=="PLAYER") HitController.ShowSuperButton();
		}		
		unit.SetEnergyLine();
		return Energy;
	}
	
	
	public float EnergyDec(float _e)
	{
		// Energy stays frozen while BtnS is enabled and never drops below zero.
		if(!HitController.BtnS.enabled)	Energy-=_e;
		if (Energy<0.0f) Energy = 0;
		unit.SetEnergyLine();
		return Energy;
	}
}
