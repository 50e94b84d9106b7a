// The old save as the game server returns it
public class mPlayerJson
{
	public mPlayer player;
	public mPlayerExt playerExt;
}
