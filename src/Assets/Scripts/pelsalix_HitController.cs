using System;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Hits of one unit: plain A, B and C, chains and supers. The chain level only lives for 1.5 s
/// after each hit.
/// </summary>
public class pelsalix_HitController : MonoBehaviour
{
//Собственно все удары и параметры для них.
//ссылки обязательные
//-------------------
	public CharUnit CUnit;
	private Animator UnitAnimator;
	private AudioSource UnitSound;
//-------------------
//параметры для контроля хита с учетом времени, уровня. имя последнего удара, чтобы понять можно ли продолжать цепочку
	private bool inTime;
	private float countTime;
	private int hitLevel;
//удары. их наповнять нужно при инициализации. получать ссылки на на компаненты
	public jHit AHit;
	public jHit BHit;
	public jHit CHit;
	

	private BanchList Banch_list;
	private jHit SuperHit;		//висит ли сейчас супер
//////////////////////////////
	private jHit _hit;		//временный



	private HitList buttonSGood_list;
	private HitList buttonSBad_list;

	public Image BtnS;
	
	public void InitFirst()
	{
		CUnit  = GetComponent<CharUnit>();
		UnitSound = GetComponent<AudioSource>();
		UnitAnimator = GetComponent<Animator>();
		
		AHit = CUnit.GetComponent<jAHit>();
		BHit = CUnit.GetComponent<jBHit>();
		CHit = CUnit.GetComponent<jCHit>();
		
		
		buttonSGood_list=new HitList();
		buttonSBad_list=new HitList();
		
		// A super with SelfDamage always goes to the bad list. Any other super goes to the good
		// list when Enabled, and always for a unit named "ENEMY".
		jSuperHit[] _ss= CUnit.GetComponents<jSuperHit>();
		foreach (jSuperHit _H in _ss)
		{
			if (_H.SelfDamage) buttonSBad_list.Hits.Add(_H);
			else if (_H.Enabled || CUnit.MyName=="ENEMY") buttonSGood_list.Hits.Add(_H);
		}
		
		//создание листа цепочек. тут нужно достать из удара, функции под какие он должен вызываться.
		Banch_list=new BanchList();
		jBanch[] _bs= CUnit.GetComponents<jBanch>();
		foreach ( jBanch _b in _bs)
		{
			Banch_list.Add(_b);
		}
		
		
	}

#region init
	void Start () 
	{
		BtnS=GameObject.Find("CharUnits").GetComponent<Player>().SuperButton;
		SuperHit=null;
	
	

		_hit=new jHit();
	}
#endregion

	void Update () 
	{
		//проверяем время - по истечении сбрасываем уровень цепочки
		if (inTime) countTime-=Time.deltaTime;
		// This is checked apart from inTime, so the negative countTime set by OnDamage drops the
		// chain on the next frame even after the window has closed.
		if(countTime<0f)
		{
			countTime=0;
			inTime=false;
			hitLevel=0;
		}
	}

	//время в котором по нажатию будет считать удар =1.5сек
	private void setCount(float sec)
	{
		countTime=sec;
		inTime=true;
	}
	
	//вызывается при получении урона. ограничивает время удара по отпусканию кнопки. прервать удар если снова 
	public void OnDamage()
	{
		// Below zero, so the next Update resets the chain level to 0.
		countTime=-1f;
	}

	


//вызываются кнопками в зависимости от того, что нажато.модификаторы щтраф\без штрафа, должны прилетать в самом ударе
	//(Hit или SuperHit), и вычислять как расчитывать урон
	
	
	private void DoHit(string _btn) {
		if (!CUnit.onHit)
		{
			//действия если время еще не ушло. . .  проверка по цепочкам. по времени.если все залочили сработал и конец
			_hit=null;
			// The level rises only while the window is open. The first press after a lapse stays
			// at level 0 through the reset below.
			if (inTime && Banch_list.EnabledCount!=0)
			{
				hitLevel++;
				_hit=Banch_list.Check(_btn,hitLevel);
			}
			// When no chain matched or no window was open, the chain restarts and the button's own
			// hit is used.
			if (_hit==null)
			{
				hitLevel=0;
				Banch_list.Reset();
			
				if (_btn=="A") _hit=AHit;
				if (_btn=="B") _hit=BHit;
				if (_btn=="C") _hit=CHit;
			}
			
			SetCurrentHit(_hit);				//обновляем sbi
		
			UnitSound.clip=_hit.HitSound;	UnitSound.Play();
			UnitAnimator.Play(_hit.AnimName);
			CUnit.onHit=true;
			// A press within 1.5 s may continue a chain. A later press starts over.
			setCount(1.5f);
			
			Vector3 pos=CUnit.transform.position;pos.z=0.9f;CUnit.transform.position=pos;
		}
		
	}

	//вызывается кнопками по условию

	public void DoA()
	{
		if(!CUnit.onDefence && !CUnit.onHit && !CUnit.onDamage)	DoHit("A");
	}	
	
	public void DoB()
	{
		if(!CUnit.onDefence && !CUnit.onHit && !CUnit.onDamage)	DoHit("B");
	}

	public void DoC()
	{
		if(!CUnit.onDefence && !CUnit.onHit && !CUnit.onDamage)	DoHit("C");
	}

	
	//супер удар
	public void DoS()
	{
		if (CUnit.onDefence 
			|| CUnit.onHit 
			|| CUnit.onDamage)	return;
		if (buttonSGood_list.Hits.Count==0) 	return;
		if (CUnit.DmgController.Energy<CUnit.DmgController.EnergyMax) return;
		
		
		
		//Проверка на доску
		if (buttonSBad_list.Hits.Count>0)
		{
			// Random.Range over ints never returns 100, so the roll is 0..99. Koef 100 never picks
			// the bad list, koef 0 always does, and koef 80 picks it about one time in five.
			if (UnityEngine.Random.Range(0,100)<100-CUnit.SuperStabilityKoef)
			{
				SuperHit=buttonSBad_list.Hits[UnityEngine.Random.Range(0,buttonSBad_list.Hits.Count)];
				print("bad variant:-)");
			}
			else	SuperHit=buttonSGood_list.Hits[UnityEngine.Random.Range(0,buttonSGood_list.Hits.Count)];
		}
		else	SuperHit=buttonSGood_list.Hits[UnityEngine.Random.Range(0,buttonSGood_list.Hits.Count)];
		
		SetCurrentHit(SuperHit);
		
		UnitAnimator.Play(SuperHit.AnimName);
		UnitSound.clip=SuperHit.HitSound;	UnitSound.Play();
		
		
		CUnit.onHit=true;
		CUnit.onSuperHit=true;
		
		// A super breaks any chain in progress.
		hitLevel=0;
		Banch_list.Reset();
		

		BtnS.enabled=false; //прячем кнопку
		// Energy goes back to 0, so the next super needs EnergyMax again.
		CUnit.DmgController.Energy=0;
		
		CUnit.SetEnergyLine();
	}
	
	//нажатия кнопок имеют определенные удары, а бот- произвольные, они им получили команду, просто прогнали хит
	//_chit соперник был оглущен. можно атаковать несмотря на статус=1
	public void DoSomeHit(jHit _hit,bool _chit=false)
	{
		// With _chit set, the state checks are skipped. In either case the chain level and its
		// window are left as they were.
		if (!_chit)
		{
			if( CUnit.onDefence
			|| CUnit.onHit	
			|| CUnit.onDamage)	return;	
		}		
		SetCurrentHit(_hit);		//обновляем sbi
		//вызываем анимацию, сопровождением со звуком
		UnitSound.clip=_hit.HitSound;	UnitSound.Play();
		UnitAnimator.Play(_hit.AnimName);
				
		//блокируем на следующий удар
		CUnit.onHit=true;		
	}


	//финкция вызова кнопки
	public void ShowSuperButton()
	{
		if (buttonSGood_list.Hits.Count==0) 	return;
		BtnS.enabled=true;
	}
	
	
	//функция переносит данные из текущего удара в объекты, на которых высчитывается урон
	private void SetCurrentHit(jHit _ht)
	{
		// Fields are copied one by one, so CurrHit stays the same object and only its values
		// change.
		CUnit.DmgController.CurrHit.Name=_ht.Name;
		CUnit.DmgController.CurrHit.Trigger=_ht.Trigger;
		CUnit.DmgController.CurrHit.Damage=_ht.Damage;
		CUnit.DmgController.CurrHit.AnimName=_ht.AnimName;
		CUnit.DmgController.CurrHit.TargetAnimName=_ht.TargetAnimName;
		CUnit.DmgController.CurrHit.TargetMove=_ht.TargetMove;
		CUnit.DmgController.CurrHit.SelfDamage=_ht.SelfDamage;
		CUnit.DmgController.CurrHit.HitSound=_ht.HitSound;
			
	}
}
