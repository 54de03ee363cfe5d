/*
 * Runs the mod outside the game: its marked global dependencies share one game loop and one
 * document, and twelve sync updates 250 ms apart print the label's text and offsets.
 */
#:project ../src/RealLifeTime.csproj
#:property PublishAot=false
// The game's part: the mod, its global dependencies, then sync updates.
using Mafi;
using Mafi.Core.GameLoop;
using Mafi.Core.Mods;
using Mafi.Unity.UiToolkit;
using UnityEngine.UIElements;

var mod = new RealLifeTimeMod.RealLifeTimeMod(new ModManifest());
mod.RegisterPrototypes(new ProtoRegistrator());
var gameLoop = new GameLoopEvents();
var document = new UIDocument();
foreach (var type in mod.GetType().Assembly.GetTypes())
    if (type.IsDefined(typeof(GlobalDependencyAttribute), false))
        Activator.CreateInstance(type, gameLoop, new UiRoot(document));

// This is read before any sync update, so the label must exist once construction ends; an empty
// root throws here.
var label = (Label)document.rootVisualElement.Children[0];
for (int i = 0; i < 12; i++)
{
    gameLoop.SyncUpdate.Invoke();
    Console.WriteLine($"{label.text} top={label.style.top} bottom={label.style.bottom} right={label.style.right}");
    Thread.Sleep(250);
}
