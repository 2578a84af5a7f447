/*
 * Advances this object along x on each unpaused frame by the horizontal motor's power output,
 * keeping y and z at zero. On a successful revive it snaps to the player's x.
 */
using Pribetor.UtilityBelt.Event;

namespace Pribetor.WW
{
      using UnityEngine;

      public class FollowPlayer : MonoBehaviour
      {
            private Transform _transform;

            private void Awake ( )
            {
                  _transform = transform;
                  EventManager.Instance[InGameEvents.ReviveUseAttemptSuccess].OnEvent += OnPlayerRevive;
            }

            private void Update ( )
            {
                  if ( TimeFlowManager.Instance.IsPaused )
                        return;
                  // For example, an output of 4 at a deltaTime of 0.02 moves it 0.08 units this
                  // frame.
                  _transform.position = new Vector3(_transform.position.x + HorizontalMotor.Instance.EnginePowerOutput*Time.deltaTime,0f, 0f);
            }

            private void OnDestroy ( )
            {
                  EventManager.Instance[InGameEvents.ReviveUseAttemptSuccess].OnEvent -= OnPlayerRevive;
            }

            private void OnPlayerRevive ( )
            {
                  _transform.position = new Vector3(TiltController.Instance.PlayerTransform.position.x, 0f, 0f );
            }
      }
}
