// Replaces CsGL (which no registry serves): its high-resolution timer and its keyboard hook.
using System.Diagnostics;
using System.Windows.Forms;

namespace CsGL.Basecode
{
    /// <summary>Counts Stopwatch ticks; Resolution is the seconds one tick lasts.</summary>
    public class HighResolutionTimer
    {
        public long StartCount;

        public long Count { get { return Stopwatch.GetTimestamp(); } }

        public double Resolution { get { return 1.0 / Stopwatch.Frequency; } }

        public void Start()
        {
            StartCount = Stopwatch.GetTimestamp();
        }
    }
}

namespace CsGL.Util
{
    /// <summary>
    /// Sees every key message that the application's message loop pumps, and hands each press and
    /// release to KeyStateChanged.
    /// </summary>
    public class Keyboard : IMessageFilter
    {
        public enum State { DOWN, UP }

        public class Event
        {
            public int key;
            public State state;
        }

        public Keyboard()
        {
            Application.AddMessageFilter(this);
        }

        public virtual void KeyStateChanged(Event e)
        {
        }

        public bool PreFilterMessage(ref Message m)
        {
            // WM_KEYDOWN, WM_KEYUP, WM_SYSKEYDOWN, WM_SYSKEYUP
            if (m.Msg == 0x100 || m.Msg == 0x101 || m.Msg == 0x104 || m.Msg == 0x105)
            {
                Event e = new Event();
                e.key = (int)m.WParam & 0xFFFF;
                e.state = (m.Msg & 1) == 1 ? State.UP : State.DOWN;
                KeyStateChanged(e);
            }
            return false;
        }
    }
}
