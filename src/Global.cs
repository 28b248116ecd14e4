/// <summary>
/// The figures of one ship: the shop fills them and the battle's ship reads them.
/// </summary>
public struct ShipRecord
{
	public string name;
	public float spent;
	public float health;
	public float speed;
	public float rotationspeed;
	public float damage;
	public float range;
	public float boom;
	public float accuracy;
	public float bullettime;
	public int canon;
}

/// <summary>
/// Shared between the menu and the battle: the 7 ships, the selected ship and the player's damage.
/// </summary>
public static class Global
{
	public static ShipRecord[] ships = new ShipRecord[7];	// Корабли магазина
	public static int TrainSelect;							// Выбранный корабль
	public static float DAMAGEPlayer;						// Урон корабля игрока
}
