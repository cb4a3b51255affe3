/// <summary>
/// Holds the result of the mission last shown on the result screen.
/// </summary>
public class RewardSystem {

	private static RewardSystem instance;

	private int mission;
	private int destruction;
	private int moneyItem;
	private int weaponsCost;

	public static RewardSystem GetInstance()
	{
		if (instance == null)
			instance = new RewardSystem();
		return instance;
	}

	public void SetMissionResult(int mission, int destruction, int moneyItem, int weaponsCost)
	{
		this.mission = mission;
		this.destruction = destruction;
		this.moneyItem = moneyItem;
		this.weaponsCost = weaponsCost;
	}

	public int GetMissionScore(bool withMissionReward)
	{
		return destruction + moneyItem - weaponsCost + (withMissionReward ? mission : 0);
	}
}
