/*
 * Converts a parsed Bmx chart into time-ordered event lists in seconds and bar positions. The
 * constructor walks every bar, builds a per-bar tempo array from the tempo channels, and computes
 * the bar's length in seconds. Each channel's slots then go through ProceedEvent, whose callbacks
 * add notes, sounds, BGA, custom and score events offset by the running bar start time and
 * position. STOP entries are handled last in each bar through ProceedEventWithBPM: they push every
 * later event back and lengthen the bar. TimeLength and ScoreLength hold the totals once all bars
 * are done.
 */
using LaneType = Lorbetia._201x.Bm.BmxCs.NoteEvent.LaneType;
using NoteType = Lorbetia._201x.Bm.BmxCs.NoteEvent.NoteType;
using System;
using System.Collections.Generic;

namespace Lorbetia._201x.Bm.BmxCs
{
    /// <summary>
    /// BMXスコア(等間隔)の各イベントの実時間(秒スケール)を計算した構造体。
    /// 預かったBMXから計算します。
    /// </summary>
    public class BmxTimingTable
    {
	// スコアイベントのデリゲート
	protected delegate void AddAction(double sec, double pos, float data);

	// BPMを加味したスコアイベントのデリゲート
	protected delegate void AddActionEx(double sec, double pos, float data, double bpm);

	// スコア処理のイベントです。
	public class ProceedActionEventArgs : EventArgs
	{
	    // 秒
	    private double sec;
	    // 小節位置
	    private double pos;
	    // 与えられたデータ
	    private float data;
	    // データの属する小節の分割数
	    private int barDivision;
	    // データの小節内インデックス
	    private int barTiming;
	    // 与えられたデータのBPM値
	    private double bpm;
	    // データの属する小節の秒数
	    private double barSize;
	    // データの属する小節のインデックス番号
	    private int barIndex;

	    // 秒
	    public double Sec
	    { get { return sec; } }
	    // 位置
	    public double Position
	    { get { return pos; } }
	    // データ
	    public float Data
	    { get { return data; } }
	    // データの属する小節の分割数
	    public int BarDivision
	    { get { return barDivision; } }
	    // データの小節内インデックス
	    public int BarTiming
	    { get { return barTiming; } }
	    // データの属する小節のインデックス番号
	    public int BarIndex
	    { get { return barIndex; } }
	    // BPM値
	    public double Bpm
	    { get { return bpm; } }
	    // 小節の長さ
	    public double BarSize
	    { get { return barSize; } }

	    // デフォルトコンストラクタ
	    public ProceedActionEventArgs(double _sec, double _pos, float _data, double _bpm, int _baridx, int _bardiv, int _bartiming, double _barsize)
	    {
		// Copies each argument into the field behind its get-only property; no value is checked.
		barDivision = _bardiv;
		barIndex = _baridx;
		barSize = _barsize;
		barTiming = _bartiming;
		bpm = _bpm;
		data = _data;
		pos = _pos;
		sec = _sec;
	    }
	}
	// スコア処理開始時に呼ばれるデリゲート
	public delegate void ProceedActionEventHandler(object sender, ProceedActionEventArgs e);

	// ノートイベントのリスト
	protected EventList<NoteEvent> notes;
	// BGMサウンドイベントのリスト
	protected EventList<SoundEvent> sounds;
	// BGAイベントのリスト
	protected EventList<BgaEvent> bga;
	// スコアイベントのリスト
	protected EventList<ScoreEvent> score;
	// カスタムイベントのリスト
	protected EventList<CustomEvent> others;
	// ノートイベントのリスト
	public EventList<NoteEvent> Notes { get { return notes; } }
	// BGMサウンドイベントのリスト
	public EventList<SoundEvent> Sounds { get { return sounds; } }
	// BGAイベントのリスト
	public EventList<BgaEvent> Bga { get { return bga; } }
	// スコアイベントのリスト
	public EventList<ScoreEvent> Score { get { return score; } }
	// カスタムイベントのリスト
	public EventList<CustomEvent> Others { get { return others; } }

	// 全ての小節の終了秒を示します。
	protected double timeLength;
	// 全ての小節の終了位置を示します。
	protected double scoreLength;
	// 全ての小節の終了秒を示します。
	public double TimeLength { get { return timeLength; } }
	// 全ての小節の終了位置を示します。
	public double ScoreLength { get { return scoreLength; } }

        // カスタムイベントチャンネルの配列
        protected static int[] CustomChannels = {
            0x99, 0xA0, 0xA5
        };

	/// <summary>
	/// コンストラクタ。
	/// BmxScoreクラスと等しい小節数の表を作ります。
	/// </summary>
	public BmxTimingTable(Bmx bmx) : this(bmx, GetCustomChannels()) { }

	/// <summary>
	/// コンストラクタ。
	/// BmxScoreクラスと等しい小節数の表を作ります。
	/// </summary>
	public BmxTimingTable(Bmx bmx, IEnumerable<int> customChannels)
	{
	    // All five lists exist before any bar is read, because the callbacks below add to them
	    // directly.
	    sounds = new EventList<SoundEvent>();
	    notes = new EventList<NoteEvent>();
	    bga = new EventList<BgaEvent>();
	    score = new EventList<ScoreEvent>();
	    others = new EventList<CustomEvent>();

	    BmxHeader h = bmx.Header;
	    BmxScore s = bmx.Score;

	    int barLength = 0;
	    // The bar count is the largest Size among channels 0 to 254, and a null channel counts as
	    // 0, so bars past a shorter channel's end still run for the others.
	    for (int i = 0; i < 255; i++)
	    {
		int size = (s[i] == null ? 0 : s[i].Size);
		if (size > barLength) { barLength = size; }
	    }

	    double unitBpm = 0;
	    // A missing or unparseable BPM header falls back to 130. unitBpm then serves as the
	    // running tempo and is carried from bar to bar.
	    if (!double.TryParse(h["BPM"], out unitBpm)) { unitBpm = 130.0; }

	    // 小節開始秒の累積値
	    double barStartSec = 0.0;
	    // 小節開始位置の累積値
	    double barStartPos = 0.0;

	    // BPMイベント、BGAイベント等を追加します。
	    score.Add(new ScoreEvent(-1, 0.0, ScoreEvent.EventType.ChangeBpm, unitBpm));
	    // The initial tempo and Miss BGA events sit at time -1, so they sort ahead of anything
	    // placed at 0.
	    bga.Add(new BgaEvent(-1, 0.0, BgaEvent.EventType.Miss, 0));

	    // 直前の配置ノート
	    NoteEvent[] lastnote_1p = new NoteEvent[9];
	    NoteEvent[] lastnote_2p = new NoteEvent[9];
	    // The long-note channel state is kept apart from the normal-channel state. All four arrays
	    // live outside the bar loop, so a start in one bar can pair with an end in a later bar.
	    NoteEvent[] lastln_1p = new NoteEvent[9];
	    NoteEvent[] lastln_2p = new NoteEvent[9];

	    // いずれかのスコアイベントの位置とデータを受け取ったときのデリゲートで呼ぶメソッドです。
	    // スコアイベントから、実時間表に記録するためのデータを作ります。
	    string t = h["LNOBJ"];
	    // Without an LNOBJ header the id is -1, so no normal-channel value ends a long note.
	    int LnObjId = (t == null ? -1 : Base36.ToInt(t));
	    for (int i = 0; i < barLength; i++)
	    {
		double barsize = 1.0;
		// The bar length comes from the first value in channel 2's first slot, and defaults to 1.0
		// when that channel is empty for this bar.
		if (s[2][i] != null && s[2][i].DivisionNum != 0)
		    barsize = s[2][i][0][0];

		double[] times = null;
		double[] bpms = null;
		double barSizeSec = 0.0;
		// Channel 3 slot values are used as tempos directly. An empty or zero slot takes the
		// previous slot's tempo, or the running tempo for slot 0.
		if (s[3][i] != null && s[3][i].DivisionNum != 0)
		{
		    BmxScore.BarEvent be = s[3][i];
		    int sz = be.DivisionNum;
		    bpms = new double[sz];
		    times = new double[sz];
		    for (int j = 0; j < sz; j++)
		    {
			if (be[j].Count != 0) { bpms[j] = be[j][0]; }
			if (bpms[j] == 0.0)
			{
			    if (j == 0) { bpms[j] = unitBpm; }
			    else { bpms[j] = bpms[j - 1]; }
			}
		    }
		}
		// Channel 8 values are indexes looked up through GetBPM. When both channels hold data for
		// a bar, these arrays replace the channel 3 ones.
		if (s[8][i] != null && s[8][i].DivisionNum != 0)
		{
		    BmxScore.BarEvent be = s[8][i];
		    int sz = be.DivisionNum;
		    bpms = new double[sz];
		    times = new double[sz];
		    for (int j = 0; j < sz; j++)
		    {
			// An empty slot carries the previous slot's tempo forward, or the running tempo for
			// the first slot.
			if (be[j].Count == 0) { bpms[j] = (j == 0 ? unitBpm : bpms[j - 1]); continue; }
			double val;
			if (!double.TryParse(h.GetBPM((int)be[j][0]), out val)) { val = 0; }
			bpms[j] = val;

			if (bpms[j] == 0.0)
			{
			    if (j == 0) { bpms[j] = unitBpm; }
			    else { bpms[j] = bpms[j - 1]; }
			}
		    }
		}
		// A bar without tempo data becomes a single slot at the running tempo, so the code below
		// always has at least one entry.
		if (bpms == null)
		{
		    bpms = new double[1];
		    times = new double[1];
		    bpms[0] = unitBpm;
		}

		// Each slot gets the offset in seconds at which it starts, and endTime sums to the bar
		// length in seconds. For example, a 1.0-length bar split into two slots at 120 and 240 BPM
		// gives offsets 0 and 1.0, and a total of 1.5 seconds.
		times[0] = 0.0;
		double endTime = 0.0;
		for (int j = 0; j < bpms.Length; j++)
		{
		    double unit = CalcUnitSec(bpms[j], barsize, bpms.Length);
		    times[j] = endTime;

		    // A ChangeBpm event is only added when the slot tempo differs from the running one.
		    // Updating unitBpm here also gives later bars the new tempo as their default.
		    if (unitBpm != bpms[j])
		    {
			score.Add(new ScoreEvent(barStartSec + times[j], barStartPos + j * barsize / bpms.Length, ScoreEvent.EventType.ChangeBpm, bpms[j]));
			unitBpm = bpms[j];
		    }

		    endTime += unit;
		}
		barSizeSec = endTime;

		// BGM
		BmxScore.Channel bgm = s[1];
		// A channel whose Size is 0 is skipped. A null bar inside a non-empty channel is stopped
		// by the null check in ProceedEvent.
		if (bgm.Size != 0)
		{
		    ProceedEvent(bgm[i], barsize, bpms, delegate(double _sec, double _pos, float _data)
		    {
			sounds.Add(new SoundEvent(barStartSec + _sec, barStartPos + _pos, (int)_data));
		    });
		}

		// 1Pノート
		for (int ch = 0; ch < 9; ch++)
		{
		    BmxScore.Channel c = s[17 + ch];
		    if (c.Size == 0) { continue; }
		    int lane = ch;
		    ProceedEvent(c[i], barsize, bpms, delegate(double _sec, double _pos, float _data)
		    {
			// An LNOBJ value turns this lane's previous Normal note into LongStart and adds a
			// LongEnd. Two LNOBJ values in a row add a Normal note, because the last note is then
			// a LongEnd. Any other value adds a Normal note.
			if (_data == LnObjId && lastnote_1p[lane] != null && lastnote_1p[lane].Type == NoteType.Normal)
			{
			    lastnote_1p[lane].Type = NoteType.LongStart;
			    // The returned note is kept as the lane's last note, so the next LNOBJ value
			    // cannot reuse the same start.
			    lastnote_1p[lane] = notes.Add(new NoteEvent(barStartSec + _sec, barStartPos + _pos, NoteType.LongEnd, (LaneType)(1 + lane), (int)_data));
			    return;
			}
			lastnote_1p[lane] = notes.Add(new NoteEvent(barStartSec + _sec, barStartPos + _pos, NoteType.Normal, (LaneType)(1 + lane), (int)_data));
		    });
		}

		// 2Pノート
		for (int ch = 0; ch < 9; ch++)
		{
		    BmxScore.Channel c = s[33 + ch];
		    if (c.Size == 0) { continue; }
		    int lane = ch;
		    ProceedEvent(c[i], barsize, bpms, delegate(double _sec, double _pos, float _data)
		    {
			if (_data == LnObjId && lastnote_2p[lane] != null && lastnote_2p[lane].Type == NoteType.Normal)
			{
			    lastnote_2p[lane].Type = NoteType.LongStart;
			    lastnote_2p[lane] = notes.Add(new NoteEvent(barStartSec + _sec, barStartPos + _pos, NoteType.LongEnd, (LaneType)(17 + lane), (int)_data));
			    return;
			}
			lastnote_2p[lane] = notes.Add(new NoteEvent(barStartSec + _sec, barStartPos + _pos, NoteType.Normal, (LaneType)(17 + lane), (int)_data));
		    });
		}

		// 1P隠しノート
		for (int ch = 0; ch < 9; ch++)
		{
		    BmxScore.Channel c = s[49 + ch];
		    if (c.Size == 0) { continue; }
		    int lane = ch;
		    ProceedEvent(c[i], barsize, bpms, delegate(double _sec, double _pos, float _data)
		    {
			notes.Add(new NoteEvent(barStartSec + _sec, barStartPos + _pos, NoteType.Hidden, (LaneType)(1 + lane), (int)_data));
		    });
		}

		// 2P隠しノート
		for (int ch = 0; ch < 9; ch++)
		{
		    BmxScore.Channel c = s[65 + ch];
		    if (c.Size == 0) { continue; }
		    int lane = ch;
		    ProceedEvent(c[i], barsize, bpms, delegate(double _sec, double _pos, float _data)
		    {
			notes.Add(new NoteEvent(barStartSec + _sec, barStartPos + _pos, NoteType.Hidden, (LaneType)(17 + lane), (int)_data));
		    });
		}

		// 1Pロングノート
		for (int ch = 0; ch < 9; ch++)
		{
		    BmxScore.Channel c = s[81 + ch];
		    if (c.Size == 0) { continue; }
		    int lane = ch;
		    ProceedEvent(c[i], barsize, bpms, delegate(double _sec, double _pos, float _data)
		    {
			// Long-note channel values alternate per lane. The first value, or one after a
			// LongEnd, opens a LongStart, and the next one closes it with a LongEnd, whatever the
			// value is.
			if (lastln_1p[lane] == null || lastln_1p[lane].Type == NoteType.LongEnd)
			{
			    lastln_1p[lane] = notes.Add(new NoteEvent(barStartSec + _sec, barStartPos + _pos, NoteType.LongStart, (LaneType)(1 + lane), (int)_data));
			    return;
			}
			lastln_1p[lane] = notes.Add(new NoteEvent(barStartSec + _sec, barStartPos + _pos, NoteType.LongEnd, (LaneType)(1 + lane), (int)_data));
		    });
		}

		// 2Pロングノート
		for (int ch = 0; ch < 9; ch++)
		{
		    BmxScore.Channel c = s[97 + ch];
		    if (c.Size == 0) { continue; }
		    int lane = ch;
		    ProceedEvent(c[i], barsize, bpms, delegate(double _sec, double _pos, float _data)
		    {
			if (lastln_2p[lane] == null || lastln_2p[lane].Type == NoteType.LongEnd)
			{
			    lastln_2p[lane] = notes.Add(new NoteEvent(barStartSec + _sec, barStartPos + _pos, NoteType.LongStart, (LaneType)(17 + lane), (int)_data));
			    return;
			}
			lastln_2p[lane] = notes.Add(new NoteEvent(barStartSec + _sec, barStartPos + _pos, NoteType.LongEnd, (LaneType)(17 + lane), (int)_data));
		    });
		}

		// 1P地雷ノート
		for (int ch = 0; ch < 9; ch++)
		{
		    BmxScore.Channel c = s[209 + ch];
		    if (c.Size == 0) { continue; }
		    int lane = ch;
		    ProceedEvent(c[i], barsize, bpms, delegate(double _sec, double _pos, float _data)
		    {
			notes.Add(new NoteEvent(barStartSec + _sec, barStartPos + _pos, NoteType.Mine, (LaneType)(1 + lane), (int)_data));
		    });
		}

		// 2P地雷ノート
		for (int ch = 0; ch < 9; ch++)
		{
		    BmxScore.Channel c = s[225 + ch];
		    if (c.Size == 0) { continue; }
		    int lane = ch;
		    ProceedEvent(c[i], barsize, bpms, delegate(double _sec, double _pos, float _data)
		    {
			notes.Add(new NoteEvent(barStartSec + _sec, barStartPos + _pos, NoteType.Mine, (LaneType)(17 + lane), (int)_data));
		    });
		}

		// BGA
		BmxScore.Channel bgaBase = s[4];
		if (bgaBase.Size != 0)
		{
		    ProceedEvent(bgaBase[i], barsize, bpms, delegate(double _sec, double _pos, float _data)
		    {
			bga.Add(new BgaEvent(barStartSec + _sec, barStartPos + _pos, BgaEvent.EventType.Normal, (int)_data));
		    });
		}
		BmxScore.Channel bgaLayer1 = s[7];
		if (bgaLayer1.Size != 0)
		{
		    ProceedEvent(bgaLayer1[i], barsize, bpms, delegate(double _sec, double _pos, float _data)
		    {
			bga.Add(new BgaEvent(barStartSec + _sec, barStartPos + _pos, BgaEvent.EventType.Layer1, (int)_data));
		    });
		}
		BmxScore.Channel bgaLayer2 = s[10];
		if (bgaLayer2.Size != 0)
		{
		    ProceedEvent(bgaLayer2[i], barsize, bpms, delegate(double _sec, double _pos, float _data)
		    {
			bga.Add(new BgaEvent(barStartSec + _sec, barStartPos + _pos, BgaEvent.EventType.Layer2, (int)_data));
		    });
		}
		BmxScore.Channel bgaMiss = s[6];
		if (bgaMiss.Size != 0)
		{
		    ProceedEvent(bgaMiss[i], barsize, bpms, delegate(double _sec, double _pos, float _data)
		    {
			bga.Add(new BgaEvent(barStartSec + _sec, barStartPos + _pos, BgaEvent.EventType.Miss, (int)_data));
		    });
		}

		// Channels 0B to 0E set the opacity of layer types 1 to 4.
		for (int ch = 0; ch < 4; ch++)
		{
		    BmxScore.Channel c = s[0x0B + ch];
		    if (c.Size == 0) { continue; }
		    int layer = ch;
		    ProceedEvent(c[i], barsize, bpms, delegate(double _sec, double _pos, float _data)
		    {
			bga.Add(new BgaEvent(barStartSec + _sec, barStartPos + _pos, (BgaEvent.EventType)(1 + layer), BgaEvent.ActionType.Alpha, (int)_data));
		    });
		}

		// ARGB : channels A1 to A4 set the colour of layer types 1 to 4.
		for (int ch = 0; ch < 4; ch++)
		{
		    BmxScore.Channel c = s[0xA1 + ch];
		    if (c.Size == 0) { continue; }
		    int layer = ch;
		    ProceedEvent(c[i], barsize, bpms, delegate(double _sec, double _pos, float _data)
		    {
			// The ARGB definition for the value is split on commas. With fewer than four parts the
			// colour becomes 255 in every byte.
			string[] argb = (h.GetDefinition("ARGB", (int)_data) ?? "").Split(',');
			if (argb.Length < 4)
			    argb = new string[] { "255", "255", "255", "255" };
			int color = 0;
			for (int k = 0; k < 4; k++)
			    color = (color << 8) + int.Parse(argb[k]);
			bga.Add(new BgaEvent(barStartSec + _sec, barStartPos + _pos, (BgaEvent.EventType)(1 + layer), BgaEvent.ActionType.Argb, color));
		    });
		}

		// Each listed channel id is stored on its CustomEvent. The one-argument constructor passes
		// the CustomChannels entries.
		foreach (int j in customChannels)
		{
		    int chid = j;
		    BmxScore.Channel c = s[chid];
		    if (c.Size == 0) { continue; }
		    ProceedEvent(c[i], barsize, bpms, delegate(double _sec, double _pos, float _data)
		    {
			others.Add(new CustomEvent(barStartSec + _sec, barStartPos + _pos, chid, (int)_data));
		    });
		}

		// The lists are sorted before the STOP pass, so the range lookups below run on this bar's
		// events in time order.
		notes.Sort();
		sounds.Sort();
		bga.Sort();
		score.Sort();
		others.Sort();

		// STOP
		BmxScore.Channel stop = s[9];
		if (stop.Size != 0)
		{
		    ProceedEventWithBPM(stop[i], barsize, bpms, delegate(double _sec, double _pos, float _data, double _bpm)
		    {
			// The STOP value counts units of 1/192 of a 1.0-length bar at the slot's tempo. For
			// example, 48 at 120 BPM gives 48 * (240/120/192) = 0.5 seconds.
			double stopSec = double.Parse(h.GetSTOP((int)_data)) * CalcUnitSec(_bpm, 1.0, 192);
			double stopAt = barStartSec + _sec;
			// Every event the range lookup returns from stopAt onward moves back by stopSec.
			// Events exactly at stopAt keep their time, so they come before the pause.
			foreach (ScoreEvent ev in score.GetRange(stopAt, double.PositiveInfinity))
			    if (ev.Time != stopAt)
				ev.Time += stopSec;
			foreach (BgaEvent ev in bga.GetRange(stopAt, double.PositiveInfinity))
			    if (ev.Time != stopAt)
				ev.Time += stopSec;
			foreach (SoundEvent ev in sounds.GetRange(stopAt, double.PositiveInfinity))
			    if (ev.Time != stopAt)
				ev.Time += stopSec;
			foreach (NoteEvent ev in notes.GetRange(stopAt, double.PositiveInfinity))
			    if (ev.Time != stopAt)
				ev.Time += stopSec;
			foreach (CustomEvent ev in others.GetRange(stopAt, double.PositiveInfinity))
			    if (ev.Time != stopAt)
				ev.Time += stopSec;
			// The Stop and Resume events are added after the shift, so they are not moved by their
			// own pause.
			score.Add(new ScoreEvent(barStartSec + _sec, barStartPos + _pos, ScoreEvent.EventType.Stop, stopSec));
			score.Add(new ScoreEvent(barStartSec + _sec + stopSec, barStartPos + _pos, ScoreEvent.EventType.Resume, 0.0));
			// Adding the pause to the bar's seconds makes the BarLine length and every later bar
			// start include it.
			barSizeSec += stopSec;
		    });
		}

		// The BarLine event records the bar's full length in seconds, stops included, at the bar's
		// start time and position.
		score.Add(new ScoreEvent(barStartSec, barStartPos, ScoreEvent.EventType.BarLine, barSizeSec));
		barStartSec += barSizeSec;
		barStartPos += barsize;
	    }
	    notes.Sort();
	    sounds.Sort();
	    bga.Sort();
	    score.Sort();
	    others.Sort();
	    // After the last bar, the running start time and position equal the chart's end.
	    timeLength = barStartSec;
	    scoreLength = barStartPos;
	}


	/// <summary>
	/// スコアのアイテムをフレームのリストに詰める処理をします。
	/// BmxScore.Channelメソッドから呼びます。
	/// </summary>
	protected static void ProceedEvent(BmxScore.BarEvent be, double barlen, double[] bpmChange, AddAction addAction)
	{
	    // A null bar does nothing, so callers can pass bars past a channel's end.
	    if (be == null) { return; }
	    // BPM配列のサイズ
	    int bpmsize = bpmChange.Length;
	    // イベント区分数 0..EventCnt-1
	    int cnt = be.DivisionNum;
	    // 仮想的なイベント区分数 0..MaxBardiv*(bpmCnt-1)+EventCnt-1
	    int maxcnt = bpmsize * cnt;
	    
	    // 加算する変位秒
	    double addsec = 0.0;
	    // 現在参照しているBPM配列の添字
	    int bpmIdx = 0;
	    // 加算した秒の累積値
	    double summationAddSec = 0.0;

	    // ノートの数だけ
	    for (int i = 0; i < cnt; i++)
	    {
		// normIdx counts the units of slot i already timed with earlier tempos. The remaining
		// units use the tempo current at the slot's end.
		int normIdx = 0;
		// 現在の区分の終わりより前に次の仮想BPM位置があれば、次の位置を参照する
		for (; (bpmIdx + 1) * cnt < (i + 1) * bpmsize; bpmIdx++)
		{ // 次の区分列までに掛かる区分数
		    int next = ((bpmIdx + 1) * cnt - (normIdx + i * bpmsize));
		    // 加算する秒の算出
		    summationAddSec += CalcUnitSec(bpmChange[bpmIdx], barlen, maxcnt) * next;
		    // この時点で終わった区分数の加算
		    normIdx += next;
		}
		// 次の区分列~次の小節までに掛かる区分数
		int last = bpmsize - normIdx;
		// 加算する秒の算出
		double unitsec = CalcUnitSec(bpmChange[bpmIdx], barlen, maxcnt) * last;
		summationAddSec += unitsec;

		// アイテムを使って、追加処理を呼び出す
		IList<float> items = be[i];
		if (items != null)
		{
		    foreach (float item in items)
		    {
			// The position is the slot's even share of the bar length, independent of tempo. Only
			// the time reflects tempo changes.
			addAction(addsec, i * barlen / cnt, item);
		    }
		}
		// An empty slot (null items) adds its duration too, so the next slot starts after it.
		addsec += summationAddSec;
		summationAddSec = 0.0;
	    }
	}

	/// <summary>
	/// BPM値を伴うイベントを処理する場合のスコアのアイテムをフレームのリストに詰める処理をします。
	/// BmxScore.Channelメソッドから呼びます。
	/// </summary>
	protected static void ProceedEventWithBPM(BmxScore.BarEvent be, double barlen, double[] bpmChange, AddActionEx addAction)
	{
	    // Uses the same timing walk as ProceedEvent. It differs only in passing a tempo to the
	    // callback.
	    if (be == null) { return; }
	    // BPM配列のサイズ
	    int bpmsize = bpmChange.Length;
	    // イベント区分数 0..EventCnt-1
	    int cnt = be.DivisionNum;
	    // 仮想的なイベント区分数 0..MaxBardiv*(bpmCnt-1)+EventCnt-1
	    int maxcnt = bpmsize * cnt;
	    
	    // 加算する変位秒
	    double addsec = 0.0;
	    // 現在参照しているBPM配列の添字
	    int bpmIdx = 0;
	    // 加算した秒の累積値
	    double summationAddSec = 0.0;

	    // ノートの数だけ
	    for (int i = 0; i < cnt; i++)
	    {
		int normIdx = 0;
		// 現在の区分の終わりより前に次の仮想BPM位置があれば、次の位置を参照する
		for (; (bpmIdx + 1) * cnt < (i + 1) * bpmsize; bpmIdx++)
		{ // 次の区分列までに掛かる区分数
		    int next = ((bpmIdx + 1) * cnt - (normIdx + i * bpmsize));
		    // 加算する秒の算出
		    summationAddSec += CalcUnitSec(bpmChange[bpmIdx], barlen, maxcnt) * next;
		    // この時点で終わった区分数の加算
		    normIdx += next;
		}
		// 次の区分列~次の小節までに掛かる区分数
		int last = bpmsize - normIdx;
		// 加算する秒の算出
		double unitsec = CalcUnitSec(bpmChange[bpmIdx], barlen, maxcnt) * last;
		summationAddSec += unitsec;

		// アイテムを使って、追加処理を呼び出す
		IList<float> items = be[i];
		if (items != null)
		{
		    foreach (float item in items)
		    {
			// The stop callback receives the tempo in effect at the start of the slot, so the
			// STOP length is scaled by that tempo.
			addAction(addsec, i * barlen / cnt, item, bpmChange[i * bpmsize / cnt]);
		    }
		}
		addsec += summationAddSec;
		summationAddSec = 0.0;
	    }
	}

	/// <summary>
	/// 1区分の秒を算出します。
	/// </summary>
	protected static double CalcUnitSec(double bpm, double barlen, int division)
	{
	    // 240/bpm is the seconds for a 1.0-length bar, scaled by bar length and split into equal
	    // divisions. For example, 120 BPM, length 1.0 and 4 divisions give 0.5 seconds.
	    return (240 / bpm) * barlen / division;
	}

	/// <summary>
	/// 既定のカスタムイベントチャンネルを列挙します。
	/// </summary>
	protected static IEnumerable<int> GetCustomChannels()
	{
	    // Yields the static CustomChannels entries in array order each time it is enumerated.
	    foreach (int ch in CustomChannels)
	    {
		yield return ch;
	    }
	}
    }
}
