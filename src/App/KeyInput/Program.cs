using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
namespace App.KeyInput{
	internal static class AppState {
		internal static readonly string[] Letters = new string[] { "a", "b" };

		internal static char BlankChar = ' ';

		internal static int PendingIndex = -1;

		internal static int SelectedIndex = -1;

		internal static int HoverIndex = -1;

		internal static int Counter = 0;

		/// <summary>
		/// Copied once when the type initializes. Later changes to token_counter do not show up
		/// here.
		/// </summary>
		internal static int TokenCounter = ZoneGraphing.ZoneGraphs.token_counter;

		internal static int TokenIndex = Program.tokenindex;

		internal static bool IsActive = false;

		internal static bool IsLocked = false;

		internal static string InputBuffer = "";

		internal static string OutputBuffer = "" ;

		internal static string ScratchText = "" ;

		internal static string StatusText = "" ;

		internal static string LastKeys = "" ;

		/// <summary>
		/// These lists start with one empty string, so their length is 1. RecentKeys, ScanLines and
		/// ReservedWords start truly empty.
		/// </summary>
		internal static FSharpList<string> Tokens = Microsoft.FSharp.Collections.FSharpList<string>.Cons("", Microsoft.FSharp.Collections.FSharpList<string>.Empty);

		internal static FSharpList<string> Words = Microsoft.FSharp.Collections.FSharpList<string>.Cons("", Microsoft.FSharp.Collections.FSharpList<string>.Empty);

		internal static string DefaultMode = "Scribble";

		internal static string AccountType = "PREPAID" ;

		internal static FSharpList<string> KeyQueue = Microsoft.FSharp.Collections.FSharpList<string>.Cons("", Microsoft.FSharp.Collections.FSharpList<string>.Empty);

		internal static FSharpList<string> CharQueue = Microsoft.FSharp.Collections.FSharpList<string>.Cons("", Microsoft.FSharp.Collections.FSharpList<string>.Empty);

		internal static FSharpList<string> ModifierKeys = Microsoft.FSharp.Collections.FSharpList<string>.Cons("", Microsoft.FSharp.Collections.FSharpList<string>.Empty);

		internal static FSharpList<string> RecentKeys = Microsoft.FSharp.Collections.FSharpList<string>.Empty;

		internal static FSharpList<string> ScanLines = Microsoft.FSharp.Collections.FSharpList<string>.Empty;

		internal static FSharpList<string> ReservedWords = Microsoft.FSharp.Collections.FSharpList<string>.Empty;

		internal static FSharpList<string> Candidates = Microsoft.FSharp.Collections.FSharpList<string>.Cons("", Microsoft.FSharp.Collections.FSharpList<string>.Empty);

		internal static int Position = 0;

		internal static FSharpList<string> Suggestions = Microsoft.FSharp.Collections.FSharpList<string>.Cons("", Microsoft.FSharp.Collections.FSharpList<string>.Empty);

		internal static int Offset = 0;

		internal static FSharpList<string> Events = Microsoft.FSharp.Collections.FSharpList<string>.Cons("", Microsoft.FSharp.Collections.FSharpList<string>.Empty);

		internal static int Retries = 0;

		internal static int ActiveKeyCount = Microsoft.FSharp.Core.StringModule.Length(Program.active_keys);

		internal static System.Tuple<int, int> PageBounds = new Tuple<int, int>(0,0);

		internal static readonly Form HelperForm = new Form();

		internal static readonly Form MainWindow;

		internal static readonly PrintDocument Printer;

		internal static System.Drawing.Graphics FormGraphics;

		internal static ColorBlend GradientBlend;

		internal static readonly Unit Sentinel;

		internal static readonly System.Timers.Timer IdleTimer;

		internal static char PressedKey;

		internal static Label CharLabel;

		internal static readonly Label InfoLabel;

		internal static int Generation = 0;
		/// <summary>
		/// Runs once, after every field initializer above, so TokenCounter, TokenIndex and
		/// ActiveKeyCount already hold their values here. Each readonly field below can only be
		/// assigned in this block.
		/// </summary>
		static AppState()
		{
			((System.Windows.Forms.Control)Program.gm).Text = Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<FSharpFunc<int, String>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<int, System.String>, Microsoft.FSharp.Core.Unit, System.String, System.String>("%d tokens left so far")).Invoke(Program.faxes);
			((System.Windows.Forms.Control)Program.gm).Visible = true;
			Program.gm.TopMost = true;
			((System.Windows.Forms.Control)Program.gm).BackColor = Color.White;
			// Item1 is used as the width and Item2 as the height.
			Program.gm.Size = new System.Drawing.Size(GI.gip.screenSize.Item1, GI.gip.screenSize.Item2);
			MainWindow = Program.gm;
			Printer = new PrintDocument();
			// A Graphics from CreateGraphics draws straight onto the control. Anything drawn
			// through it is lost when the control next repaints.
			FormGraphics = ((System.Windows.Forms.Control)Program.form).CreateGraphics();
			Program.gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			GradientBlend = new ColorBlend();
			// The interval is in milliseconds, so 120E3 is 120 seconds, or two minutes.
			IdleTimer = new System.Timers.Timer(120E3);
			// With AutoReset off, Program.gn fires once after being enabled, not repeatedly.
			Program.gn.AutoReset = false;
			Program.gn.Enabled = true;
			// F# represents unit as null in .NET, so null is its only value.
			Sentinel = null;

			CommonExtensions.AddToObservable<MouseEventArgs>(RuntimeHelpers.CreateEvent<MouseEventHandler, MouseEventArgs>(Program.l.cr, Program.m.cs, Program.o.ct), Program.p.cu);
			CommonExtensions.AddToObservable<KeyPressEventArgs>(RuntimeHelpers.CreateEvent<KeyPressEventHandler, KeyPressEventArgs>(Program.q.cv, Program.r.cw, Program.t.cx), Program.u.cy);

			// A snapshot taken at initialization. Later changes to Program.key are not reflected
			// here.
			PressedKey = Program.key;
			InfoLabel = new System.Windows.Forms.Label();
			((System.Windows.Forms.Control)Program.go).Text = Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new Microsoft.FSharp.Core.PrintfFormat<string, Microsoft.FSharp.Core.Unit, string, string, char>("%P()", new object[] { Program.currentchar }, null));
			((System.Windows.Forms.Control)Program.go).Location = new System.Drawing.Point(50, 50);
			CharLabel = Program.go;

			// Each of the four key-press subscriptions gets only the events its filter lets
			// through. If the filters overlap, one key press reaches several handlers, in
			// subscription order.
			FSharpFunc<KeyPressEventArgs, Unit> keyHandler = Program.v.cz;
			CommonExtensions.AddToObservable<KeyPressEventArgs>(EventModule.Filter<KeyPressEventArgs, KeyPressEventHandler>(Program.w.da, RuntimeHelpers.CreateEvent<KeyPressEventHandler, KeyPressEventArgs>(Program.x.db, Program.y.dc, Program.aa.dd)), keyHandler);
			keyHandler = Program.ai.di;
			CommonExtensions.AddToObservable<KeyPressEventArgs>(EventModule.Filter<KeyPressEventArgs, KeyPressEventHandler>(Program.aj.dj, RuntimeHelpers.CreateEvent<KeyPressEventHandler, KeyPressEventArgs>(Program.ak.dk, Program.al.dl, Program.an.dm)), keyHandler);
			keyHandler = Program.aq.dp;
			CommonExtensions.AddToObservable<KeyPressEventArgs>(EventModule.Filter<KeyPressEventArgs, KeyPressEventHandler>(Program.ar.dq, RuntimeHelpers.CreateEvent<KeyPressEventHandler, KeyPressEventArgs>(Program.at.dr, Program.au.ds, Program.aw.dt)), keyHandler);
			keyHandler = Program.az.dv;
			CommonExtensions.AddToObservable<KeyPressEventArgs>(EventModule.Filter<KeyPressEventArgs, KeyPressEventHandler>(Program.ba.dw, RuntimeHelpers.CreateEvent<KeyPressEventHandler, KeyPressEventArgs>(Program.bb.dx, Program.bc.dy, Program.be.dz)), keyHandler);

			CommonExtensions.AddToObservable<EventArgs>(RuntimeHelpers.CreateEvent<EventHandler, EventArgs>(Program.bj.ed, Program.bk.ee, Program.bm.ef), Program.bn.eg);

			FSharpFunc<MouseEventArgs, Unit> mouseHandler = Program.bo.eh;
			// Only this mouse handler is filtered. The two below receive every event from their
			// sources.
			CommonExtensions.AddToObservable<MouseEventArgs>(EventModule.Filter<MouseEventArgs, MouseEventHandler>(Program.bp.ei, RuntimeHelpers.CreateEvent<MouseEventHandler, MouseEventArgs>(Program.bq.ej, Program.br.ek, Program.bt.el)), mouseHandler);
			mouseHandler = Program.bu.em;
			CommonExtensions.AddToObservable<MouseEventArgs>(RuntimeHelpers.CreateEvent<MouseEventHandler, MouseEventArgs>(Program.bv.en, Program.bw.eo, Program.bz.ep), mouseHandler);
			mouseHandler = Program.ca.eq;
			CommonExtensions.AddToObservable<MouseEventArgs>(RuntimeHelpers.CreateEvent<MouseEventHandler, MouseEventArgs>(Program.cb.er, Program.cc.es, Program.ce.et), mouseHandler);
		}
	}

	/// <summary>
	/// The module the window's code reads: each value is a view of the AppState field that holds
	/// it, and each nested class holds one F# function value that AppState subscribes with.
	/// </summary>
	internal static class Program {
		internal static Form gm => AppState.HelperForm;

		internal static Form form => AppState.MainWindow;

		internal static Graphics gr => AppState.FormGraphics;

		internal static System.Timers.Timer gn => AppState.IdleTimer;

		internal static Label go => AppState.InfoLabel;

		internal static char currentchar => AppState.PressedKey;

		internal static int faxes => AppState.TokenCounter;

		internal static char key => AppState.BlankChar;

		internal static int tokenindex => AppState.Counter;

		internal static string active_keys => AppState.LastKeys;

		/// <summary>
		/// The typed line cut at its spaces, as the handlers hand it on.
		/// </summary>
		private static FSharpList<string> words => ZoneGraphing.ZoneGraphs.splitspaceLine(AppState.LastKeys);

		// MouseClick: the demo draws on the window.
		internal static class l { internal static readonly FSharpFunc<MouseEventHandler, Unit> cr = FSharpFunc<MouseEventHandler, Unit>.FromConverter(h => { form.MouseClick += h; return null; }); }
		internal static class m { internal static readonly FSharpFunc<MouseEventHandler, Unit> cs = FSharpFunc<MouseEventHandler, Unit>.FromConverter(h => { form.MouseClick -= h; return null; }); }
		internal static class o { internal static readonly FSharpFunc<FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>>, MouseEventHandler> ct = FSharpFunc<FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>>, MouseEventHandler>.FromConverter(f => (sender, e) => f.Invoke(sender).Invoke(e)); }
		internal static class p { internal static readonly FSharpFunc<MouseEventArgs, Unit> cu = FSharpFunc<MouseEventArgs, Unit>.FromConverter(e => { DMAAF.dmaafp.gSw_APPLIANCE(gr); return null; }); }

		// KeyPress: the label shows the key last typed.
		internal static class q { internal static readonly FSharpFunc<KeyPressEventHandler, Unit> cv = FSharpFunc<KeyPressEventHandler, Unit>.FromConverter(h => { form.KeyPress += h; return null; }); }
		internal static class r { internal static readonly FSharpFunc<KeyPressEventHandler, Unit> cw = FSharpFunc<KeyPressEventHandler, Unit>.FromConverter(h => { form.KeyPress -= h; return null; }); }
		internal static class t { internal static readonly FSharpFunc<FSharpFunc<object, FSharpFunc<KeyPressEventArgs, Unit>>, KeyPressEventHandler> cx = FSharpFunc<FSharpFunc<object, FSharpFunc<KeyPressEventArgs, Unit>>, KeyPressEventHandler>.FromConverter(f => (sender, e) => f.Invoke(sender).Invoke(e)); }
		internal static class u { internal static readonly FSharpFunc<KeyPressEventArgs, Unit> cy = FSharpFunc<KeyPressEventArgs, Unit>.FromConverter(e => {
			AppState.PressedKey = e.KeyChar;
			go.Text = $"{currentchar}";
			return null; }); }

		// KeyPress, no control character: the character joins the typed line.
		internal static class v { internal static readonly FSharpFunc<KeyPressEventArgs, Unit> cz = FSharpFunc<KeyPressEventArgs, Unit>.FromConverter(e => { AppState.LastKeys = AppState.LastKeys + e.KeyChar; return null; }); }
		internal static class w { internal static readonly FSharpFunc<KeyPressEventArgs, bool> da = FSharpFunc<KeyPressEventArgs, bool>.FromConverter(e => !char.IsControl(e.KeyChar)); }
		internal static class x { internal static readonly FSharpFunc<KeyPressEventHandler, Unit> db = q.cv; }
		internal static class y { internal static readonly FSharpFunc<KeyPressEventHandler, Unit> dc = r.cw; }
		internal static class aa { internal static readonly FSharpFunc<FSharpFunc<object, FSharpFunc<KeyPressEventArgs, Unit>>, KeyPressEventHandler> dd = t.cx; }

		// KeyPress, Enter: the typed line's words are analyzed, and the line starts again.
		internal static class ai { internal static readonly FSharpFunc<KeyPressEventArgs, Unit> di = FSharpFunc<KeyPressEventArgs, Unit>.FromConverter(e => {
			FSharpList<string> typed = words;
			AppState.LastKeys = "";
			DMAAF.dmaafp.gSw_ANALYZER(gr, go, typed, typed);
			return null; }); }
		internal static class aj { internal static readonly FSharpFunc<KeyPressEventArgs, bool> dj = FSharpFunc<KeyPressEventArgs, bool>.FromConverter(e => e.KeyChar == '\r'); }
		internal static class ak { internal static readonly FSharpFunc<KeyPressEventHandler, Unit> dk = q.cv; }
		internal static class al { internal static readonly FSharpFunc<KeyPressEventHandler, Unit> dl = r.cw; }
		internal static class an { internal static readonly FSharpFunc<FSharpFunc<object, FSharpFunc<KeyPressEventArgs, Unit>>, KeyPressEventHandler> dm = t.cx; }

		// KeyPress, Backspace: the typed line loses its last character.
		internal static class aq { internal static readonly FSharpFunc<KeyPressEventArgs, Unit> dp = FSharpFunc<KeyPressEventArgs, Unit>.FromConverter(e => {
			AppState.LastKeys = AppState.LastKeys.Length > 0 ? AppState.LastKeys.Substring(0, AppState.LastKeys.Length - 1) : "";
			return null; }); }
		internal static class ar { internal static readonly FSharpFunc<KeyPressEventArgs, bool> dq = FSharpFunc<KeyPressEventArgs, bool>.FromConverter(e => e.KeyChar == '\b'); }
		internal static class at { internal static readonly FSharpFunc<KeyPressEventHandler, Unit> dr = q.cv; }
		internal static class au { internal static readonly FSharpFunc<KeyPressEventHandler, Unit> ds = r.cw; }
		internal static class aw { internal static readonly FSharpFunc<FSharpFunc<object, FSharpFunc<KeyPressEventArgs, Unit>>, KeyPressEventHandler> dt = t.cx; }

		// KeyPress, Ctrl+S: the typed line's words are filed, and the line starts again.
		internal static class az { internal static readonly FSharpFunc<KeyPressEventArgs, Unit> dv = FSharpFunc<KeyPressEventArgs, Unit>.FromConverter(e => {
			FSharpList<string> typed = words;
			AppState.LastKeys = "";
			DMAAF.dmaafp.gSw_FILING(gr, go, typed, typed);
			return null; }); }
		internal static class ba { internal static readonly FSharpFunc<KeyPressEventArgs, bool> dw = FSharpFunc<KeyPressEventArgs, bool>.FromConverter(e => e.KeyChar == (char)19); }
		internal static class bb { internal static readonly FSharpFunc<KeyPressEventHandler, Unit> dx = q.cv; }
		internal static class bc { internal static readonly FSharpFunc<KeyPressEventHandler, Unit> dy = r.cw; }
		internal static class be { internal static readonly FSharpFunc<FSharpFunc<object, FSharpFunc<KeyPressEventArgs, Unit>>, KeyPressEventHandler> dz = t.cx; }

		// DoubleClick: the repaint wipes what was drawn on the window.
		internal static class bj { internal static readonly FSharpFunc<EventHandler, Unit> ed = FSharpFunc<EventHandler, Unit>.FromConverter(h => { form.DoubleClick += h; return null; }); }
		internal static class bk { internal static readonly FSharpFunc<EventHandler, Unit> ee = FSharpFunc<EventHandler, Unit>.FromConverter(h => { form.DoubleClick -= h; return null; }); }
		internal static class bm { internal static readonly FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler> ef = FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler>.FromConverter(f => (sender, e) => f.Invoke(sender).Invoke(e)); }
		internal static class bn { internal static readonly FSharpFunc<EventArgs, Unit> eg = FSharpFunc<EventArgs, Unit>.FromConverter(e => { form.Refresh(); return null; }); }

		// MouseDown, right button: the typed line's file is paged back.
		internal static class bo { internal static readonly FSharpFunc<MouseEventArgs, Unit> eh = FSharpFunc<MouseEventArgs, Unit>.FromConverter(e => { GI.dmai.gSw_PAGER(gr, go, words, words); return null; }); }
		internal static class bp { internal static readonly FSharpFunc<MouseEventArgs, bool> ei = FSharpFunc<MouseEventArgs, bool>.FromConverter(e => e.Button == MouseButtons.Right); }
		internal static class bq { internal static readonly FSharpFunc<MouseEventHandler, Unit> ej = FSharpFunc<MouseEventHandler, Unit>.FromConverter(h => { form.MouseDown += h; return null; }); }
		internal static class br { internal static readonly FSharpFunc<MouseEventHandler, Unit> ek = FSharpFunc<MouseEventHandler, Unit>.FromConverter(h => { form.MouseDown -= h; return null; }); }
		internal static class bt { internal static readonly FSharpFunc<FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>>, MouseEventHandler> el = o.ct; }

		// MouseMove: with the left button held, a line is scribbled from the last pointer place.
		internal static class bu { internal static readonly FSharpFunc<MouseEventArgs, Unit> em = FSharpFunc<MouseEventArgs, Unit>.FromConverter(e => {
			if (e.Button == MouseButtons.Left)
			{
				gr.DrawLine(Pens.Black, AppState.PageBounds.Item1, AppState.PageBounds.Item2, e.X, e.Y);
			}
			AppState.PageBounds = new Tuple<int, int>(e.X, e.Y);
			return null; }); }
		internal static class bv { internal static readonly FSharpFunc<MouseEventHandler, Unit> en = FSharpFunc<MouseEventHandler, Unit>.FromConverter(h => { form.MouseMove += h; return null; }); }
		internal static class bw { internal static readonly FSharpFunc<MouseEventHandler, Unit> eo = FSharpFunc<MouseEventHandler, Unit>.FromConverter(h => { form.MouseMove -= h; return null; }); }
		internal static class bz { internal static readonly FSharpFunc<FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>>, MouseEventHandler> ep = o.ct; }

		// MouseUp: the pointer's place is handed to the evaluator as region items 5 and 6.
		internal static class ca { internal static readonly FSharpFunc<MouseEventArgs, Unit> eq = FSharpFunc<MouseEventArgs, Unit>.FromConverter(e => {
			Expressions.StatementEvaluator.xyz_rdf_pPlaces(gr, go, words, ListModule.OfArray(new[] { "", "", "", "", "", $"{e.X}", $"{e.Y}" }));
			return null; }); }
		internal static class cb { internal static readonly FSharpFunc<MouseEventHandler, Unit> er = FSharpFunc<MouseEventHandler, Unit>.FromConverter(h => { form.MouseUp += h; return null; }); }
		internal static class cc { internal static readonly FSharpFunc<MouseEventHandler, Unit> es = FSharpFunc<MouseEventHandler, Unit>.FromConverter(h => { form.MouseUp -= h; return null; }); }
		internal static class ce { internal static readonly FSharpFunc<FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>>, MouseEventHandler> et = o.ct; }

		[STAThread]
		static void Main()
		{
			form.Controls.Add(go);
			Application.Run(form);
		}
	}
}
