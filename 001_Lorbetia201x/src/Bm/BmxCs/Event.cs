/*
 * Defines the timed events of a chart, each built on a shared base that holds a time and a
 * position and orders events by time alone. Subclasses add their own data: notes with a type, lane
 * and sound index; background and layer changes; score events such as bar lines, tempo changes and
 * stops; sound triggers; and raw channel and data pairs. The base implements both IComparable and
 * IComparer, so a list of mixed event kinds can be sorted by time with the default comparison or
 * with any event passed as the comparer.
 */
#region
using System;
using System.Collections.Generic;
#endregion

namespace Lorbetia._201x.Bm.BmxCs
{
    #region
    /// <summary>
    /// Position and subclass play no part in ordering, so two events at the same time compare
    /// equal, and an unstable sort such as List.Sort may put them in either order.
    /// </summary>
    public abstract class Event : IComparable<Event>, IComparer<Event>
    {
        private double time;
        private double pos;

        /// <summary>
        /// Passing null throws NullReferenceException, because other.time is read without a check.
        /// </summary>
        public int CompareTo(Event other)
        {
            return this.time.CompareTo(other.time);
        }
        /// <summary>
        /// This uses no state of its own instance, so any event can serve as the comparer.
        /// </summary>
        public int Compare(Event x, Event y)
        {
            return x.time.CompareTo(y.time);
        }
        public Event(double time, double pos) { this.pos = pos; this.time = time; }
        /// <summary>
        /// Time can change after construction but Position cannot; changing Time on an event in a
        /// sorted list leaves that list out of order until it is sorted again.
        /// </summary>
        public double Time { get { return this.time; } set { this.time = value; } }
        public double Position { get { return this.pos; } }
        public override string ToString() { return String.Format("{0} [{1}]", time, pos); }
    }
    #endregion

    #region
    /********* Notes *********/
    public class NoteEvent : Event
    {
        public enum NoteType : ushort
        {
            Nothing = 0,
            Normal = 1,
            Hidden = 2,
            LongStart = 3,
            LongEnd = 4,
            Mine = 5
        }
        /// <summary>
        /// Player two lanes sit 16 above the matching player one lanes, for example P2_Sc = 6 + 16
        /// = 22. The later names reuse these values, so several names share one number.
        /// </summary>
        public enum LaneType : ushort
        {
            Undefined = 0,
            P1_1 = 1, P1_2 = 2, P1_3 = 3, P1_4 = 4, P1_5 = 5, P1_Sc = 6, P1_Fp = 7, P1_6 = 8, P1_7 = 9,
            P2_1 = 17, P2_2 = 18, P2_3 = 19, P2_4 = 20, P2_5 = 21, P2_Sc = 22, P2_Fp = 23, P2_6 = 24, P2_7 = 25,

            PMS_SP_1 = P1_1, PMS_SP_2 = P1_2, PMS_SP_3 = P1_3, PMS_SP_4 = P1_4, PMS_SP_5 = P1_5,
            /// <summary>
            /// Single-play lanes 6 to 9 continue on P2_2 to P2_5 and skip P2_1.
            /// </summary>
            PMS_SP_6 = P2_2, PMS_SP_7 = P2_3, PMS_SP_8 = P2_4, PMS_SP_9 = P2_5,

            PMS_DP_L1 = P1_1, PMS_DP_L2 = P1_2, PMS_DP_L3 = P1_3, PMS_DP_L4 = P1_4, PMS_DP_L5 = P1_5,
            PMS_DP_L6 = P1_Sc, PMS_DP_L7 = P1_Fp, PMS_DP_L8 = P1_6, PMS_DP_L9 = P1_7,
            PMS_DP_R1 = P2_1, PMS_DP_R2 = P2_2, PMS_DP_R3 = P2_3, PMS_DP_R4 = P2_4, PMS_DP_R5 = P2_5,
            PMS_DP_R6 = P2_Sc, PMS_DP_R7 = P2_Fp, PMS_DP_R8 = P2_6, PMS_DP_R9 = P2_7,

            OCT_1 = P1_1, OCT_2 = P1_2, OCT_3 = P1_3, OCT_4 = P1_4, OCT_5 = P1_5,
            OCT_6 = P1_6, OCT_7 = P1_7, OCT_8 = P2_2, OCT_9 = P2_3,
            OCT_10 = P2_4, OCT_11 = P2_5, OCT_12 = P2_6, OCT_13 = P2_7,
            /// <summary>
            /// OCT_Fp takes P2_1, the one value that no other OCT lane uses.
            /// </summary>
            OCT_LSc = P1_Sc, OCT_RSc = P2_Sc, OCT_Fp = P2_1
        }
        public NoteType Type;
        public LaneType Lane;
        public int Wav;

        public NoteEvent(double time, double pos, NoteType type, LaneType lane, int wav)
            : base(time, pos)
        {
            this.Type = type;
            this.Lane = lane;
            this.Wav = wav;
        }
        /// <summary>
        /// The lane is printed as a number because an aliased enum value can print under any of its
        /// shared names.
        /// </summary>
        public override string ToString() { return String.Format("{0} : NoteEvent : {1}, {2}, {3}", base.ToString(), Type, (ushort)Lane, Wav); }
    }
    #endregion

    #region
    /********* Bga, Layer *********/
    public class BgaEvent : Event
    {
        public enum EventType
        {
            Nothing = 0,
            Normal = 1,
            Layer1 = 2,
            Layer2 = 3,
            Miss = 4
        }

        public enum ActionType
        {
            Nothing = 0,
            Change = 1,
            Alpha = 2,
            Argb = 3
        }

        public EventType Type;
        public ActionType Action;
        public int Val;

        /// <summary>
        /// This sets the action to Change.
        /// </summary>
        public BgaEvent(double time, double pos, EventType type, int val)
            : this(time, pos, type, ActionType.Change, val) { }

        public BgaEvent(double time, double pos, EventType type, ActionType action, int val)
            : base(time, pos)
        {
            this.Type = type;
            this.Action = action;
            this.Val = val;
        }
        /// <summary>
        /// The output leaves out Action.
        /// </summary>
        public override string ToString() { return String.Format("{0} : {1}, {2}", base.ToString(), Type, Val); }
    }
    #endregion

    #region
    /********* BmScore *********/
    public class ScoreEvent : Event
    {
        public enum EventType
        {
            Nothing = 0,
            BarLine = 1,
            ChangeBpm = 2,
            Stop = 3,
            Resume = 4
        }
        public EventType Type;
        public double Val;

        public ScoreEvent(double time, double pos, EventType type, double val)
            : base(time, pos)
        {
            this.Type = type;
            this.Val = val;
        }
        public override string ToString() { return String.Format("{0} : {1}, {2}", base.ToString(), Type, Val); }
    }
    #endregion

    #region
    /********* SoundEvent *********/
    public class SoundEvent : Event
    {
        public int Id;
        public SoundEvent(double time, double pos, int id)
            : base(time, pos)
        {
            this.Id = id;
        }
        /// <summary>
        /// This prints only the id, without the time and position that the other events print.
        /// </summary>
        public override string ToString() { return this.Id.ToString(); }
    }
    #endregion

    #region
    /********* CustomEvent *********/
    public class CustomEvent : Event
    {
        private int channel;
        public int Channel { get { return this.channel; } }
        private int data;
        public int Data { get { return this.data; } }

        public CustomEvent(double time, double pos, int ch, int data)
            : base(time, pos)
        {
            this.channel = ch;
            this.data = data;
        }

        public override string ToString() { return String.Format("{0} : {1}, {2}", base.ToString(), this.channel, this.data); }
    }
    #endregion
}
