using UnityEngine;

namespace Pribetor.UtilityBelt {
    /// <summary>
    /// The scene's active T, or a new object holding one when the scene has none.
    /// </summary>
    public class UnitySingleton<T> : MonoBehaviour where T : MonoBehaviour, new() {
        public static T Instance {
            get {
                var instance = (T)FindObjectOfType(typeof(T));
                return instance != null ? instance : new GameObject(typeof(T).Name).AddComponent<T>();
            }
        }
    }
}
