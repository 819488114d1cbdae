/// <summary>
/// Warrior weapon that deals 99 damage to an ally costing 5 or more when its hero attacks that
/// ally, and stops the combat if the ally does not survive.
/// </summary>
public class DragonsTooth : SpecificCard
{

    public DragonsTooth() : base()
    {

    }

    public override void Init()
    {
        parent.cardName = "Dragon's Tooth";
        parent.rarity = RarityEnum.Epic;
        parent.usableBy = UsableBy.Warrior;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Weapon;
        parent.castCost = 6;
        parent.attack = 1;
        parent.durability = 3;
    }

    public override void OnCast()
    {
        GameModel.AddItem(parent); // Place into item zone while checking

        parent.canGainBonus = false;
    }

    public override void OnAttackBy(QuasaRelCard attacker, QuasaRelCard target)
    {
        if (attacker != GameModel.GetHero(parent))
        {
            return;
        }

        if (target.cardType != CardTypeEnum.Ally)
        {
            return;
        }

        // An ally with cast cost 4 is left untouched, while one with cost 5 takes the 99 damage.
        if (target.castCost < 5)
        {
            return;
        }

        target.Damage(99, 0, GameModel.GetHero(parent));
        if (GameModel.StillInPlayAndAlive(target) == false)
        {
            // The combat is flagged to end once the target is no longer in play and alive.
            GameModel.gameData.abortCombat = true;
        }
    }
}
