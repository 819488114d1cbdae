/*
 * Mage weapon whose 1-cost ability turns one of the owner's items into a plain 2/4 ally. Only
 * items in the player's own zone that the hero can target are offered, and CanUseAbility refuses
 * when there are none. OnUseAbility rebuilds the chosen card in place and moves it from the item
 * zone to the allies.
 */
using UnityEngine;
using System.Collections.Generic;

public class WandOfIzikus : SpecificCard
{

    public WandOfIzikus() : base()
    {

    }

    public override void Init()
    {
        parent.cardName = "Wand of Izikus";
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Mage;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Weapon;
        parent.castCost = 4;
        parent.attack = 1;
        parent.durability = 3;
        parent.usesShadowEnergy = true;
    }

    public override int AbilityCost()
    {
        return 1;
    }

    public override bool CanUseAbility()
    {
        return GetAbilityTargets().Count > 0;
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveToCastPosition();
        // Only own items qualify, so the camera goes to the player's side.
        MoveCameraToPlayer();
    }

    public override int NumberOfAbilityTargets()
    {
        return 1;
    }

    public override List<QuasaRelCard> GetAbilityTargets()
    {
        List<QuasaRelCard> targets = new List<QuasaRelCard>();
        for (int i = 0; i < GameModel.ItemsCount(); i++)
        {
            QuasaRelCard check = GameModel.GetItem(i);
            if (check.CanBeTargetedBy(GameModel.GetHero()) && check.cardType == CardTypeEnum.Item)
            {
                targets.Add(check);
            }
        }
        return targets;
    }

    public override void OnUseAbility()
    {
        targets[0].ResetCard(false, targets[0].ownerSide);
        // The card leaves the item zone while still typed as an item, before its type and script
        // change.
        GameModel.RemoveItem(targets[0]);
        targets[0].cardType = CardTypeEnum.Ally;
        targets[0].cardSubType = CardSubTypeEnum.None;
        // A base SpecificCard replaces the old script, so the former item class's hooks no longer
        // run for this card.
        targets[0].cardScript = new SpecificCard();
        targets[0].cardScript.parent = targets[0];
        targets[0].baseAttack = 2;
        targets[0].originalAttack = 2;
        targets[0].attack = 2;
        targets[0].originalHealth = 4;
        targets[0].baseHealth = 4;
        targets[0].maxHealth = 4;
        targets[0].curHealth = 4;
        // The card is marked as summoned before it joins the allies. Attack and health are
        // refreshed only after all the stats above are set.
        targets[0].summonedAlready = true;
        GameModel.AddAlly(targets[0]);
        targets[0].UpdateAttack();
        targets[0].UpdateHealth();
    }
}
