// One prize's counts per colour on a table
public class mPrizeSet
{
	public int yellowCount;
	public int blueCount;
	public int redCount;
}
