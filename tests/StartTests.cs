/*
 * Plays a fresh game end to end through Program.Main, feeding typed commands in on standard input
 * and checking the status lines it prints. The save file is given a new name that does not exist
 * yet, so nothing is saved and only level 1 starts unlocked. Choosing the locked level 2 shows the
 * popup; level 1 is then played through a star, a jump, a slide, a hurdle failure and a reload up
 * to the finish. Back in the menu, level 2 is unlocked, which the final status line shows.
 */
using System;
using System.IO;
using Xunit;

public class StartTests : SceneTest
{
    [Fact]
    public void TypedCommandsPlayANewGameThroughToTheNextLevel()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt"));
        Console.SetIn(new StringReader(string.Join("\n",
            "press Canvas PlayPressed", "press Canvas SceneBtnPressed 1", "press Canvas LevelSelected 2",
            "press Canvas LevelSelected 1", "enter Star1", "press GameManager Jump", "touch Ground",
            "press GameManager Slide", "touch Hurdle", "load 3", "enter Finish", "frames 60",
            "load 0", "press Canvas PlayPressed", "press Canvas SceneBtnPressed 1")));
        Program.Main();
        string[] lines = Output.Split('\n', StringSplitOptions.RemoveEmptyEntries);
        Assert.Contains("scene 0 | level choice: 1 2 (locked) 3 (locked) 4 (locked) 5 (locked) > | popup: Sorry: This level is locked! Please complete previous levels to unlock this level", lines);
        Assert.Contains("scene 3 | level 1 in surroundings 1 | stars 1 | player at (0.00, 0.00, 0.00) facing 0, sliding, clip slide, 1.0 high", lines);
        // After the hurdle the star count is still 1, while the reload by "load 3" brings it back
        // to 0 in the next line checked.
        Assert.Contains("scene 3 | level 1 in surroundings 1 | stars 1 | player at (0.00, 0.00, 0.00) facing 0, ragdoll, clip none, 2.0 high | level failed | watch video button", lines);
        Assert.Contains("scene 3 | level 1 in surroundings 1 | stars 0 | player at (0.00, 0.00, 0.00) facing 0, idle, clip idle, 2.0 high | level complete", lines);
        // The last line printed is the menu after the final command, with level 2 now open.
        Assert.Equal("scene 0 | level choice: 1 2 3 (locked) 4 (locked) 5 (locked) >", lines[^1]);
    }
}
