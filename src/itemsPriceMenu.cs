/// <summary>
/// Coin prices. A gym upgrade from a stat is read at the stat's tens digit plus one; a rival at
/// its number, 1 to 8 (rival 8 is free).
/// </summary>
public class itemsPriceMenu
{
	public static int[] playerGymUpgradeLevel = { 0, 50, 100, 150, 200, 300, 400, 500, 650, 800, 1000 };
	public static int[] unlockEnemyPrice = { 0, 1000, 800, 650, 500, 400, 300, 200, 0 };
}
