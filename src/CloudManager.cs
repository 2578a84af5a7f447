using Pribetor.UtilityBelt;
using UnityEngine;

namespace Pribetor.WW {
    public class CloudManager : UnitySingleton<CloudManager> {
        public enum CloudDistance {
            Front,
            Mid,
            Back
        }

        /// <summary>
        /// Puts the cloud back where clouds spawn, at this manager's position.
        /// </summary>
        public void RecycleCloud(GameObject cloud) {
            cloud.transform.position = transform.position;
            cloud.GetComponent<AutomaticCloud>().UpdateSpawnPosition(transform.position);
        }
    }
}
