/*
 * Shows the local wall-clock time as a small label over the game's UI. The constructor reads a
 * position choice from a text config file in the user's application data folder and styles an
 * absolutely positioned label. It then attaches the label to the UI document's root element, which
 * it reaches through reflection on a private field, and registers a sync update callback. Each
 * callback rewrites the label text only when the current second has changed.
 */
using System.Reflection;
using Mafi;
using Mafi.Core;
using Mafi.Core.GameLoop;
using Mafi.Unity.UiToolkit;
using UnityEngine;
using UnityEngine.UIElements;
using System;
using System.IO;

namespace RealLifeTime;

[GlobalDependency(RegistrationMode.AsEverything, false, false)]
internal sealed class RealLifeTimeStatusBarDisplay
{
    private readonly Label m_clockLabel;
    /// <summary>
    /// Starts at -1, which no real second (0–59) equals, so the first update always writes the
    /// text.
    /// </summary>
    private int m_lastSecond = -1;

    public RealLifeTimeStatusBarDisplay(IGameLoopEvents gameLoop, UiRoot uiRoot)
    {
        // Create label
        m_clockLabel = new Label("00:00:00");

        string position = LoadClockPosition();

        // Basic styling
m_clockLabel.style.position = Position.Absolute;

// Any value other than "BottomRight" falls through to the top-right placement.
if (position == "BottomRight")
{
    m_clockLabel.style.bottom = 8;
    m_clockLabel.style.right = 8;
}
else
{
    m_clockLabel.style.top = 4;
    m_clockLabel.style.right = 475;
}

m_clockLabel.style.width = 82;
m_clockLabel.style.height = 24;
m_clockLabel.style.paddingLeft = 3;
m_clockLabel.style.paddingRight = 2;
m_clockLabel.style.fontSize = 19;
m_clockLabel.style.unityTextAlign = TextAnchor.MiddleLeft;
m_clockLabel.style.backgroundColor = new Color(0f, 0f, 0f, 0.45f);
m_clockLabel.style.color = Color.white;
        // Get UIDocument using reflection
        var uiDocumentField = typeof(UiRoot).GetField(
            "m_uiDocument",
            BindingFlags.NonPublic | BindingFlags.Instance
        );

        // Depends on the private field name; if it is absent, GetField returns null and this call
        // throws.
        object uiDocument = uiDocumentField.GetValue(uiRoot);

        var rootElementProperty = uiDocument.GetType().GetProperty("rootVisualElement");
        var rootVisualElement = (VisualElement)rootElementProperty.GetValue(uiDocument);

        rootVisualElement.Add(m_clockLabel);

        gameLoop.SyncUpdate.AddNonSaveable<RealLifeTimeStatusBarDisplay>(this, UpdateTime);
    }

    private void UpdateTime(GameTime gameTime)
    {
        DateTime now = DateTime.Now;

        // Only update once per second
        if (now.Second == m_lastSecond) return;
        // Only the seconds field is compared, so 12:00:05.2 and 12:00:05.9 produce a single write.
        m_lastSecond = now.Second;

        m_clockLabel.text = now.ToString("HH:mm:ss");
    }
    
    private static string LoadClockPosition()
{
    string modDataFolder = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
        "Captain of Industry",
        "Mods",
        "RealLifeTime"
    );

    string configFile = Path.Combine(modDataFolder, "config.txt");

    // On first run, this creates the folder and a default config, then returns TopRight.
    if (!File.Exists(configFile))
    {
        Directory.CreateDirectory(modDataFolder);
        File.WriteAllText(configFile, "ClockPosition=TopRight");
        return "TopRight";
    }

    string content = File.ReadAllText(configFile).Trim();

    // This is a substring match, so any file text containing "BottomRight" selects it whatever key
    // precedes it.
    if (content.Contains("BottomRight"))
        return "BottomRight";

    return "TopRight";
}
}
