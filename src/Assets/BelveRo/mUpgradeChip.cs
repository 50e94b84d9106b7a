// One upgrade level of the economy (key "id_level"): its values, its recipe and the quality it needs
public class mUpgradeChip : mRecipe
{
	public float value1;
	public float value2;
	public float value3;
	public int quality;
}
