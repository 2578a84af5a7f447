/*
 * Deactivates its GameObject at Awake unless PlatformManager reports the Android Google platform.
 */
using Pribetor.UtilityBelt;
using Pribetor.UtilityBelt.Native;
using UnityEngine;

namespace Pribetor.WW {
    public class DeactivateOnAwakeIfNotGoogle : MonoBehaviour {
        private void Awake() {
            if (UnitySingleton<PlatformManager>.Instance.CurrentPlatform != PlatformManager.Platform.AndroidGoogle)
                gameObject.SetActive(false);
        }
    }
}
