/*
 * Deals 99 damage, with the player's hero as source, to the highest-attack ally on either side,
 * then sends itself to the graveyard.
 */
using UnityEngine;

public class TheHarderTheyFall : SpecificCard
{
	public TheHarderTheyFall()
	{
	}

	public override void Init ()
	{
		parent.cardName = "The Harder They Fall";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.castCost = 4;
	}

	public override bool CanCast ()
	{
		return GameModel.AlliesCount(null) > 0 || GameModel.EnemyAlliesCount(null) > 0;
	}

	public override void OnCast ()
	{
		QuasaRelCard target = null;
		// Starting below any attack means the first ally scanned is taken; strict > keeps the
		// earlier card on ties, so own allies beat enemy ones.
		int cost = -999;
		for(int i=0; i<GameModel.AlliesCount(null); i++)
		{
			QuasaRelCard card = GameModel.GetAlly(i);
			if(card.attack > cost)
			{
				target = card;
				cost = card.attack;
			}
		}
		for(int i=0; i<GameModel.EnemyAlliesCount(null); i++)
		{
			QuasaRelCard card = GameModel.GetEnemyAlly(i);
			if(card.attack > cost)
			{
				target = card;
				cost = card.attack;
			}
		}
		if(target != null)
		{
			target.Damage(99, 0.5f, GameModel.GetHero());
		}
		MoveCastCardToGraveyard();
	}

	

}
