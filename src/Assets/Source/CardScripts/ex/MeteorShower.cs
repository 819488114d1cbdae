/*
 * Deals 3 fire damage to one chosen enemy ally with the hero as source. It then sets every enemy
 * ally on fire, the target included.
 */
using System.Collections.Generic;
using UnityEngine;

public class MeteorShower : SpecificCard
{
	public MeteorShower()
	{
	}
	
	public override void Init()
	{
		parent.cardName = "Meteor Shower";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 4;
	}
	
	public override int NumberOfTargets()
	{
		return 1;
	}
	
	public override List<QuasaRelCard> GetTargets()
	{
		return GetTargets_EnemyAllies();
	}
	
	public override bool CanCast()
	{
		return GetTargets().Count > 0;
	}
	
	public override void OnCast()
	{
		// The card goes to the graveyard before any of its effects resolve.
		MoveCastCardToGraveyard();
		
		targets[0].Damage(3, 0, GameModel.GetHero(), false, false, AttackTypeEnum.Fire);

		// The enemy count is re-read on each pass, so the loop covers whatever the list holds
		// after the 3 damage.
		for(int i = 0; i < GameModel.EnemyAlliesCount(); i++)
		{
			QuasaRelCard c = GameModel.GetEnemyAlly(i);
			c.SetOnFire(GameModel.GetHero());
		}
	}
}
