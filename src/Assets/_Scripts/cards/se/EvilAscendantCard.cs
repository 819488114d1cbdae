/*
 * A Shadow artifact item that, whenever OnTurnStart runs while it is in play, deals 1 damage to
 * every ally on both sides and credits the damage to its owner's hero. Its zero-cost ability deals
 * 99 damage to an enemy item that is card 136 of the SE set. The ability is usable only while such
 * an item exists.
 */
using UnityEngine;
using System.Collections.Generic;

public class EvilAscendantCard : SpecificCard {
  public EvilAscendantCard():base (){
  }

  public override void Init() {
    parent.cardName = "Evil Ascendant";
    parent.rarity = CardDetail.RarityEnum.Common;
    parent.usableBy = CardDetail.UsableBy.Shadow;
    parent.cardType = CardDetail.CardTypeEnum.Item;
    parent.cardSubType = CardDetail.CardSubTypeEnum.Artifact;
    parent.castCost = 3;
  }
    
  public override void OnCast() {
    GameModel.AddItem (parent);
  }

  public override int AbilityCost() {
    return 0;
  }

  public override int NumberOfAbilityTargets() {
    return 1;
  }

  public override List<QuasaRelCard> GetAbilityTargets() {
    List<QuasaRelCard> targets = new List<QuasaRelCard>();

    for (int i = 0; i < GameModel.EnemyItemsCount(); i++) {
      QuasaRelCard item = GameModel.GetEnemyItem(i);
      if (item.cardNumber == 136 && item.cardSet == CardDetail.CardSetEnum.SE) {
        targets.Add(item);
      }
    }

    return targets;
  }

  public override bool CanCast() {
    return CanCastOnlyOneItem ();
  }

  public override bool CanUseAbility() {
    // The target list is rebuilt on each check, so the ability becomes unavailable as soon as no
    // matching enemy item remains.
    if (GetAbilityTargets ().Count > 0) {
      return true;
    }
    return false;
  }

  public override void OnTurnStart() {
    CameraControl.MoveCamera(CameraControl.CameraPosition.All);
    for (int i = 0; i < GameModel.AlliesCount(); i++) {
      // GameModel.GetHero(parent) picks the hero credited with each hit.
      GameModel.GetAlly(i).Damage(1, 0.2f, GameModel.GetHero(parent));
    }
    for (int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
      GameModel.GetEnemyAlly(i).Damage(1, 0.2f, GameModel.GetHero(parent));
    }
  }

  public override void OnUseAbility() {
    // Acts on the single selected target, since NumberOfAbilityTargets is 1, then clears the
    // selection so the next use starts empty.
    targets[0].Damage (99);
    ClearTargets ();
  }
}
