/*
 * Card behaviour for a weapon item: Init fills the parent card's fields (cost 3, attack 2,
 * durability 2), and OnCast charges the current hero one shadow energy before adding the item to
 * play.
 */
using UnityEngine;

public class SliverOfShadow : SpecificCard{


	public SliverOfShadow()
	{}
	
	public override void Init()
	{
		this.parent.cardName = "Sliver of Shadow";
		this.parent.rarity = RarityEnum.Uncommon;
		this.parent.usableBy = UsableBy.Priest | UsableBy.Hunter;
		this.parent.cardType = CardTypeEnum.Item;
		this.parent.cardSubType = CardSubTypeEnum.Weapon;
		this.parent.castCost = 3;
		this.parent.attack = 2;
		this.parent.durability = 2;

	}
	
	public override void OnCast()
	{
		// spec: self DecreaseEnergy
		if(!this.parent.summonedAlready)
			GameModel.GetHero().SetShadowEnergy(GameModel.GetHero().shadowEnergy - 1);
		
		GameModel.AddItem(this.parent);
	}
}
