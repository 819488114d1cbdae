/*
 * Gives each ally on the caster's side +2 attack until the start of the caster's next turn. OnCast
 * puts the card into play as an item and refreshes ally attack, which reads the bonus from
 * GetAttackValueChange. OnSummoned refreshes allies that arrive later. When the card is killed,
 * the killed flag is set first so the refresh that follows drops the bonus, and OnTurnStart
 * destroys the card on its owner's turn.
 */
using UnityEngine;
using TranslateSystem;

public class FullMoonCard : SpecificCard
{
	private bool killed;

	public override void Init ()
	{
		parent.cardName = "Full Moon";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Support;
		parent.castCost = 4;
	}

	public override bool CanCast ()
	{
		for ( int i = 0 ; i < GameModel.ItemsCount() ; i++ )
		{
			// Casting is refused while any item with card number 117 in Set0 is in play.
			if ( GameModel.GetItem( i ).cardNumber == 117 && GameModel.GetItem( i ).cardSet == CardSet.Set0 )
			{
				return false;
			}
		}

		return true;
	}

	public override bool CanBeDamaged( QuasaRelCard check )
	{
		if ( check == GameModel.GetHero( parent ) )
		{
			// Because it doesn't affect the hero.
			return false;
		}

		return true;
	}

	public override void OnCast ()
	{
		killed = false;

		GameModel.AddItem( parent );

		for ( int i = 0 ; i < GameModel.AlliesCount() ; i++ )
		{
			QuasaRelCard ally = GameModel.GetAlly( i );
			ally.UpdateAttack();
		}
	}

	public override void OnSummoned ( QuasaRelCard card )
	{
		if ( card.ownerSide == parent.ownerSide )
		{
			card.UpdateAttack();
		}
	}

	public override void OnKilled ()
	{
		killed = true;

		int saved = GameModel.CurSide();
		// Switches to the owner's side so the ally loop below walks the owner's allies, then
		// restores the saved side afterwards.
		GameModel.SetCurSide( parent.ownerSide );

		for ( int i = 0 ; i < GameModel.AlliesCount() ; i++ )
		{
			QuasaRelCard ally = GameModel.GetAlly( i );
			ally.UpdateAttack();
		}

		GameModel.SetCurSide( saved );
	}

	public override void OnTurnStart ()
	{
		if ( GameModel.CurSide() != parent.ownerSide )
		{
			return;
		}

		parent.DestroyCard();
	}

	public override int GetAttackValueChange( QuasaRelCard card )
	{
		if ( killed )
		{
			return 0;
		}

		if ( card.ownerSide != parent.ownerSide )
		{
			return 0;
		}

		if ( card.cardType != CardTypeEnum.Ally )
		{
			return 0;
		}

		return 2;
	}

	public override float AI_ActionScore ()
	{
		int numDamagable = 0;

		for ( int i = 0 ; i < GameModel.AlliesCount() ; i++ )
		{
			QuasaRelCard card = GameModel.GetAlly( i );

			if ( card.isEffectivelyExhausted() || !card.CanAttack() )
			{
				continue;
			}

			numDamagable++;
		}

		if ( numDamagable == 0 )
		{
			return -100;
		}

		// Scores two thirds of the allies ready to attack, so three such allies give 2.
		float ret = (float)numDamagable * 2f;

		ret = ret / 3f;

		return ret;
	}
}
