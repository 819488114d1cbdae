/*
 * Forgiveness, a Priest ability that turns the first resource back into its original card in hand
 * when the hand has room, then gives the hero one shadow energy and a new resource for the
 * caster's side.
 */
using UnityEngine;

public class ex062 : SpecificCard
{
    public ex062()
        : base()
    {
    }

    public override void Init()
    {
        parent.cardName = "Forgiveness";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Priest;
        parent.cardType = CardTypeEnum.Ability;

        parent.castCost = 2;
    }

    public override void OnCast()
    {
        if (GameModel.HandCount() < GameModel.MaxHandSize())
        {
            QuasaRelCard toHand = GameModel.GetResource(0);
            GameModel.RemoveResource(toHand);

            // A zero original number leaves the removed resource out of the hand; otherwise
            // SetCard is applied with the stored number and owner side before AddHand.
            if (toHand.originalCardNumber != 0)
            {
                toHand.SetCard(toHand.originalCardNumber, toHand.ownerSide);
                GameModel.AddHand(toHand);
            }
        }

        GameModel.GetHero().SetShadowEnergy(GameModel.GetHero().shadowEnergy + 1);
        GameModel.CreateResource(parent.ownerSide);

        MoveCastCardToGraveyard();
    }
}
