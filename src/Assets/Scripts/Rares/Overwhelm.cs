/// <summary>
/// Defines a common 5-cost ability that deals damage equal to its owner's ally count, so 3 allies
/// give 3 damage. The damage goes to the enemy hero and then to the enemy allies in turn, with the
/// caster's hero as source. The ability then draws a card and goes to the graveyard.
/// </summary>
public class Overwhelm : SpecificCard {

	public Overwhelm() : base() {
	}

	public override void Init() {
		parent.cardName = "Overwhelm";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 5;
	}
	
	public override void OnCast() {
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		MoveToCastPosition();

		int dmg = GameModel.AlliesCount();
		GameModel.GetEnemyHero().Damage(dmg, 0.5f, GameModel.GetHero(), false, false, AttackTypeEnum.None);

		for( int i = 0; i < GameModel.EnemyAlliesCount(); i++ ) {
			QuasaRelCard ally = GameModel.GetEnemyAlly(i);
			ally.Damage(dmg, 0.5f, GameModel.GetHero(), false, false, AttackTypeEnum.None);
		}
		
		GameModel.Draw(parent.ownerSide);
		MoveCastCardToGraveyard();
	}
	
	public override bool CanCast() {
		return true;
	}

}
