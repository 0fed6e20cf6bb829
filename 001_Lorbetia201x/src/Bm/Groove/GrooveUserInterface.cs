/*
 * Builds the lane layout for a chart and draws it. Init scans the player's timing table to choose
 * lanes, and Draw asks each lane to draw itself. The sprite set sits in a static field, so every
 * instance shares the one GraphSet created by the first constructor. Each lane receives that set,
 * a large-size flag, its lane type and a color when it is constructed.
 */
using System.Collections.Generic;
using Lorbetia._201x.Bm.BmxCs;
using Lorbetia.DxLib;
using Lorbetia.DxLib.Graphics2D;
using Lorbetia.DxLib.GraphDecorator;
using Lorbetia.DxLib.Sounds;
using static Lorbetia.DxLib.Lib;
using Lorbetia.Util;

namespace Lorbetia._201x.Bm.Groove {
    partial class GrooveUserInterface : IBmxUserInterface {
        static GraphSet graphSet;
        List<Lane> lanes;

        public GrooveUserInterface() {
            if (graphSet == null) {
                graphSet = new GraphSet();
            }
        }

        public void Dispose() {}

        public void Init(BmxPlayer bmxPlayer) {
            var tbl = bmxPlayer.TimingTable;

            // One matching note is enough to set either flag. Every lane with a raw value of 17 or
            // more counts toward sc. That case wins, so a chart using both gets only the single
            // large P1_Sc lane.
            bool six = false;
            bool sc = false;
            foreach (var note in tbl.Notes) {
                if (note.Lane == NoteEvent.LaneType.P1_6 || note.Lane == NoteEvent.LaneType.P1_7) six = true;
                if ((ushort)note.Lane >= 17) sc = true;
            }
            // With neither flag set the list stays empty, and Draw draws nothing.
            lanes = new List<Lane>();
            if (sc) {
                lanes.Add(new Lane(graphSet, true, NoteEvent.LaneType.P1_Sc, Color.FromRGB(0xFF, 0xFF, 0xFF)));
            }
            else if (six) {
                lanes.Add(new Lane(graphSet, false, NoteEvent.LaneType.P1_6, Color.FromRGB(0xFF, 0xFF, 0xFF)));
                lanes.Add(new Lane(graphSet, false, NoteEvent.LaneType.P1_7, Color.FromRGB(0xFF, 0xFF, 0xFF)));
            }
        }

        public void Reset() {}

        public bool IsGameOver { get { return false; } }

        public GameResult Exit() {
            return new GameResult(false, 0, 0);
        }

        public void Act() {}

        public void Draw() {
            // Covers Draw being called before Init, while lanes is still null.
            if (lanes == null) return;
            foreach (var lane in lanes) lane.Draw();
        }
    }

    partial class Lane : IDrawer {
        GraphSet graph;
        public bool LargeLane { get; private set; }
        public NoteEvent.LaneType LaneType { get; private set; }
        public Color Color { get; private set; }

        public Lane(GraphSet graphSet, bool largeLane, NoteEvent.LaneType lane, Color color) {
            this.graph = graphSet;
            this.LargeLane = largeLane;
            this.LaneType = lane;
            this.Color = color;
        }

        public void Draw() {}
    }
}
