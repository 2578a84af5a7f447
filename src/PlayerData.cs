/*
 * Plain data for four upgrade levels, each starting at 0.
 */
namespace Pribetor.WW {
    public class PlayerData {
        public int ManaLevel { get; set; }
        public int VerticalLevel { get; set; }
        public int BoostLevel { get; set; }
        public int RegenLevel { get; set; }
    }
}
