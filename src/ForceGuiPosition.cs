/*
 * Pins a UI element's anchored position to a serialized value, reapplying it every frame so any
 * other change is overwritten by the next Update.
 */
using UnityEngine;

namespace Pribetor.WW
{
      public class ForceGuiPosition : MonoBehaviour
      {
            [SerializeField]
            private Vector2 _position;

            private RectTransform _rectTransform;

            private void Awake ( )
            {
                  _rectTransform = GetComponent<RectTransform>();
            }

            private void Update ( )
            {
                  _rectTransform.anchoredPosition = _position;
          }
    }
}
