/*
 * Scene singleton that owns the player's upgrade levels in a PlayerData.
 */
using Pribetor.UtilityBelt;

namespace Pribetor.WW {
    public class Player : UnitySingleton<Player> {
        public PlayerData PlayerData { get; } = new PlayerData();
    }
}
