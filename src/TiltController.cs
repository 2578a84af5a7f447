/*
 * Scene singleton holding a reference to the player's transform.
 */
using Pribetor.UtilityBelt;
using UnityEngine;

namespace Pribetor.WW {
    public class TiltController : UnitySingleton<TiltController> {
        public Transform PlayerTransform { get; set; }
    }
}
