/// <summary>
/// An ally whose ability costs 1 and needs no target: it hits the enemy ally with the lowest
/// current health for damage equal to this card's current attack.
/// </summary>
public class MurderousHulk : SpecificCard
{
    public MurderousHulk()
    {
    }

    public override void Init()
    {
        parent.cardName = "Murderous Hulk";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Ravager;
        parent.castCost = 4;
        parent.attack = 2;
        parent.maxHealth = 6;
    }

    public override int AbilityCost()
    {
        return 1;
    }

    public override bool CanUseAbility()
    {
        return true;
    }

    public override int NumberOfAbilityTargets()
    {
        return 0;
    }

    public override void OnUseAbility()
    {
        // The scan keeps the first ally with the lowest health, so healths 4, 2, 2 pick the first
        // 2-health ally; with no enemy allies the ability does nothing.
        QuasaRelCard quasaRelCard = null;
        int num = 999;
        for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
        {
            QuasaRelCard enemyAlly = GameModel.GetEnemyAlly(i);
            if (enemyAlly.curHealth < num)
            {
                quasaRelCard = enemyAlly;
                num = enemyAlly.curHealth;
            }
        }

        if (quasaRelCard != null)
        {
            quasaRelCard.Damage(parent.attack, 0f, parent);
        }
    }
}
