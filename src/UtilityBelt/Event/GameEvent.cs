/*
 * Calls its subscribers at once when raised; with none subscribed, raising does nothing.
 */
using System;

namespace Pribetor.UtilityBelt.Event {
    public class GameEvent {
        public event Action OnEvent;

        public void Raise() {
            OnEvent?.Invoke();
        }
    }
}
