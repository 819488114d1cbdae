/*
 * Spectral Sabre is a weapon for elemental and priest heroes (cost 4, attack 2, durability 2) that
 * may target one attachment chosen from GetTargets_AllAttachments. On cast with a target, the
 * attachment takes 99 damage and the sabre goes straight to the graveyard. Without a target, it is
 * added as an item.
 */
using System.Collections.Generic;

public class SpectralSabreScript : SpecificCard {
	/* ==================================================
	 * ### STATIC
	 * ================================================== */
	public SpectralSabreScript() {
	}
	
	/* ==================================================
	 * ### MAIN
	 * ================================================== */
	public override void Init () {
		parent.cardName = "Spectral Sabre";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Elemental | UsableBy.Priest;  // not part of any clan, but only two classes can equip him
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		parent.castCost = 4;
		parent.attack = 2;
		parent.durability = 2;
	}
	
	/// <summary>
	/// Casting never depends on a target being available.
	/// </summary>
	public override bool CanCast() {
		return true;
	}
	
	public override int NumberOfTargets() {
		return 1;
	}
	
	public override List<QuasaRelCard> GetTargets() {
		return GetTargets_AllAttachments(parent);
	}
	
	public override void StartTargeting () {
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToAll();
	}
	
	public override void OnCast() {
		// The null check covers a targets list that holds an empty entry, which then falls through
		// to equipping.
		if (targets.Count > 0 && targets[0] != null) {
			targets[0].Damage(99);
			GameModel.AddGraveyard(parent);
		}
		else {
			GameModel.AddItem(parent);
		}
	}
}
