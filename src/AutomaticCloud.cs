/*
 * Drives a cloud leftward each frame at a speed taken from its depth layer, and hands it back to
 * CloudManager once it passes x = -30. Its y and z follow the spawn position, with z nudged by the
 * camera bias.
 */
using System;
using Pribetor.UtilityBelt;
using UnityEngine;

namespace Pribetor.WW {
    public class AutomaticCloud : MonoBehaviour {
        private Transform _transform;
        private float _speed;
        private Vector3 _spawnPosition = Vector3.zero;

        public CloudManager.CloudDistance CurrentCloudDistance { get; set; }

        public void UpdateSpawnPosition(Vector3 spawnPosition) {
            _spawnPosition = spawnPosition;
        }

        private void Awake() {
            _transform = transform;
        }

        private void Update() {
            // Speed is re-read every frame, before the pause check, so a change of layer or
            // background speed takes effect at once.
            switch (CurrentCloudDistance) {
                case CloudManager.CloudDistance.Front:
                    _speed = UnitySingleton<HorizontalMotor>.Instance.BackgroundSpeedLevel5;
                    break;
                case CloudManager.CloudDistance.Mid:
                    _speed = UnitySingleton<HorizontalMotor>.Instance.BackgroundSpeedLevel4;
                    break;
                case CloudManager.CloudDistance.Back:
                    _speed = UnitySingleton<HorizontalMotor>.Instance.BackgroundSpeedLevel3;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            if (UnitySingleton<TimeFlowManager>.Instance.IsPaused)
                return;

            if (_transform.localPosition.x < -30) {
                // Return right away so a recycled cloud is not moved again this frame.
                UnitySingleton<CloudManager>.Instance.RecycleCloud(gameObject);
                return;
            }

            // The target x is one speed unit left. The z shift grows with speed, so front clouds
            // react more to the camera bias than back ones.
            var newPos = new Vector3(_transform.localPosition.x - _speed, _spawnPosition.y, _spawnPosition.z + UnitySingleton<HorizontalMotor>.Instance.CameraZBias * .5f * _speed * -.5f);

            // Movement is capped at speed × deltaTime per frame toward that target.
            _transform.localPosition = Vector3.MoveTowards(_transform.localPosition, newPos, _speed * Time.deltaTime);
        }
    }
}
