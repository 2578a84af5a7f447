/*
 * The four upgrades, named like PlayerData's four level fields.
 */
namespace Pribetor.WW {
    public enum Upgrades {
        Mana,
        Vertical,
        Boost,
        Regen
    }
}
