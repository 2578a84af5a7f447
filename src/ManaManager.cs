/*
 * Scene singleton holding only whether mana boosting is on.
 */
using Pribetor.UtilityBelt;

namespace Pribetor.WW {
    public class ManaManager : UnitySingleton<ManaManager> {
        public bool IsBoosting { get; set; }
    }
}
