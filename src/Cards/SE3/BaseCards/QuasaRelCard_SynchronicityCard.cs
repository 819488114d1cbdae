/*
 * Synchronicity is an Ability that returns one of the player's own allies and, optionally, one
 * enemy ally to a deck. GetTargets changes with how many targets are already picked. The first
 * pick comes from the player's own allies. Later picks come from enemy allies whose cost is no
 * higher than the first pick's cost.
 */
using UnityEngine;
using System.Collections.Generic;

public class SynchronicityCard : SpecificCard {
		//Return one of your Allies to its owner's deck, and optionally an enemy Ally with equal or lower cost to its owner's deck.

		public SynchronicityCard () {}

		public override void Init() {
				parent.cardName = "Synchronicity";
				parent.rarity = RarityEnum.Common;
				parent.usableBy = UsableBy.Elemental;
				parent.cardType = CardTypeEnum.Ability;
				parent.castCost = 2;
		}

		public override int NumberOfTargets() {
				return 2;
		}

		public override bool CanCast() {
				return GetTargets().Count > 0; 
		}

		public override List<QuasaRelCard> GetTargets() {
				List<QuasaRelCard> allyList = new List<QuasaRelCard> ();
				// With no target chosen, it lists own allies that lack Steadfast and can be
				// targeted by the player's hero. CanCast relies on this branch finding at least
				// one ally.
				if (targets.Count == 0) {
						for (int a = 0; a < GameModel.AlliesCount (); a++) {
								QuasaRelCard card = GameModel.GetAlly (a);
								if (GameModel.CheckHasSteadfast (card))
										continue;
								if (!card.CanBeTargetedBy (GameModel.GetHero ()))
										continue;
								allyList.Add (card);
						}
				} else {
						for (int a = 0; a < GameModel.EnemyAlliesCount(); a++) {
								QuasaRelCard card = GameModel.GetEnemyAlly (a);
								// Cost is compared to the first pick. For example, with a 4-cost
								// first pick, enemy allies costing 0 to 4 qualify and a 5-cost
								// ally is skipped.
								if (card.castCost > targets [0].castCost) continue;
								if (GameModel.CheckHasSteadfast (card))
										continue;
								if (!card.CanBeTargetedBy (GameModel.GetHero ()))
										continue;
								allyList.Add (card);
						}
				}
				return allyList;
		}

		public override void StartTargeting ()
		{
				MoveCameraToAll();
				targets.Clear();
				MoveToCastPosition ();
		}

		public override void OnCast() {
				GameModel.RemoveAlly (targets [0]);
				// Each returned ally is reset and given back its original ownerSide before
				// AddDeck. The optional second card is handled only when exactly two targets were
				// chosen.
				targets [0].ResetCard ();
				targets [0].ownerSide = targets [0].originalOwner;
				GameModel.AddDeck (targets [0]);
				if(targets.Count==2) {
						GameModel.RemoveAlly (targets [1]);
						targets [1].ResetCard ();
						targets [1].ownerSide = targets [1].originalOwner;
						GameModel.AddDeck (targets [1]);
				}
				MoveCastCardToGraveyard ();
		}
}
