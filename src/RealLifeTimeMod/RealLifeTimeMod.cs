/*
 * Declares the mod entry point as a data-only mod that registers no prototypes.
 */
using Mafi.Core.Mods;

namespace RealLifeTimeMod;

public sealed class RealLifeTimeMod : DataOnlyMod
{
    public RealLifeTimeMod(ModManifest manifest) : base(manifest) { }

    public override void RegisterPrototypes(ProtoRegistrator registrator)
    {
    }
}
