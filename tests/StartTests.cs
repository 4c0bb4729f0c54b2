using Example;
using Xunit;

public class StartTests
{
    // The Start scene loads the Game scene, whose HUD shows money, rank and clock.
    [Fact]
    public void StartLoadsTheGameSceneAndItsHud()
    {
        using (TestGame game = new TestGame())
        {
            Host.Frames(30);
            Assert.Null(Host.Find("StartGame"));
            string hud = Host.Show("Canvas/HUD");
            Assert.Contains("Value \"96.969.696\"", Host.Show("Canvas/HUD/Money"));
            Assert.Contains("Rank [rank0]", hud);
            Assert.Matches("Hour \"\\d+(am|pm)\"", hud);
            Assert.True(Host.Find("Canvas/Menus/MainMenu").activeInHierarchy);
            Assert.Empty(game.exceptions);
        }
    }
}
