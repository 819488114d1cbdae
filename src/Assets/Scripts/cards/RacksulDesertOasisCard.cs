/*
 * A location that, while active, has each side create a resource at the end of the owner's turn.
 * It also charges each ally not on the owner's side a sustain cost of one resource. On their own
 * turn the opponent may pay 2 to remove the location from the game.
 */
using UnityEngine;

public class RacksulDesertOasisCard : SpecificCard
{
	public override void Init()
	{
		parent.cardName = "Racksul: Desert Oasis";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Unusable;
		parent.cardType = CardTypeEnum.Location;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.castCost = 0;
	}
	
	public override bool CanCast()
	{
		return GameModel.CanCastLocation(2, parent);
	}

	public override void OnCast()
	{
		GameModel.AddLocation(parent);
	}
	
	public override int AbilityCost()
	{
		return GameModel.CurSide() == parent.ownerSide ? 0 : 2;
	}
	
	public override bool CanUseAbility()
	{	
		return !(GameModel.CurSide() == parent.ownerSide);
	}
	
	public override int NumberOfAbilityTargets()
	{
		return 0;
	}
	
	public override void OnUseAbility()
	{
		if (GameModel.CurSide() != parent.ownerSide)
		{
			GameModel.RemoveFromTheGame(parent);
		}
	}

	public override void OnTurnEnd()
	{
		if ((GameModel.CurSide() == parent.ownerSide) && (GameModel.GetActiveLocation() == parent))
		{
			GameModel.CreateResource(parent.ownerSide);
			// With sides 0 and 1, 1 - ownerSide is the other player, so both sides gain one
			// resource.
			GameModel.CreateResource(1 - parent.ownerSide);
		}
	}
	
	public override bool PaySustainCost(QuasaRelCard card)
	{
		if (card.ownerSide == parent.ownerSide)
		{
			return true;
		}
		
		if (card.cardType != CardTypeEnum.Ally)
		{
			return true;
		}
		
		// With no mana left the ally is dealt 99 damage and the sustain fails. Otherwise one
		// resource is spent and availableMana is refreshed, so later sustain checks see the
		// reduced amount.
		if (GameModel.availableMana == 0)
		{
			card.Damage(99, 0.0f, GameModel.GetHero(card), false, false, AttackTypeEnum.None);
			return false;
		}
		
		GameModel.SpendResources(1);
		GameModel.UpdateAvailableMana();
		return true;
	}
}
