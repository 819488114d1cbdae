/// <summary>
/// Initializes its parent as a common, Unusable Ability card with no subtype and a cast cost of 1,
/// and overrides nothing else.
/// </summary>
public class LostLands027 : SpecificCard {
    public LostLands027(){
		
    }

    public override void Init() {
        parent.cardName = "Lost Lands 027";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Unusable;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.None;
        parent.castCost = 1;
    }
}
