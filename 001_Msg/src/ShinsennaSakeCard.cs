/*
 * Card whose action just returns the base Card action unchanged.
 */
using System.Collections;

public class ShinsennaSakeCard : Card
{
	public override IEnumerator CardAction()
	{
		return base.CardAction();
	}
}
