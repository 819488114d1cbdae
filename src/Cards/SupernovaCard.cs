/*
 * Defines a Mage ability that deals 5 fire damage to both heroes and every ally on either side,
 * then discards itself. Its AI score weighs the board value lost on each side and low hero health,
 * then divides by cast cost.
 */
using UnityEngine;

public class SupernovaCard : SpecificCard
{	
	// Set up the card's upcast and visual attributes
	public override void Init()
	{
		parent.cardName 		= "Supernova";
		parent.rarity			= RarityEnum.Uncommon;
		parent.usableBy			= UsableBy.Mage;
		parent.cardType			= CardTypeEnum.Ability;
		parent.castCost			= 5;
	}
	
	public override void OnCast()
	{
		MoveToCastPosition();
		DoEffect("sfx/SuperNovaMage", null, 12f);
		
		// Deal 5 damage on all cards
		GameModel.GetHero().Damage(5, 10, GameModel.GetHero(), false, false, AttackTypeEnum.Fire);
		GameModel.GetEnemyHero().Damage(5, 10, GameModel.GetHero(), false, false, AttackTypeEnum.Fire);
		for (int i = 0; i < GameModel.AlliesCount(); i++)
		{
			GameModel.GetAlly(i).Damage(5, 10, GameModel.GetHero(), false, false, AttackTypeEnum.Fire);
		}
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
		{
			GameModel.GetEnemyAlly(i).Damage(5, 10, GameModel.GetHero(), false, false, AttackTypeEnum.Fire);
		}
		
		MoveCastCardToGraveyard();
	}
	
	public override float AI_ActionScore ()
	{
		int result = 0;
		QuasaRelCard card;
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
		{
			card = GameModel.GetEnemyAlly(i);
			// Each ally counts at least 4 health times its cost: a 2-health, 3-cost enemy adds 12,
			// and a 6-health one adds 18.
			result += Mathf.Max(4, card.curHealth) * card.castCost;
		}
		for (int i = 0; i < GameModel.AlliesCount(); i++)
		{
			card = GameModel.GetAlly(i);
			result -= Mathf.Max(4, card.curHealth) * card.castCost;
			if (card.CanAttack() )
			{				
				result -= 100; // 100 points if you take that card off the board
			}
		}
		
		card = GameModel.GetEnemyHero();
		if (card.curHealth <= 5) result += 100;
		card = GameModel.GetHero();
		// The own-hero penalty outweighs the enemy-hero bonus because the card damages both heroes
		// equally.
		if (card.curHealth <= 5) result -= 200;
		
		// For example, a raw result of 40 with cost 5 scores 8.
		float finalScore = (float)result / (float)parent.castCost;
		
		return finalScore;
	}
	
}
