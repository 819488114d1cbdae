/*
 * Crystal Shards is a 2-cost neutral artifact with 4 durability and usableByAnyone set, offering a
 * 1-cost ability while the hand is below its maximum size. Each use moves the top card of the
 * active side's deck to the graveyard and raises the discard event. If that deck is empty, the
 * hero returned by GetHero() takes 1 damage instead. The ability then draws for the active side
 * and decreases durability by 1.
 */
using UnityEngine;

public class CrystalShards : SpecificCard
{
	public CrystalShards()
	{
	}
	
	public override void Init ()
	{
		parent.cardName = "Crystal Shards";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 2;
		parent.durability = 4;
		parent.usesDurability = true;
		parent.usableByAnyone = true;
	}

	public override bool CanCast ()
	{
		return CanCastOnlyOneItem();
	}

	public override void OnCast ()
	{
		GameModel.AddItem(parent);
	}
	
	public override int AbilityCost()
	{
		return 1;
	}
	
	public override bool CanUseAbility()
	{
		// HandCount is compared strictly, so a hand already at its maximum size blocks the
		// ability.
		return GameModel.HandCount() < GameModel.MaxHandSize();
	}
	
	public override void OnUseAbility()
	{
		if(GameModel.DeckCount() > 0 )
		{
			QuasaRelCard card = GameModel.GetDeck(GameModel.DeckCount() - 1);
			GameModel.RemoveDeck(card);
			GameModel.AddGraveyard(card);
			GameModel.OnDiscardFromDeck(GameModel.CurSide(), card);
		}
		else
		{
			// The hero may be null; in that case the empty-deck damage is skipped, but the draw
			// and the durability loss still happen.
			QuasaRelCard hero = GameModel.GetHero();
			if(hero != null)
			{
				hero.Damage(1, 0.0f, null, false, true, AttackTypeEnum.EmptyDeck);
			}
		}
		// The draw goes to CurSide, not to the owner, which is the same side whose deck was
		// discarded from above.
		GameModel.Draw (GameModel.CurSide ());
		parent.DecreaseDurability();
	}

}
