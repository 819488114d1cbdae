/*
 * A weapon that gains +1 attack while its owner holds fewer than 3 cards. The value is recomputed
 * when the card is cast and on every hand change on the owner's side.
 */
using UnityEngine;

public class GriffoncrestDagger : SpecificCard {

	public override void Init()
	{
		parent.cardName = "Griffoncrest Dagger";
        parent.rarity = RarityEnum.Common;
		parent.usableBy =  UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		
		parent.castCost = 4;
        parent.attack = 1;
        parent.durability = 4; 
	}

	public override bool CanCast() {
		return true;
	}

	public override void OnCast() {
		GameModel.AddItem( parent );
		// Recomputed right after equipping, so the bonus already counts the hand size at cast
		// time.
		parent.UpdateAttack();
	}

	public override void OnHandChanged( int side) {
		if (side == parent.ownerSide) {
			parent.UpdateAttack();
		}
	}

	public override int GetAttackValueChange( QuasaRelCard card) {
		if (card != parent) { return 0;	}
		// A hand of 2 gives +1; a hand of 3 or more gives 0.
		int value = (GameModel.HandCount( parent.ownerSide ) < 3) ? 1 : 0;

		return value;

	}

}
