/*
 * Each test gives the mod an empty config folder, starts its marked global dependencies on a new
 * loop and document, and runs one sync update. It then checks the single label's time text and its
 * offsets against the config file.
 */
using System;
using System.IO;
using Mafi;
using Mafi.Core.GameLoop;
using Mafi.Unity.UiToolkit;
using UnityEngine.UIElements;
using Xunit;

namespace RealLifeTime.Tests;

// Tests that set XDG_CONFIG_HOME stay in this one class.
public class ClockTests
{
    /// <summary>
    /// On Unix, .NET takes the ApplicationData folder from XDG_CONFIG_HOME, so each call gives the
    /// mod a new empty one; the variable holds for the whole process.
    /// </summary>
    private static string UseEmptyApplicationData()
    {
        string folder = Directory.CreateTempSubdirectory().FullName;
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
        return folder;
    }

    // The game's part, as in the example, and one sync update.
    private static Label StartAndUpdate()
    {
        var gameLoop = new GameLoopEvents();
        var document = new UIDocument();
        foreach (var type in typeof(RealLifeTimeMod.RealLifeTimeMod).Assembly.GetTypes())
            if (type.IsDefined(typeof(GlobalDependencyAttribute), false))
                Activator.CreateInstance(type, gameLoop, new UiRoot(document));
        gameLoop.SyncUpdate.Invoke();
        return (Label)Assert.Single(document.rootVisualElement.Children);
    }

    private static (float?, float?, float?) Place(Label label) => (label.style.top, label.style.bottom, label.style.right);

    [Fact]
    public void SyncUpdateShowsLocalTime()
    {
        UseEmptyApplicationData();
        string before = DateTime.Now.ToString("HH:mm:ss");
        Label label = StartAndUpdate();
        string after = DateTime.Now.ToString("HH:mm:ss");
        // The second may tick during the start: if before is 12:00:59 and after is 12:01:00,
        // either text passes.
        Assert.Contains(label.text, new[] { before, after });
    }

    [Fact]
    public void ConfigChoosesTopRightUnlessBottomRight()
    {
        string folder = UseEmptyApplicationData();
        Assert.Equal((4f, null, 475f), Place(StartAndUpdate()));
        // The search covers all subfolders because the test fixes only the root; the first start
        // must have written exactly one such file.
        string config = Assert.Single(Directory.GetFiles(folder, "config.txt", SearchOption.AllDirectories));
        Assert.Equal("ClockPosition=TopRight", File.ReadAllText(config));

        File.WriteAllText(config, "ClockPosition=BottomRight");
        Assert.Equal((null, 8f, 8f), Place(StartAndUpdate()));

        File.WriteAllText(config, "ClockPosition=Middle");
        // An unknown position falls back to the same top-right offsets as the default.
        Assert.Equal((4f, null, 475f), Place(StartAndUpdate()));
    }
}
