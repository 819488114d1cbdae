/*
 * Declares a common Location card marked Unusable that only fills in its identity fields in Init,
 * with a test fixture that builds card 179 of the Lands set.
 */
using SharpUnit;

public class LostLands179: SpecificCard
{
	public override void Init()
	{
		parent.cardName = "Lost Lands 179";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Unusable;

		parent.cardType = CardTypeEnum.Location;
		parent.cardSubType = CardSubTypeEnum.None;

		parent.castCost = 0;
	}
}

public class LostLands179_Test: TestCase
{
	private QuasaRelCard testCard;

	public override void SetUp()
	{
		// The shared model is reset first so that state from earlier tests does not carry over.
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(179, CardSet.Lands, 0);
	}
	public override void TearDown()
	{}
	[Test]
	public void TestAbility()
	{}
}
