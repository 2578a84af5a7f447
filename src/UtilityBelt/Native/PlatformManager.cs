/*
 * Scene singleton recording which of four platforms the game runs on; Standalone is the default.
 */
namespace Pribetor.UtilityBelt.Native {
    public class PlatformManager : UnitySingleton<PlatformManager> {
        public enum Platform {
            Standalone,
            AndroidGoogle,
            AndroidAmazon,
            IOS
        }

        public Platform CurrentPlatform { get; set; }
    }
}
