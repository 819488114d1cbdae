/*
 * An Uncommon Warrior sword that hurts its own hero for 1 when it is cast fresh.
 */
using UnityEngine;

public class RustyLongsword : SpecificCard{


	public RustyLongsword()
	{}
	
	public override void Init()
	{
		this.parent.cardName = "Rusty Longsword";
		this.parent.rarity = RarityEnum.Uncommon;
		this.parent.usableBy = UsableBy.Warrior;
		this.parent.cardType = CardTypeEnum.Item;
		this.parent.cardSubType = CardSubTypeEnum.Weapon;
		this.parent.castCost = 3;
		this.parent.attack = 2;
		this.parent.durability = 2;
	}

	public override void OnCast()
	{
		// The self-damage is skipped for a card already marked as summoned. AddItem runs in both
		// cases.
		if(!this.parent.summonedAlready)
			GameModel.GetHero().Damage(1, 0.5f, GameModel.GetHero());
		
		GameModel.AddItem(this.parent);
	}
}
