/*
 * Moves a UI element's anchored position back and forth along one axis, between its starting point
 * and a point offset by the configured distance. Awake records both ends once, and each Update
 * steps toward whichever end is current, reversing direction on arrival.
 */
using System;
using UnityEngine;

namespace Pribetor.WW {
    public class ArrowAnimator : MonoBehaviour {
        private enum Axis2D {
            X,
            Y
        }

        [SerializeField] private Axis2D _2dAxis;
        [SerializeField] private float _distance;

        [Range(0.1f, 10f)]
        [SerializeField] private float _speed;
        [SerializeField]
        private bool _halfSpeedOnWayBack;

        private RectTransform _rectTransform;
        private Vector2 _startPosition;
        private Vector2 _targetPosition;
        private bool _isMovingBack;

        private void Awake() {
            _rectTransform = GetComponent<RectTransform>();

            _startPosition = _rectTransform.anchoredPosition;

            switch (_2dAxis) {
                case Axis2D.X:
                    _targetPosition = new Vector2(_startPosition.x + _distance, _startPosition.y);
                    break;

                case Axis2D.Y:
                    _targetPosition = new Vector2(_startPosition.x, _startPosition.y + _distance);
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void Update() {
            // The target was already fixed in Awake with the signed distance, so this only keeps
            // the per-frame step positive.
            if (_distance < 0)
                _distance = -_distance;

            if (!_isMovingBack) {
                // The step is distance × speed per second, so one leg takes about 1/_speed
                // seconds. For example, a speed of 2 gives half a second whatever the distance.
                _rectTransform.anchoredPosition = Vector2.MoveTowards(_rectTransform.anchoredPosition, _targetPosition, _distance * Time.deltaTime * _speed);

                // Exact equality works because MoveTowards returns the target itself once it is
                // within one step.
                if (_rectTransform.anchoredPosition == _targetPosition)
                    _isMovingBack = true;
            }
            else {
                // With half speed on, the return leg takes twice as long, so speed 2 gives one
                // second back.
                _rectTransform.anchoredPosition = Vector2.MoveTowards(_rectTransform.anchoredPosition, _startPosition, _distance * Time.deltaTime * (_speed * (_halfSpeedOnWayBack ? 0.5f : 1f)));

                if (_rectTransform.anchoredPosition == _startPosition)
                    _isMovingBack = false;
            }
        }
    }
}
