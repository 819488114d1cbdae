using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// FlurryOfBlowsCard - Flurry of Blows
/// (2) Ability 
/// When cast: if you control a Weapon or Armor, deal 2 damage to up to (3) enemy allies. Otherwise, deal 1 damage to up to (3) enemy allies.
/// </summary>
public class FlurryOfBlowsCard : SpecificCard
{
    public override void Init()
    {
        parent.cardName = "Flurry of Blows";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.None;
        parent.castCost = 2;
    }

    public override bool CanCast() { if (GetTargets().Count > 0) {return true;} return false;}
    public override List<QuasaRelCard> GetTargets() { return GetTargets_EnemyAllies(); }
    public override int NumberOfTargets() { return 3; }

    bool CheckForWeaponOrArmor()
    {
        for (int i = 0; i < GameModel.ItemsCount(); i++)
        {
            if (GameModel.GetItem(i).cardSubType == CardSubTypeEnum.Weapon) { return true; }
            if (GameModel.GetItem(i).cardSubType == CardSubTypeEnum.Armor) { return true; }
        }

        return false;
    }
   
    public override void OnCast()
    {
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);

        int dmg = CheckForWeaponOrArmor() ? 2 : 1;

        for (int i = 0; i < targets.Count; i++)
        {
            targets[i].Damage(dmg, 2, GameModel.GetHero());
        }
        
        targets.Clear();
        MoveCastCardToGraveyard();
    }
    
}
