/*
 * Defines a 4-cost Shadow sword ally with 4 attack and 2 health that draws one card for the
 * current side when it is summoned.
 */
using UnityEngine;

/// <summary>
/// Ally			
/// Shadow			4	Sword	
/// When Belladonna enters play, draw a card.
/// 
/// 4 attack, 2 health
/// </summary>
public class BelladonnaCard : SpecificCard {

	public BelladonnaCard() {
	}

    public override void Init()
    {
        this.parent.cardName = "Belladonna";
        this.parent.rarity = RarityEnum.Common;
        this.parent.usableBy = UsableBy.Shadow;
        this.parent.cardType = CardTypeEnum.Ally;
        this.parent.castCost = 4;

        this.parent.attack = 4;
        this.parent.maxHealth = 2;
        this.parent.attackType = AttackTypeEnum.Sword;
    }

    /// <summary>
    /// Runs for every summoned card. It acts only for this card, only when summonedAlready is
    /// false, and only while passive abilities are allowed.
    /// </summary>
    public override void OnSummoned(QuasaRelCard obj)
    {
        if (obj != this.parent)
        {
            return;
        }

        if (this.parent.summonedAlready)
        {
            return;
        }

        if (!GameModel.CheckCanUsePassiveAbilities(this.parent))
        {
            return;
        }

        this.MoveToCastPosition();
        GameModel.Draw(GameModel.CurSide());
    }
}
