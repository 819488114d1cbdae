/*
 * A Shadow ability that draws a card for the current side, may strike the enemy's top resource for
 * 99 damage, and then goes to the graveyard.
 */
using UnityEngine;

public class HereBeMonstersCard : SpecificCard {
  public HereBeMonstersCard():base (){
  }

  public override void Init() {
    parent.cardName = "Here Be Monsters";
    parent.rarity = CardDetail.RarityEnum.Common;
    parent.usableBy = CardDetail.UsableBy.Shadow;
    parent.cardType = CardDetail.CardTypeEnum.Ability;
    parent.castCost = 3;
  }

  public override bool CanCast() {
    return true;
  }
    
  public override void OnCast() {
    GameModel.Draw (GameModel.CurSide ());

    // Ties trigger the strike: with 4 resources each, the enemy's top resource is still hit.
    if (GameModel.EnemyResourcesCount () >= GameModel.ResourcesCount ()) {
      CameraControl.MoveCamera(CameraControl.CameraPosition.All);
      DoEffect ("sfx/Fireball", GameModel.GetTopEnemyResource(), 3f);
      GameModel.GetTopEnemyResource ().Damage(99, 3f);
    }

    MoveCastCardToGraveyard ();
  }
}
