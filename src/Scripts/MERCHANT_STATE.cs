// The Merchant screen's sub-screens.
public enum MERCHANT_STATE
{
	LANDING,
	BUY,
	SELL,
	BOOST,
	OPEN,
	BID
}
