using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BattleJobs : GameTest
{
	[Fact]
	public void BattleStartsWithTheChosenShip()
	{
		Begin("int Score 40");
		Run("click Shop SaveLocalData", "click FireShop loadinglevel", "frames 2");
		Assert.Contains("Tutor: Destroy 1\nenemy ships", Run("show"));
		Assert.Contains("scene Level1, time scale 0\nScore: 40\nEnemyCount: KILL: 0/1\nTutor: Destroy enemy ships!", Run("frames 1", "show"));
		Ship ship = Player;
		Assert.Equal(new[] { 100f, 500f, 1300f, 15f, 10f, 1.3f, 5f }, new[] { ship.health, ship.speed, ship.tspeed, ship.bulspeed, ship.damage, ship.canonier, ship.bulletTime });
		Assert.True(Named("GunPack0").activeSelf && Named("Model0").activeSelf);
		Assert.False(Named("GunPack1").activeSelf);
		Assert.Single(ship.vectorbl);
		Assert.Equal(new Vector3(0, 30, 0), ship.transform.position);
	}
}
