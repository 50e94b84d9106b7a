// A prize a pool can drop: a value, as cPool fills its pools by changing one and adding it again
public struct mPoolPrize
{
	public int id;
	public int color;
}
