// Stand-in for the game: the members that the mod calls and the game loop that the start drives.
using System;
using System.Collections.Generic;
using UnityEngine.UIElements;

namespace Mafi
{
    public enum RegistrationMode { AsEverything }

    public sealed class GlobalDependencyAttribute : Attribute
    {
        public GlobalDependencyAttribute(RegistrationMode mode, bool first, bool second) { }
    }
}

namespace Mafi.Core
{
    public sealed class GameTime { }
}

namespace Mafi.Core.GameLoop
{
    public interface IGameLoopEvents
    {
        SyncUpdateEvent SyncUpdate { get; }
    }

    public sealed class SyncUpdateEvent
    {
        private readonly List<Action<GameTime>> m_actions = new List<Action<GameTime>>();

        public void AddNonSaveable<TOwner>(TOwner owner, Action<GameTime> action) => m_actions.Add(action);

        public void Invoke() => m_actions.ForEach(action => action(new GameTime()));
    }

    public sealed class GameLoopEvents : IGameLoopEvents
    {
        public SyncUpdateEvent SyncUpdate { get; } = new SyncUpdateEvent();
    }
}

namespace Mafi.Core.Mods
{
    public sealed class ModManifest { }

    public sealed class ProtoRegistrator { }

    public abstract class DataOnlyMod
    {
        protected DataOnlyMod(ModManifest manifest) { }

        public abstract void RegisterPrototypes(ProtoRegistrator registrator);
    }
}

namespace Mafi.Unity.UiToolkit
{
    public sealed class UiRoot
    {
        private readonly UIDocument m_uiDocument;

        public UiRoot(UIDocument uiDocument) => m_uiDocument = uiDocument;
    }
}
