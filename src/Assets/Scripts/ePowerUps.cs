/// <summary>
/// Five power-up kinds, numbered 0 to 4 in declared order.
/// </summary>
public enum ePowerUps
{
	kMegaDozer,
	kCoinQuake,
	kDozerWall,
	kPharaohMagic,
	kSandStorm
}
