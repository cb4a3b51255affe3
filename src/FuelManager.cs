/// <summary>
/// The helicopter's fuel level (0..1), kept in PreferenceManager.
/// </summary>
public static class FuelManager {

	public static float FuelPercentage
	{
		get { return PreferenceManager.getFuelValue(); }
	}

	public static void FillFuel()
	{
		PreferenceManager.setFuelValue(1f);
	}
}
