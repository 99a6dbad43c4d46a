/*
 * Holds a fighter's health, state flags and stat modifiers, and links the movement, hit, damage,
 * sound and animator components found on its own GameObject. Start fetches those components, runs
 * InitFirst on MoveAction and HitController, then passes SpeedKoef to the animator. Each frame the
 * health number is written to HealthLabel, while SetHealthLine resizes HealthLine when called.
 * Attack_AnimStop and Damage_AnimStop end an attack or hit by clearing the attack and damage flags
 * and moving the unit back to z 1.
 */
using UnityEngine;

public class CharUnit : MonoBehaviour {

    public string MyName;
    public string PupsName;
    public int SCORE = 0;
    public GameObject self;
    public float maxSpeed = 10f;
    public bool Stopped = false;
    public float Health = 1f;
    
    public bool onHit = false;
    public bool onSuperHit = false;
    public bool onDefence = false;
    public bool onDamage = false;
    public bool isFacingRight = false;

    public float HealthKoef = 0f;
    public float DamageKoef = 0f;
    public float SpeedKoef = 0f;
    public int   SuperStabilityKoef = 0;
    public int CritChance;
    
    public int PerksSumm;
  


    public Animator anim;
	public pelsalix_MoveAction MoveAction;
	public pelsalix_HitController HitController;
    public pelsalix_DamageController DmgController;
    public AudioSource unitSound;
    public ConsoleController Console;
	// Use this for initialization
    protected void Start() {
        onDefence = false;
        onDamage = false;
        MoveAction = GetComponent<pelsalix_MoveAction>();
		HitController = GetComponent<pelsalix_HitController> ();
		DmgController = GetComponent<pelsalix_DamageController> ();
		unitSound = GetComponent<AudioSource> ();

		//Инициализация
		MoveAction.InitFirst ();
		HitController.InitFirst ();

        anim = GetComponent<Animator>();
        // Passed once at Start; changing SpeedKoef afterwards does not update the animator by
        // itself.
        anim.SetFloat("SpeedKoef", SpeedKoef);

    }
	
	// Update is called once per frame
	protected void Update () {
        // The cast truncates toward zero, so Health 29.7 shows as 29.
        HealthLabel.text = ((int)Health).ToString();
    }
    
    public void Attack_AnimStop()
    {
		onHit = false;
        onSuperHit = false;
        onDamage = false;
        anim.SetBool ("Damage", false);
        Vector3 pos = transform.position;
        pos.z = 1f;
        transform.position = pos;
    }
    
    public void Damage_AnimStop()
    {
        Attack_AnimStop();
    }



    public float scale_koef;
    public float life_scale;



    public void SetHealthLine()
    {
        Vector3 scale = HealthLine.transform.localScale;
        // Grows as Health falls: with life_scale 1 and scale_koef 0.01, Health 30 gives 0.7 and
        // Health 0 gives 1; only the upper end is clamped.
        scale.x = life_scale - Health * scale_koef;
        if (scale.x > life_scale)
        {
            scale.x = life_scale;
        }
        HealthLine.transform.localScale = scale;
    }

    public TextMesh HealthLabel;
    public GameObject HealthLine;

    public void Stop()
    {
        Stopped = true;
    }

    public virtual void SetEnergyLine()
    {

    }
}
