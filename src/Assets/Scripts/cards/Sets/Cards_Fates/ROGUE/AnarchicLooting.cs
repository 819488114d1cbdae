/*
 * Defines a Rogue ability that deals 99 damage to every non-Support item on both sides. It then
 * draws the current side one card per item that could be destroyed, at most three. Each item is
 * counted before its damage is applied, and the draws happen after GameModel.Update(5).
 */
using UnityEngine;

public class AnarchicLooting : SpecificCard
{
    public override void Init()
    {
        parent.cardName = "Anarchic Looting";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 5;
    }

    public override int NumberOfTargets()
    {
        return 0;
    }

    public override bool CanCast()
    {
        return true;
    }

    public override void OnCast()
    {
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
        
        int destroyed = 0;
        for(int i = 0; i < GameModel.ItemsCount(); i++)
        {
            QuasaRelCard item = GameModel.GetItem(i);
            if(item.cardSubType == CardSubTypeEnum.Support)
            {
                continue;
            }
            // Checked before Damage, so the test sees the item as it was before the hit.
            if(GameModel.CheckCanItemBeDestroyed(item))
            {
                destroyed++;
            }
            item.Damage(99, 1f, GameModel.GetHero());
        }
        for(int i = 0; i < GameModel.EnemyItemsCount(); i++)
        {
            QuasaRelCard item = GameModel.GetEnemyItem(i);
            if(item.cardSubType == CardSubTypeEnum.Support)
            {
                continue;
            }
            if(GameModel.CheckCanItemBeDestroyed(item))
            {
                destroyed++;
            }
            item.Damage(99, 1f, GameModel.GetHero());
        }
        
        GameModel.Update(5);
        
        // Caps the draws: five destructible items still give three cards.
        if(destroyed > 3)
        {
            destroyed = 3;
        }

        for(int i = 0; i < destroyed; i++)
        {
            GameModel.Draw(GameModel.CurSide());
        }
        
        MoveCastCardToGraveyard();
    }
}
