/*
 * Scene singleton holding only whether game time is paused.
 */
using Pribetor.UtilityBelt;

namespace Pribetor.WW {
    public class TimeFlowManager : UnitySingleton<TimeFlowManager> {
        public bool IsPaused { get; set; }
    }
}
