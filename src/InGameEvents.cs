/*
 * Names the revive success event, for use as an EventManager key.
 */
namespace Pribetor.WW {
    public static class InGameEvents {
        public const string ReviveUseAttemptSuccess = "ReviveUseAttemptSuccess";
    }
}
