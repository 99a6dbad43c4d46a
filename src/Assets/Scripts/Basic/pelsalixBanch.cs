/*
 * Tracks button-combo chains: Check narrows which jBanch chains still match the buttons pressed so
 * far and returns the matching chain's hit, while Reset re-enables every chain. HitList only wraps
 * a list of hits.
 */
using System.Collections.Generic;
using UnityEngine;

public class HitList
{
	
	public List<jHit> Hits;
	
	public HitList()
	{
		Hits=new List<jHit>();
	}
}





public class BanchList
{
	public List<jBanch> BList;
	public int Size;			//сколько всего
	public int EnabledCount;	//сколько доступно
	
	public BanchList()
	{
		BList=new List<jBanch>();
	}
	
	public void Add(jBanch _banch)
	{
		BList.Add(_banch);
		Size++;
		
		enabledCount();
	}
	
	/// <summary>
	/// Chains whose button at _lvl differs are disabled. When several chains match, the hit from
	/// the last one is returned. For example, a chain {"A","B"} checked with ("B",1) returns
	/// Hits[1] and is then disabled because it has ended.
	/// </summary>
	public jHit Check(string _btn, int _lvl)
	{
		EnabledCount=0;
		jHit _H=null;
		for (int i=0;i<Size;i++)
		{
			if (BList[i].Enabled && BList[i].Size>_lvl)
			{
				if (BList[i].Banch[_lvl]!=_btn)	BList[i].Enabled=false;
				else
				{
					EnabledCount++;
					_H=BList[i].Hits[_lvl];
					
					if (BList[i].Size==_lvl+1) BList[i].Enabled=false;
				}
			}
		}
		return _H;
	}
	
	public void Reset()
	{
		for (int i=0;i<Size;i++)
		{
			BList[i].Enabled=true;
			BList[i].Completed=false;
		}
		EnabledCount=Size;
	}
	
	//количество цепочек доступных в настоящий момент, для вычисления лениво
	private void enabledCount()
	{
		EnabledCount=0;
		for (int i=0;i<Size;i++)
		{
			if (BList[i].Enabled) EnabledCount++;
		}
	}
}
