using UnityEngine;

/// <summary>
/// The level buttons: a lock over each level above the highest unlocked one; an unlocked level
/// starts the gameplay scene.
/// </summary>
public class LevelButtonsInitializer : MonoBehaviour {

	public GameObject[] locks;

	public void Refresh()
	{
		for(int i = 0; i < locks.Length; i++)
			locks[i].SetActive(i + 1 > PreferenceManager.GetLevel());
	}

	public void OnLevelPressed(int level)
	{
		if(level > PreferenceManager.GetLevel())
			return;
		Constant.CURRENT_LVL = level;
		Application.LoadLevel("SceneEp1");
	}
}
