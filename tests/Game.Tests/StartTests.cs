using LitJson;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class StartTests
{
    [Fact]
    public void LogInReachesTheLobbyWithTheUserShown()
    {
        using var game = new Session();
        game.LogIn();
        game.Until(() => game.Show().Contains("[MainMenu"), "no lobby");
        Assert.Contains("NameLabel: \"player1\"", game.Show());
        Assert.Contains("ID:10001", game.Show());
        Assert.Equal(19, (int)game.Expect(775)["end"]);
    }
}
