/*
 * Card that sets the move amount from the number at the end of its cardType name.
 */
using System.Collections;
using System.Linq;

public class SusumuCard : Card
{
	public override IEnumerator CardAction()
	{
		TalentPlanGame.Instance.HideOperations();
		// Takes the text after the last underscore; for example, a name ending _3 gives 3. A value
		// of 0 stops the player instead of opening the dice modal.
		int num = int.Parse(cardType.ToString().Split('_').Last());
		if (num == 0)
		{
			DRAGameMaster.Instance.canMoveAmount = num;
			DRAGameMaster.Instance.lastThrowDiceNumber = DRAGameMaster.Instance.canMoveAmount;
			DRAGameMaster.Instance.Player.DoStop();
		}
		else
		{
			if (num > 6)
			{
				DRAGameMaster.Instance.Player.moveDirectionHint.CalculateNextMovableMasu(num);
			}
			DRAGameMaster.Instance.canMoveAmount = num;
			DRAGameMaster.Instance.lastThrowDiceNumber = DRAGameMaster.Instance.canMoveAmount;
			Browser.ShowModal("ThrowDiceModal?SkipThrowDice=True");
		}
		return base.CardAction();
	}
}
