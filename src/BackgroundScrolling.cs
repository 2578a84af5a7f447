/*
 * Scrolls a background material's texture horizontally at a rate set by its layer and by engine
 * power. It also eases the object's z toward its start position plus an offset driven by the
 * camera bias. The layer speed is read once in Start, after Awake has cached the transform and
 * renderer.
 */
using Pribetor.UtilityBelt;
using UnityEngine;

namespace Pribetor.WW {
    public class BackgroundScrolling : MonoBehaviour {
        public enum Background {
            Stars,
            Landscape
        }

        [SerializeField] private Background _backgroundType;

        public Background BackgroundType {
            get { return _backgroundType; }
            set { _backgroundType = value; }
        }

        private float _textureOffset;
        private Renderer _renderer;
        private float _speed;
        private Transform _transform;
        private Vector3 _startPosition;

        private void Awake() {
            _transform = transform;
            _renderer = renderer;

            _startPosition = _transform.position;
        }

        private void Start() {
            switch (_backgroundType) {
                case Background.Stars:
                    _speed = UnitySingleton<HorizontalMotor>.Instance.BackgroundSpeedLevel1;
                    break;
                case Background.Landscape:
                    _speed = UnitySingleton<HorizontalMotor>.Instance.BackgroundSpeedLevel2;
                    break;
            }
        }

        private void Update() {
            // Offset advances speed × engine power per second.
            _textureOffset += _speed * UnitySingleton<HorizontalMotor>.Instance.EnginePowerOutput * Time.deltaTime;

            // Wraps the offset back toward the 0–1 range, so 1.02 becomes 0.02, keeping the
            // repeating texture seamless and the float small.
            if (_textureOffset > 1)
                _textureOffset--;

            _renderer.material.mainTextureOffset = new Vector2(_textureOffset, 0);

            // A slower layer gets a larger z shift: speed 3 gives a factor of 1, so z moves by
            // -0.001 × CameraZBias.
            var newPos = new Vector3(_startPosition.x, _startPosition.y, _startPosition.z + UnitySingleton<HorizontalMotor>.Instance.CameraZBias * (3 / _speed) * -.001f);

            // Approaches that z at speed units per second rather than jumping to it.
            _transform.localPosition = Vector3.MoveTowards(_transform.localPosition, newPos, _speed * Time.deltaTime);
        }
    }
}
