using UnityEngine;
using System.Collections.Generic;

public class AscendantOfTheHero : SpecificCard {
	public AscendantOfTheHero()
	{
		
	}
	
	// Override this method to initialize this card
	public override void Init()
	{
		// Card info
		parent.cardName = "Ascendant of the Hero";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		
		// Card type
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 3;
	}
	
	public override bool CanCast()
	{
		return CanCastOnlyOneItem();
	}
	
	private bool dying;
	
	public override void OnCast()
	{
		GameModel.AddItem(parent);
		dying = false;
		
		for(int i = 0; i < GameModel.AlliesCount(); i++)
		{
			QuasaRelCard card = GameModel.GetAlly(i);
			if( card.castCost >= 5 )
			{
				card.UpdateHealth();
				card.UpdateAttack();
			}
		}
	}
	
	public override void OnSummoned(QuasaRelCard card)
	{
		if( card.ownerSide != parent.ownerSide ) // Not owned by the same side
			return;
		
		if( card.cardType != CardTypeEnum.Ally ) // Not an ally
			return;
		
		if( card.castCost < 5 ) // Its cost is less than 5
			return;
		
		card.UpdateHealth();
		card.UpdateAttack();
	}
	
	public override int GetAttackValueChange(QuasaRelCard card)
	{
		if( card.ownerSide != parent.ownerSide ) // Not owned by the same side
			return 0;
		
		if( card.cardType != CardTypeEnum.Ally ) // Not an ally
			return 0;
		
		if( card.castCost < 5 ) // Its cost is less than 5
			return 0;
		
		
		
		if( dying ) // This card is dying, but hasn't left play, so don't gives it the boost
			return 0;
		
		// +1 attack
		return 1;
	}
	
	public override int GetHealthValueChange(QuasaRelCard card)
	{
		if( card.ownerSide != parent.ownerSide ) // Not owned by the same side
			return 0;
		
		if( card.cardType != CardTypeEnum.Ally ) // Not an ally
			return 0;
		
		if( card.castCost < 5 ) // Its cost is less than 5
			return 0;
		
		
		if( dying ) // This card is dying, but hasn't left play, so don't gives it the boost
			return 0;
		
		// +1 health
		return 1;
	}
	
	public override void OnDestroyed(QuasaRelCard card)
	{
		if( card != parent ) // a different card was destroyed
			return;
		
		dying = true;
		
		// Update our values
		for(int i = 0; i < GameModel.AlliesCount(); i++)
		{
			QuasaRelCard ally = GameModel.GetAlly(i);
			if( ally.castCost >= 5 )
			{
				ally.UpdateHealth();
				ally.UpdateAttack();
			}
		}
	}
	
	public override int AbilityCost()
	{
		return 0;
	}
	
	public override bool CanUseAbility()
	{
		if( GetAbilityTargets().Count > 0 )
			return true;
		
		return false;
	}
	
	public override int NumberOfAbilityTargets()
	{
		return 1;
	}
	
	public override List<QuasaRelCard> GetAbilityTargets()
	{
		List<QuasaRelCard> validTargets = new List<QuasaRelCard>();
		
		for(int i = 0; i < GameModel.EnemyItemsCount(); i++)
		{
			QuasaRelCard card = GameModel.GetEnemyItem(i);
			if( card.cardNumber == 116 && card.cardSet == CardSet.Prophecies)
				validTargets.Add(card);
		}
		
		return validTargets;
	}
	
	public override void OnUseAbility()
	{
		targets[0].Damage(99);
	}
}
