/*
 * Switches particle emission between a boost trail and the normal player trail whenever
 * ManaManager's boosting state changes. Start sets the non-boost state, and Update reacts only to
 * changes.
 */
using Pribetor.UtilityBelt;
using UnityEngine;

namespace Pribetor.WW {
    [RequireComponent(typeof(TiltUserControl1Axis))]
    public class BoostingTrail : MonoBehaviour {
        /// <summary>
        /// Last applied state. It starts false, matching the emission set in Start.
        /// </summary>
        private bool _lastBoostState;

        private ParticleSystem _boostParticleSystem;
        private ParticleSystem _trailParticleSystem;

        private void Awake() {
            // Both objects are found by tag and must already exist when Awake runs.
            _boostParticleSystem = GameObject.FindWithTag("BoostTrail").GetComponent<ParticleSystem>();
            _trailParticleSystem = GameObject.FindWithTag("PlayerTrail").GetComponent<ParticleSystem>();
        }

        private void Start() {
            _boostParticleSystem.enableEmission = false;
            _trailParticleSystem.enableEmission = true;
        }

        private void Update() {
            // While paused, a change is not applied; it takes effect on the first unpaused frame.
            if (_lastBoostState == UnitySingleton<ManaManager>.Instance.IsBoosting || UnitySingleton<TimeFlowManager>.Instance.IsPaused)
                return;

            _lastBoostState = UnitySingleton<ManaManager>.Instance.IsBoosting;

            if (UnitySingleton<ManaManager>.Instance.IsBoosting) {
                _boostParticleSystem.enableEmission = true;
                _trailParticleSystem.enableEmission = false;
            }
            else {
                _boostParticleSystem.enableEmission = false;
                _trailParticleSystem.enableEmission = true;
            }
        }
    }
}
