/*
 * Attaches to the hero. At each turn start, while the hero has no allies and is below maximum
 * health, it heals the hero by passing -2 to Damage. CanCast refuses the cast when the hero
 * already carries card 119 from Set0.
 */
using UnityEngine;
using TranslateSystem;

public class LoneWolfCard : SpecificCard
{
	public int turnCount = 0;

	public override void Init ()
	{
		parent.cardName = "Lone Wolf";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 4;
	}

	public override int NumberOfTargets()
	{
		return 0;
	}

	public override bool CanCast ()
	{
		QuasaRelCard hero = GameModel.GetHero();
		for ( int i = 0 ; i < hero.attachedCards.Count ; i++ )
		{
			if ( hero.attachedCards[ i ].cardNumber == 119 && hero.attachedCards[ i ].cardSet == CardSet.Set0 )
			{
				return false;
			}
		}
		return true;
	}

	public override void OnCast()
	{
		QuasaRelCard hero = GameModel.GetHero();
		hero.AttachCard( parent );
	}

	public override void OnTurnStart()
	{
		if ( GameModel.AlliesCount() == 0 && GameModel.GetHero().curHealth < GameModel.GetHero().maxHealth )
		{
			GameModel.GetHero().Damage( -2, 0.2f, GameModel.GetHero() );
		}
	}
}
