using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
namespace App.KeyInput{
	/// <summary>
	/// The window's start, and the F# function values that AppState subscribes with: for each
	/// event its add, its remove and its delegate maker, then the filters and the handlers.
	/// </summary>
	internal static class Program {
		/// <summary>
		/// The typed line cut at its spaces, as the handlers hand it on.
		/// </summary>
		private static FSharpList<string> words => ZoneGraphing.ZoneGraphs.splitspaceLine(AppState.LastKeys);

		// MouseClick: the demo draws on the window.
		internal static readonly FSharpFunc<MouseEventHandler, Unit> addMouseClick = FSharpFunc<MouseEventHandler, Unit>.FromConverter(h => { AppState.MainWindow.MouseClick += h; return null; });
		internal static readonly FSharpFunc<MouseEventHandler, Unit> removeMouseClick = FSharpFunc<MouseEventHandler, Unit>.FromConverter(h => { AppState.MainWindow.MouseClick -= h; return null; });
		internal static readonly FSharpFunc<FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>>, MouseEventHandler> toMouseEventHandler = FSharpFunc<FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>>, MouseEventHandler>.FromConverter(f => (sender, e) => f.Invoke(sender).Invoke(e));
		internal static readonly FSharpFunc<MouseEventArgs, Unit> runDemo = FSharpFunc<MouseEventArgs, Unit>.FromConverter(e => { DMAAF.dmaafp.gSw_APPLIANCE(AppState.FormGraphics); return null; });

		// KeyPress: the label shows the key last typed.
		internal static readonly FSharpFunc<KeyPressEventHandler, Unit> addKeyPress = FSharpFunc<KeyPressEventHandler, Unit>.FromConverter(h => { AppState.MainWindow.KeyPress += h; return null; });
		internal static readonly FSharpFunc<KeyPressEventHandler, Unit> removeKeyPress = FSharpFunc<KeyPressEventHandler, Unit>.FromConverter(h => { AppState.MainWindow.KeyPress -= h; return null; });
		internal static readonly FSharpFunc<FSharpFunc<object, FSharpFunc<KeyPressEventArgs, Unit>>, KeyPressEventHandler> toKeyPressEventHandler = FSharpFunc<FSharpFunc<object, FSharpFunc<KeyPressEventArgs, Unit>>, KeyPressEventHandler>.FromConverter(f => (sender, e) => f.Invoke(sender).Invoke(e));
		internal static readonly FSharpFunc<KeyPressEventArgs, Unit> showKey = FSharpFunc<KeyPressEventArgs, Unit>.FromConverter(e => {
			AppState.PressedKey = e.KeyChar;
			AppState.InfoLabel.Text = $"{AppState.PressedKey}";
			return null; });

		// KeyPress, no control character: the character joins the typed line.
		internal static readonly FSharpFunc<KeyPressEventArgs, Unit> appendKey = FSharpFunc<KeyPressEventArgs, Unit>.FromConverter(e => { AppState.LastKeys = AppState.LastKeys + e.KeyChar; return null; });
		internal static readonly FSharpFunc<KeyPressEventArgs, bool> isNotControl = FSharpFunc<KeyPressEventArgs, bool>.FromConverter(e => !char.IsControl(e.KeyChar));

		// KeyPress, Enter: the typed line's words are analyzed, and the line starts again.
		internal static readonly FSharpFunc<KeyPressEventArgs, Unit> analyzeLine = FSharpFunc<KeyPressEventArgs, Unit>.FromConverter(e => {
			FSharpList<string> typed = words;
			AppState.LastKeys = "";
			DMAAF.dmaafp.gSw_ANALYZER(AppState.FormGraphics, AppState.InfoLabel, typed, typed);
			return null; });
		internal static readonly FSharpFunc<KeyPressEventArgs, bool> isEnter = FSharpFunc<KeyPressEventArgs, bool>.FromConverter(e => e.KeyChar == '\r');

		// KeyPress, Backspace: the typed line loses its last character.
		internal static readonly FSharpFunc<KeyPressEventArgs, Unit> dropLastKey = FSharpFunc<KeyPressEventArgs, Unit>.FromConverter(e => {
			AppState.LastKeys = AppState.LastKeys.Length > 0 ? AppState.LastKeys.Substring(0, AppState.LastKeys.Length - 1) : "";
			return null; });
		internal static readonly FSharpFunc<KeyPressEventArgs, bool> isBackspace = FSharpFunc<KeyPressEventArgs, bool>.FromConverter(e => e.KeyChar == '\b');

		// KeyPress, Ctrl+S: the typed line's words are filed, and the line starts again.
		internal static readonly FSharpFunc<KeyPressEventArgs, Unit> fileLine = FSharpFunc<KeyPressEventArgs, Unit>.FromConverter(e => {
			FSharpList<string> typed = words;
			AppState.LastKeys = "";
			DMAAF.dmaafp.gSw_FILING(AppState.FormGraphics, AppState.InfoLabel, typed, typed);
			return null; });
		internal static readonly FSharpFunc<KeyPressEventArgs, bool> isCtrlS = FSharpFunc<KeyPressEventArgs, bool>.FromConverter(e => e.KeyChar == (char)19);

		// DoubleClick: the repaint wipes what was drawn on the window.
		internal static readonly FSharpFunc<EventHandler, Unit> addDoubleClick = FSharpFunc<EventHandler, Unit>.FromConverter(h => { AppState.MainWindow.DoubleClick += h; return null; });
		internal static readonly FSharpFunc<EventHandler, Unit> removeDoubleClick = FSharpFunc<EventHandler, Unit>.FromConverter(h => { AppState.MainWindow.DoubleClick -= h; return null; });
		internal static readonly FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler> toEventHandler = FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler>.FromConverter(f => (sender, e) => f.Invoke(sender).Invoke(e));
		internal static readonly FSharpFunc<EventArgs, Unit> repaint = FSharpFunc<EventArgs, Unit>.FromConverter(e => { AppState.MainWindow.Refresh(); return null; });

		// MouseDown, right button: the typed line's file is paged back.
		internal static readonly FSharpFunc<MouseEventArgs, Unit> pageBack = FSharpFunc<MouseEventArgs, Unit>.FromConverter(e => { GI.dmai.gSw_PAGER(AppState.FormGraphics, AppState.InfoLabel, words, words); return null; });
		internal static readonly FSharpFunc<MouseEventArgs, bool> isRightButton = FSharpFunc<MouseEventArgs, bool>.FromConverter(e => e.Button == MouseButtons.Right);
		internal static readonly FSharpFunc<MouseEventHandler, Unit> addMouseDown = FSharpFunc<MouseEventHandler, Unit>.FromConverter(h => { AppState.MainWindow.MouseDown += h; return null; });
		internal static readonly FSharpFunc<MouseEventHandler, Unit> removeMouseDown = FSharpFunc<MouseEventHandler, Unit>.FromConverter(h => { AppState.MainWindow.MouseDown -= h; return null; });

		// MouseMove: with the left button held, a line is scribbled from the last pointer place.
		internal static readonly FSharpFunc<MouseEventArgs, Unit> scribble = FSharpFunc<MouseEventArgs, Unit>.FromConverter(e => {
			if (e.Button == MouseButtons.Left)
			{
				AppState.FormGraphics.DrawLine(Pens.Black, AppState.LastPointer.Item1, AppState.LastPointer.Item2, e.X, e.Y);
			}
			AppState.LastPointer = new Tuple<int, int>(e.X, e.Y);
			return null; });
		internal static readonly FSharpFunc<MouseEventHandler, Unit> addMouseMove = FSharpFunc<MouseEventHandler, Unit>.FromConverter(h => { AppState.MainWindow.MouseMove += h; return null; });
		internal static readonly FSharpFunc<MouseEventHandler, Unit> removeMouseMove = FSharpFunc<MouseEventHandler, Unit>.FromConverter(h => { AppState.MainWindow.MouseMove -= h; return null; });

		// MouseUp: the pointer's place is handed to the evaluator as region items 5 and 6.
		internal static readonly FSharpFunc<MouseEventArgs, Unit> evaluatePointer = FSharpFunc<MouseEventArgs, Unit>.FromConverter(e => {
			Expressions.StatementEvaluator.xyz_rdf_pPlaces(AppState.FormGraphics, AppState.InfoLabel, words, ListModule.OfArray(new[] { "", "", "", "", "", $"{e.X}", $"{e.Y}" }));
			return null; });
		internal static readonly FSharpFunc<MouseEventHandler, Unit> addMouseUp = FSharpFunc<MouseEventHandler, Unit>.FromConverter(h => { AppState.MainWindow.MouseUp += h; return null; });
		internal static readonly FSharpFunc<MouseEventHandler, Unit> removeMouseUp = FSharpFunc<MouseEventHandler, Unit>.FromConverter(h => { AppState.MainWindow.MouseUp -= h; return null; });

		[STAThread]
		static void Main()
		{
			AppState.MainWindow.Controls.Add(AppState.InfoLabel);
			Application.Run(AppState.MainWindow);
		}
	}
}
