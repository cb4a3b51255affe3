/// <summary>
/// Name and price of each secondary weapon, one row per Constant.Player_Secondary_Weapon_Type in enum order.
/// </summary>
public static class SecondarySelectionHandler {

	public static string[,] WeaponsDetail = new string[,]
	{
		{ "Bomb", "10" },
		{ "Coin Bomb", "15" },
		{ "Shield", "250" }
	};
}
