/*
 * Base for AI controllers. InitFirst must run before anything else to bind both units and the move
 * and hit components. Update counts down the pause set by SetPause, and subclasses override Proc
 * to act.
 */
using UnityEngine;

public class pelsalix_Algorithm : MonoBehaviour 
{


	public CharUnit Self;
	public CharUnit Enemy;
	public string Name;
	
	public bool inPause;
	public float pauseTime;
	public pelsalix_MoveAction MoveAction;
	public pelsalix_HitController HitAction;


	#region Common control methods
	
	public virtual void InitFirst(ref CharUnit _self, ref CharUnit _target)
	{
		
		Self = _self;
		Enemy = _target;
		MoveAction = gameObject.GetComponent<pelsalix_MoveAction> ();

		HitAction = gameObject.GetComponent<pelsalix_HitController> ();
		MoveAction.InitFirst ();
		HitAction.InitFirst ();
	}
	
	
	// Use this for initialization
	protected void Start () 
	{
		
	}
	
	// Update is called once per frame
	protected void Update () {
		
		if (inPause)
		{
			// For example, SetPause(0.5) ends once the summed frame times pass 0.5 s, and
			// pauseTime is then clamped to 0.
			pauseTime -= Time.deltaTime;
			if (pauseTime < 0)
			{
				pauseTime = 0;
				inPause = false;
			}	
		}
		
	}
	
	protected void SetPause(float sec)
	{
		pauseTime = sec;
		inPause = true;
		
	}
	

	protected void Move(float _dst)
	{
		// Target x 3 and own x 5 give -2, so it walks left; equal positions walk right.
		if (_dst - Self.transform.position.x < 0) {
			MoveAction.GoLeft();}
		else{
			MoveAction.GoRight();}
	}
		
	#endregion
	
	#region Proc
	
	public virtual void Proc()
	{
		
	}
	
	#endregion
	
}
