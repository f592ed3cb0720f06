/*
 * Pairs a bool-returning callback with a float Time; this struct itself never runs or counts down
 * either.
 */
namespace GauntletFramework.StateManagment
{
    public struct TimedEvent
    {
        public delegate bool TimerEvent();
        public TimerEvent Event;
        public float Time;
      
        public TimedEvent(TimerEvent Event,float Time)
        {
            this.Event = Event;
            this.Time = Time;
        }
    }
}
