// The old save's prizes of both tables: [table id, colour]
public class mStoredPrizes
{
	public mPrizeStored[,] prize1;
	public mPrizeStored[,] prize2;
	public mPrizeStored[,] prize3;
	public mPrizeStored[,] prize4;
	public mPrizeStored[,] prize5;
	public mPrizeStored[,] prize6;
	public mPrizeStored[,] prize7;
	public mPrizeStored[,] prize8;
	public mPrizeStored[,] prize9;
	public mPrizeStored[,] prize10;

	// From the ocean prizes of gPlayer.data and the jungle prizes of gPlayer.dataExt.
	public void Populate()
	{
		// gPlayer.data and dataExt must be loaded first. Jungle row i holds prize i + 1, so ten
		// rows are needed.
		mPlayer ocean = gPlayer.data;
		mPrizeStored[][] jungle = gPlayer.dataExt.prizes;
		prize1 = Join(ocean.prize1, jungle[0]);
		prize2 = Join(ocean.prize2, jungle[1]);
		prize3 = Join(ocean.prize3, jungle[2]);
		prize4 = Join(ocean.prize4, jungle[3]);
		prize5 = Join(ocean.prize5, jungle[4]);
		prize6 = Join(ocean.prize6, jungle[5]);
		prize7 = Join(ocean.prize7, jungle[6]);
		prize8 = Join(ocean.prize8, jungle[7]);
		prize9 = Join(ocean.prize9, jungle[8]);
		prize10 = Join(ocean.prize10, jungle[9]);
	}

	static mPrizeStored[,] Join(mPrizeStored[] ocean, mPrizeStored[] jungle)
	{
		// Two tables by three colours; each source array needs at least three entries.
		mPrizeStored[,] joined = new mPrizeStored[2, 3];
		for (int color = 0; color < 3; color++)
		{
			// Null entries, as in a fresh mPlayerExt's rows, become zero-count prizes, so no cell
			// of the result is null.
			joined[cMasterPrefs.TABLE_ID_MAIN, color] = ocean[color] ?? new mPrizeStored();
			joined[cMasterPrefs.TABLE_ID_JUNGLE, color] = jungle[color] ?? new mPrizeStored();
		}
		return joined;
	}
}

public class mPrizeStored
{
	public int totalCount;
	public int consumedCount;
}
