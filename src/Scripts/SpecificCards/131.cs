/// <summary>
/// Human support ability costing 3 that stays in play as an item and grants stealth to allies on
/// its owner's side. CanCastOnlyOneItem decides whether it can be cast. OnCast sets a two-turn
/// countdown, and OnTurnStart deals 99 damage to this card when the countdown reaches zero.
/// </summary>
public class CoverOfNight : SpecificCard
{
	int turnCountdown;

	public CoverOfNight ()
	{

	}
	
	public override void Init ()
	{
		
		parent.cardName = "Cover of Night";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Support;
		
		parent.castCost = 3;
	}
	
	public override bool CanCast ()
	{
		return CanCastOnlyOneItem();
	}
	
	public override bool CheckHasStealth (QuasaRelCard check)
	{
		// Stealth is given only to allies on this card's side, and only when GameModel allows
		// stealth for that ally.
		if (check.cardType != CardTypeEnum.Ally)
		{
			return false;
		}
		if (check.ownerSide != parent.ownerSide)
		{
			return false;
		}
		
		if (!GameModel.CheckCanUseStealth (check))
		{
			return false;
		}
		
		return true;
	}
	
	public override void OnTurnStart ()
	{
		// Decrements before testing, so starting from 2 the count reaches zero on the second turn
		// start.
		turnCountdown --;
		if (turnCountdown == 0)
		{
			parent.Damage(99);
		}
	}
	
	public override void OnCast ()
	{
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		
		GameModel.AddItem (parent);
		turnCountdown = 2;
		
		BlockInput (1.0f);
	}
	
	public override float AI_ActionScore ()
	{
		if (!CanCast ())
		{
			return -100;
		}
		if (GameModel.EnemyAlliesCount () == 0)
		{
			return -100;
		}
		// The AI plays it only when outnumbered: 1 ally against 3 enemy allies scores 0, and 3
		// against 3 scores -100.
		if (GameModel.AlliesCount () >= GameModel.EnemyAlliesCount ())
		{
			return -100;
		}
		
		return 0;
	}
}
