/*
 * Looks up game events by name, creating and storing an empty one the first time a name is asked
 * for. A name nobody used before still yields an event that raises to no one, and every caller of
 * one name gets the same instance.
 */
using System.Collections.Generic;

namespace Pribetor.UtilityBelt.Event {
    public class EventManager : UnitySingleton<EventManager> {
        private readonly Dictionary<string, GameEvent> _events = new Dictionary<string, GameEvent>();

        public GameEvent this[string eventName] {
            get {
                if (!_events.TryGetValue(eventName, out var gameEvent))
                    _events[eventName] = gameEvent = new GameEvent();
                return gameEvent;
            }
        }
    }
}
