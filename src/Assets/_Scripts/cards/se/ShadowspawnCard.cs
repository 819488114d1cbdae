/*
 * A Shadow ability that sets both heroes' shadow energy to 0 and deals 2 damage to each, crediting
 * both hits to the caster's hero, then goes to the graveyard. The AI score rewards a health lead
 * or a weak enemy hero and penalises low health of the caster's own hero.
 */
using UnityEngine;

public class ShadowspawnCard : SpecificCard {
  public ShadowspawnCard():base (){
  }

  public override void Init() {
    parent.cardName = "Shadowspawn";
    parent.rarity = CardDetail.RarityEnum.Common;
    parent.usableBy = CardDetail.UsableBy.Shadow;
    parent.cardType = CardDetail.CardTypeEnum.Ability;
    parent.castCost = 4;
  }

  public override bool CanCast() {
    return true;
  }
    
  public override void OnCast() {
    CameraControl.MoveCamera(CameraControl.CameraPosition.All);

    UpdateHand();
    QuasaRelCard card = GameModel.GetHero ();
    card.SetShadowEnergy (0);
    card.Damage (2, 0, GameModel.GetHero());

    card = GameModel.GetEnemyHero();
    card.SetShadowEnergy (0);
    card.Damage (2, 0, GameModel.GetHero());

    MoveCastCardToGraveyard ();
  }
    
  public override float AI_ActionScore() {
    float result = 0;
    QuasaRelCard ourHero = GameModel.GetHero();
    QuasaRelCard theirHero = GameModel.GetEnemyHero();
    if (ourHero.curHealth > theirHero.curHealth) {
      result += 20;
    }
    
    if (ourHero.curHealth < 10) {
      result -= 100;
    }
    
    // Below 5 health both penalties stack to -200. Every bonus together (20 + 100 + 50 = 170)
    // cannot make the score positive.
    if (ourHero.curHealth < 5) {
      result -= 100;
    }
    
    if (theirHero.curHealth < 5) {
      result += 100;
    }

    if (ourHero.shadowEnergy <= 1 && theirHero.shadowEnergy >= 3) {
      result += 50;
    }
    
    return result;
  }
}
