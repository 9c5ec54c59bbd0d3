/*
 * Runs the mod's initialization through CompositeModImp when the application starts.
 */
using MelonLoader;

namespace CompositeModLittle {
    internal class CompositeMod : MelonMod {

        public override void OnApplicationStart() => 
            CompositeModImp.Initialization();
    }
}
