/*
 * Holds scene-wide movement settings: five per-level background speeds, engine power output and a
 * camera z bias, all reachable through UnitySingleton's Instance.
 */
using Pribetor.UtilityBelt;

namespace Pribetor.WW {
    public class HorizontalMotor : UnitySingleton<HorizontalMotor> {
        public float BackgroundSpeedLevel1 { get; set; }
        public float BackgroundSpeedLevel2 { get; set; }
        public float BackgroundSpeedLevel3 { get; set; }
        public float BackgroundSpeedLevel4 { get; set; }
        public float BackgroundSpeedLevel5 { get; set; }
        public float EnginePowerOutput { get; set; }
        public float CameraZBias { get; set; }
    }
}
