/*
 * A one-cost Shadow ability that deals 99 damage to one chosen target costing at most 4 and also
 * to the caster's own top resource, then goes to the graveyard. It can be cast only while such a
 * target exists. The AI scores it 50 only when the caster holds more than five resources.
 */
using System.Collections.Generic;

public class ShriekOfVengeanceCard : SpecificCard {
  public ShriekOfVengeanceCard():base (){
  }

  public override void Init() {
    parent.cardName = "Shriek of Vengeance";
    parent.rarity = CardDetail.RarityEnum.Common;
    parent.usableBy = CardDetail.UsableBy.Shadow;
    parent.cardType = CardDetail.CardTypeEnum.Ability;
    parent.castCost = 1;
  }

  public override int NumberOfTargets() {
    return 1;
  }
    
  public override List<QuasaRelCard> GetTargets() {
    List<QuasaRelCard> targets = new List<QuasaRelCard> ();
    
    foreach (QuasaRelCard card in GetTargets_AllEnemyItemsOrSupportAbilities()) {
      // A cast cost of exactly 4 still qualifies.
      if (card.castCost <= 4) {
        targets.Add (card);
      }
    }
    
    return targets;
  }

  public override bool CanCast() {
    return GetTargets().Count > 0;
  }
    
  public override void OnCast() {
    CameraControl.MoveCamera(CameraControl.CameraPosition.All);
    // The caster's top resource is struck alongside the target, so every cast costs a resource as
    // well as the cast cost of 1.
    DoEffect("sfx/Fireball", GameModel.GetTopResource(), 3f);
    DoEffect("sfx/Fireball", targets[0], 3f);
    GameModel.GetTopResource().Damage (99, 3f);
    targets[0].Damage (99, 3f);
    MoveCastCardToGraveyard ();
  }

  public override float AI_ActionScore() {
    if (!CanCast()) {
      return -100;
    }
    
    // With exactly 5 resources the card is still scored -100.
    if (GameModel.ResourcesCount() <= 5) {
      return -100;
    }
    
    return 50;
  }
}
