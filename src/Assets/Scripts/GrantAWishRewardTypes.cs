/// <summary>
/// Three reward kinds: refill karma, fill the prize bar, refill coins.
/// </summary>
public enum GrantAWishRewardTypes
{
	refillKarma,
	fillPrizeBar,
	refillCoins
}
