/*
 * Sets up a fresh GameModel with Fates card 146 in hand for the TestAbility case.
 */
using UnityEngine;
using SharpUnit;

public class sf146_Test : TestCase 
{
	private QuasaRelCard testCard;

	public sf146_Test()
	{
	}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(146, CardSet.Fates, 0);
		GameModel.AddHand(testCard);
	}
	
	public override void TearDown()
	{
	}

	[Test]
	public void TestAbility()
	{




	}


}
