/*
 * Drives a computer-controlled fighter on top of pelsalix_Algorithm. InitFirst collects three hit
 * components and picks a post-action pause from the game settings. Each Proc call then decides
 * whether to block, walk toward the enemy, fire a special or strike. Every block, special or
 * strike starts the base-class pause, and while it runs Proc only brakes.
 */
using UnityEngine;

public class jAtack1 : pelsalix_Algorithm
{

	public jHit[] Hits;
	public jHit CurrHit;
	private float distX;
	private int hits_count;
	private bool trig;
	private bool enemyTrig;
    private int playerDiff;
	private float  pause;


    // Use this for initialization
    protected  void Start () {

	
	}
	
	// Update is called once per frame
	protected  void Update () {
        base.Update();
	}
	

	public override void InitFirst(ref CharUnit _self, ref CharUnit _target)
	{
		base.InitFirst (ref _self, ref _target);
		hits_count = 3;
		Hits = new jHit[hits_count];
		Hits [0] = Self.GetComponent<jAHit> ();
		Hits [1] = Self.GetComponent<jBHit> ();
		Hits [2] = Self.GetComponent<jCHit> ();
		// Random.Range with ints excludes the upper bound, so the first hit is drawn from indices
		// 0 to 2.
		CurrHit = Hits [Random.Range (0, hits_count)];

        // Mode 0 takes the pause from the selected enemy's settings, and an unmatched name leaves
        // pause at 0. Otherwise difficulty 0, 1 and 2 give 2, 1 and 0.5 seconds, and any other
        // value also leaves 0.
        if (StoreController.Data.GameParam.Mode == 0) {
            switch (StoreController.Data.PlayerSett.EnemySelected)
            {
                case "wolf": pause = StoreController.Data.GameParam.WolfSet.HitPause; break;
                case "ram": pause = StoreController.Data.GameParam.RamSet.HitPause; break;
                case "bear": pause = StoreController.Data.GameParam.BearSet.HitPause; break;
                case "monkey": pause = StoreController.Data.GameParam.MonkeySet.HitPause; break;
                case "tiger": pause = StoreController.Data.GameParam.TigerSet.HitPause; break;
            }
        }
        else
        {
            playerDiff = StoreController.Data.PlayerSett.difficult;
            if (playerDiff == 0) {
                pause = 2f;
            }
            if (playerDiff == 1) {
				pause = 1f;
            } 
			if (playerDiff == 2) {
				pause = .5f;
			}
        }
	}
	


	public override void Proc()
	{
		if (!inPause){
			Self.onDefence = false;
			Self.anim.SetBool ("onDefence", false);
			distX = Enemy.transform.position.x;

			// trig says whether the enemy is in the zone this hit needs. A Trigger other than 1 or
			// 2 keeps the previous value.
			if (CurrHit.Trigger == 1){
				trig = Self.DmgController.EnemyClosed1;
			}

			if (CurrHit.Trigger == 2){
				trig = Self.DmgController.EnemyClosed2;
			}	


			if (Enemy.DmgController.CurrHit != null) {
				if (Enemy.DmgController.CurrHit.Trigger == 1) {
					enemyTrig = Enemy.DmgController.EnemyClosed1;
				}
				if (Enemy.DmgController.CurrHit.Trigger == 2) {
					enemyTrig = Enemy.DmgController.EnemyClosed2;
				}
			} else enemyTrig = false;
			// There is a 20% chance to block, but only while the enemy is mid-hit and its own hit
			// zone is closed.
			if (enemyTrig && Random.Range(0, 100) < 20 && Enemy.onHit) {
				Self.onDefence = true;
				Self.anim.SetBool ("onDefence", true);
				SetPause(pause);
				enemyTrig = false;
				}

			if(!trig)
				{
					Move (distX);
			}else{
                // With full energy, half the time a special replaces the normal strike. It returns
                // before CurrHit is rerolled, so the same hit stays queued.
                if (Self.DmgController.Energy == Self.DmgController.EnergyMax && Random.Range(0, 100) < 50 && !Self.onDefence)
                {
                    {

                        MoveAction.GoStop();
                        HitAction.DoS();
                       

                        SetPause(pause);
                        return;
                    }
                }

				{

					if (!Self.onDefence  && !Self.onHit)
					{
						{
							MoveAction.GoStop();
							HitAction.DoSomeHit(CurrHit, false);
							CurrHit = Hits [UnityEngine.Random.Range (0, hits_count)]; 

							SetPause(pause);
						}

					}

				}
			}
			
		}else{
			MoveAction.GoStop ();
		}
	}




}
