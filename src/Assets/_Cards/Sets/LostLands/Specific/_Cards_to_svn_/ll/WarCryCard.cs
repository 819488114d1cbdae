using UnityEngine;

/// <summary>
/// WarCryCard - War Cry
/// (2) Ability - Support
/// When cast: this card is destroyed at the third turn start after it was cast.
/// Each time your hero attacks during your turn: Draw 1.
/// </summary>
public class WarCryCard : SpecificCard
{
    int turnCount;
    public override void Init()
    {
        parent.cardName = "War Cry";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Support;
        parent.castCost = 2;
    }
    
    public override bool CanCast() { return CanCastOnlyOneItem(); }
    public override void OnCast()
    {
        GameModel.AddItem(parent);
        
        turnCount = 0;
    }
    
    public override void OnTurnStart()
    {
        turnCount++;
        if (turnCount == 3)
        {
            parent.Damage(99);
        }
    }

    public override void OnAttackDamage(QuasaRelCard attacker, QuasaRelCard target)
    {
        if (GameModel.GetHero(parent) != attacker) { return; }
        
        if (GameModel.CurSide() == parent.ownerSide)
        {
            GameModel.Draw(parent.ownerSide);
        }
    }
}
