/*
 * Moves a unit's Rigidbody2D horizontally and feeds the Animator's Speed float. InitFirst must run
 * before any action to cache the CharUnit and Animator. GoLeft and GoRight change velocity by one
 * unit per call up to maxSpeed, and GoStop brakes by one unit per call. STOP halts at once, and
 * Flip mirrors the unit.
 */
using UnityEngine;

public class pelsalix_MoveAction : MonoBehaviour 
{

	public CharUnit CUnit;
	protected Animator UnitAnimator;
	public string Name;


	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	public void InitFirst()
	{
		CUnit = gameObject.GetComponent<CharUnit> ();
		UnitAnimator = gameObject.GetComponent<Animator> ();

	}

	#region Actions

	public void GoLeft ()
	{
		// Defending, hitting or taking damage blocks walking and brakes instead. The sign of Speed
		// depends on facing, not only on direction.
		if (!CUnit.onDefence && !CUnit.onHit && !CUnit.onDamage){
			if (CUnit.isFacingRight)
				UnitAnimator.SetFloat("Speed", 1);
			else
				UnitAnimator.SetFloat("Speed", -1);
			
			float cVel = GetComponent<Rigidbody2D>().velocity.x;
			if (cVel == -1 * CUnit.maxSpeed)
			{
				GetComponent<Rigidbody2D>().velocity = new Vector2(cVel, GetComponent<Rigidbody2D>().velocity.y);
				return;
			}
			// For example, with maxSpeed 3 and velocity -2.5 the step gives -3.5, which is clamped
			// to -3.
			cVel--;
			if (cVel < -1*CUnit.maxSpeed)
			{
				cVel = -1 *CUnit.maxSpeed;
			}
			GetComponent<Rigidbody2D>().velocity = new Vector2(cVel, GetComponent<Rigidbody2D>().velocity.y);
		}
		else {GoStop ();}

		
	}	
	public void GoRight ()
	{
		if (!CUnit.onDefence && !CUnit.onHit && !CUnit.onDamage){
			if (CUnit.isFacingRight)
				UnitAnimator.SetFloat("Speed", -1);
			else
				UnitAnimator.SetFloat("Speed", 1);
			
			float cVel = GetComponent<Rigidbody2D>().velocity.x;
			if (cVel == 1 * CUnit.maxSpeed)
			{
				GetComponent<Rigidbody2D>().velocity = new Vector2(cVel, GetComponent<Rigidbody2D>().velocity.y);
				return;
			}
			cVel++;
			if (cVel > 1*CUnit.maxSpeed)
			{
				cVel = 1 *CUnit.maxSpeed;
			}
			GetComponent<Rigidbody2D>().velocity = new Vector2(cVel, GetComponent<Rigidbody2D>().velocity.y);
		}
		else {GoStop ();}
	
	}

	public void GoStop ()
	{
		float cVel = GetComponent<Rigidbody2D>().velocity.x;
		
		if (cVel == 0) 
		{
			UnitAnimator.SetFloat("Speed", 0);	
			return;
		}
		
		// Steps one unit toward zero without crossing it: 0.4 becomes 0 and -2.5 becomes -1.5.
		// Speed receives this raw value.
		float a = 0;
		if (cVel > 0)
		{
			a = cVel - 1;
			if (a < 0)
			{
				a = 0;
			}
			
		}
		if (cVel < 0)
		{
			a = cVel + 1;
			if (a > 0)
			{
				a = 0;
			}
			
		}
		GetComponent<Rigidbody2D>().velocity = new Vector2(a, GetComponent<Rigidbody2D>().velocity.y);
		UnitAnimator.SetFloat("Speed", a);
	
	}

	public void STOP ()
	{
		GetComponent<Rigidbody2D>().velocity = new Vector2(0, GetComponent<Rigidbody2D>().velocity.y);
		UnitAnimator.SetFloat("Speed", 0);


	}

	public void Flip()
	{
		CUnit.isFacingRight = !CUnit.isFacingRight;
		Vector3 theScale = transform.localScale;
		// Negating scale x mirrors the unit and its children horizontally.
		theScale.x *= -1;
		transform.localScale = theScale;
	}

	#endregion
}
