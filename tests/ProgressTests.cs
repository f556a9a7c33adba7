using UnityEngine;
using Xunit;

public class ProgressTests : HostTest
{
	[Fact]
	public void EachStartRaisesGameCountAndRatingSurvivesRestart()
	{
		GameManager.instance.Rateus();
		EngineHost.Step();
		Assert.Equal(1, GameManager.instance.GameCounter);

		string saved = Application.persistentDataPath;
		EngineHost.Reset();
		Application.persistentDataPath = saved;
		Assert.False(GameManager.isActive);
		EngineHost.Step();
		GameManager manager = GameManager.instance;
		EngineHost.Step();
		Assert.Equal(2, manager.GameCounter);
		Assert.Equal("true", PlayerPrefs.GetString("Rateuskey"));
		Assert.Equal(2, PlayerPrefs.GetInt("gamecountkey"));
	}
}
