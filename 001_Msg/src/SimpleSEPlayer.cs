/*
 * Plays sound effects by name and remembers the last one so StopSE stops it.
 */
using UnityEngine;

public class SimpleSEPlayer : MonoBehaviour
{
	private string target;

	public void PlaySE(string TargetSE)
	{
		AudioSystem.PlaySe(TargetSE);
		target = TargetSE;
	}

	public void StopSE()
	{
		if (target != null)
		{
			AudioSystem.StopSe(target);
		}
	}
}
