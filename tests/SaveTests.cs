using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class SaveTests {
	[Fact]
	public void SaveProgressUnlocksTheNextLevelAndNeverLowersIt () {
		Save_score saves = new GameObject ("Saves").AddComponent<Save_score> ();
		PlayerPrefs.SetInt ("level", 0);
		Application.loadedLevel = 2;
		saves.save_progress ();
		Assert.Equal (3, PlayerPrefs.GetInt ("level"));
		Application.loadedLevel = 0;
		saves.save_progress ();
		Assert.Equal (3, PlayerPrefs.GetInt ("level"));
	}
}
