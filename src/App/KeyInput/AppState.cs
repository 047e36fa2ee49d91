/*
 * Holds the key-input window's shared state in static fields, and the static constructor builds
 * that window and wires the program's handlers to it. Field initializers run first, in textual
 * order, and then the constructor body runs. The body sizes and titles the form, keeps it as
 * MainWindow, takes a Graphics for drawing on it and starts a one-shot timer. It then subscribes
 * Program's handlers to the form's mouse, key and double-click events, several of them through
 * filters. Handlers and tests read and replace these fields directly, so they act as one state.
 */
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
		/// Read once, when the class is first used. The title is built from this copy, so a later
		/// change to ZoneGraphs.token_counter does not reach it.
		/// </summary>
		internal static int TokenCounter = ZoneGraphing.ZoneGraphs.token_counter;

		/// <summary>
		/// Initializers run in order, so Counter is already 0 here and TokenIndex starts at 0; it
		/// does not follow later changes to Counter.
		/// </summary>
		internal static int TokenIndex = Counter;

		internal static bool IsActive = false;

		internal static bool IsLocked = false;

		internal static string InputBuffer = "";

		internal static string OutputBuffer = "" ;

		internal static string ScratchText = "" ;

		internal static string StatusText = "" ;

		internal static string LastKeys = "" ;

		/// <summary>
		/// These lists start with one empty string rather than empty, so Length is 1 and Head is ""
		/// at start. RecentKeys, ScanLines and ReservedWords start truly empty.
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

		/// <summary>
		/// Computed once from LastKeys as initialized above, so it starts at 0 and does not track
		/// LastKeys afterwards.
		/// </summary>
		internal static int ActiveKeyCount = Microsoft.FSharp.Core.StringModule.Length(LastKeys);

		internal static System.Tuple<int, int> LastPointer = new Tuple<int, int>(0,0);

		/// <summary>
		/// MainWindow, Printer, InfoLabel, IdleTimer and Sentinel are readonly with no initializer,
		/// so the static constructor is the only place they are set.
		/// </summary>
		internal static readonly Form HelperForm = new Form();

		internal static readonly Form MainWindow;

		internal static readonly PrintDocument Printer;

		/// <summary>
		/// Not readonly, so the window tests can swap in a Graphics over a bitmap and read back
		/// what the handlers draw.
		/// </summary>
		internal static System.Drawing.Graphics FormGraphics;

		internal static ColorBlend GradientBlend;

		internal static readonly Unit Sentinel;

		internal static readonly System.Timers.Timer IdleTimer;

		internal static char PressedKey;

		internal static Label CharLabel;

		internal static readonly Label InfoLabel;

		internal static int Generation = 0;
		static AppState()
		{
			// F# printf with one int argument; a count of 448 gives the title "448 tokens left so
			// far", which the window test checks against token_counter.
			HelperForm.Text = Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<FSharpFunc<int, String>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<int, System.String>, Microsoft.FSharp.Core.Unit, System.String, System.String>("%d tokens left so far")).Invoke(TokenCounter);
			HelperForm.Visible = true;
			HelperForm.TopMost = true;
			HelperForm.BackColor = Color.White;
			HelperForm.Size = new System.Drawing.Size(GI.gip.screenSize.Item1, GI.gip.screenSize.Item2);
			// MainWindow and HelperForm are one form; the rest of the constructor works on it
			// through MainWindow.
			MainWindow = HelperForm;
			Printer = new PrintDocument();
			FormGraphics = MainWindow.CreateGraphics();
			// This smoothing mode belongs to this Graphics alone, not to one that later replaces
			// FormGraphics.
			FormGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			GradientBlend = new ColorBlend();
			// System.Timers.Timer counts milliseconds, so 120E3 is two minutes.
			IdleTimer = new System.Timers.Timer(120E3);
			// With AutoReset off, IdleTimer fires once after being enabled, not repeatedly.
			IdleTimer.AutoReset = false;
			IdleTimer.Enabled = true;
			// F# represents unit's single value as null, so this is unit's ().
			Sentinel = null;

			// Every click goes to runDemo and every key press to showKey, with no filter.
			CommonExtensions.AddToObservable<MouseEventArgs>(RuntimeHelpers.CreateEvent<MouseEventHandler, MouseEventArgs>(Program.addMouseClick, Program.removeMouseClick, Program.toMouseEventHandler), Program.runDemo);
			CommonExtensions.AddToObservable<KeyPressEventArgs>(RuntimeHelpers.CreateEvent<KeyPressEventHandler, KeyPressEventArgs>(Program.addKeyPress, Program.removeKeyPress, Program.toKeyPressEventHandler), Program.showKey);

			// A snapshot taken at initialization. Later changes to BlankChar are not reflected
			// here.
			PressedKey = BlankChar;
			InfoLabel = new System.Windows.Forms.Label();
			// The text comes from PressedKey through an F# format, so it starts from BlankChar.
			InfoLabel.Text = Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new Microsoft.FSharp.Core.PrintfFormat<string, Microsoft.FSharp.Core.Unit, string, string, char>("%P()", new object[] { PressedKey }, null));
			InfoLabel.Location = new System.Drawing.Point(50, 50);
			// CharLabel and InfoLabel now name one label; assigning CharLabel later leaves
			// InfoLabel unchanged.
			CharLabel = InfoLabel;

			// Key presses also fan out by filter: non-control keys go to appendKey, Enter to
			// analyzeLine, Backspace to dropLastKey and Ctrl+S to fileLine. Reassigning keyHandler
			// does not alter earlier subscriptions, since each call receives the value current at
			// that moment.
			FSharpFunc<KeyPressEventArgs, Unit> keyHandler = Program.appendKey;
			CommonExtensions.AddToObservable<KeyPressEventArgs>(EventModule.Filter<KeyPressEventArgs, KeyPressEventHandler>(Program.isNotControl, RuntimeHelpers.CreateEvent<KeyPressEventHandler, KeyPressEventArgs>(Program.addKeyPress, Program.removeKeyPress, Program.toKeyPressEventHandler)), keyHandler);
			keyHandler = Program.analyzeLine;
			CommonExtensions.AddToObservable<KeyPressEventArgs>(EventModule.Filter<KeyPressEventArgs, KeyPressEventHandler>(Program.isEnter, RuntimeHelpers.CreateEvent<KeyPressEventHandler, KeyPressEventArgs>(Program.addKeyPress, Program.removeKeyPress, Program.toKeyPressEventHandler)), keyHandler);
			keyHandler = Program.dropLastKey;
			CommonExtensions.AddToObservable<KeyPressEventArgs>(EventModule.Filter<KeyPressEventArgs, KeyPressEventHandler>(Program.isBackspace, RuntimeHelpers.CreateEvent<KeyPressEventHandler, KeyPressEventArgs>(Program.addKeyPress, Program.removeKeyPress, Program.toKeyPressEventHandler)), keyHandler);
			keyHandler = Program.fileLine;
			CommonExtensions.AddToObservable<KeyPressEventArgs>(EventModule.Filter<KeyPressEventArgs, KeyPressEventHandler>(Program.isCtrlS, RuntimeHelpers.CreateEvent<KeyPressEventHandler, KeyPressEventArgs>(Program.addKeyPress, Program.removeKeyPress, Program.toKeyPressEventHandler)), keyHandler);

			CommonExtensions.AddToObservable<EventArgs>(RuntimeHelpers.CreateEvent<EventHandler, EventArgs>(Program.addDoubleClick, Program.removeDoubleClick, Program.toEventHandler), Program.repaint);

			// Only right-button presses reach pageBack. Every move goes to scribble, which the
			// window test sees draw only while the left button is held, and every release goes to
			// evaluatePointer.
			FSharpFunc<MouseEventArgs, Unit> mouseHandler = Program.pageBack;
			CommonExtensions.AddToObservable<MouseEventArgs>(EventModule.Filter<MouseEventArgs, MouseEventHandler>(Program.isRightButton, RuntimeHelpers.CreateEvent<MouseEventHandler, MouseEventArgs>(Program.addMouseDown, Program.removeMouseDown, Program.toMouseEventHandler)), mouseHandler);
			mouseHandler = Program.scribble;
			CommonExtensions.AddToObservable<MouseEventArgs>(RuntimeHelpers.CreateEvent<MouseEventHandler, MouseEventArgs>(Program.addMouseMove, Program.removeMouseMove, Program.toMouseEventHandler), mouseHandler);
			mouseHandler = Program.evaluatePointer;
			CommonExtensions.AddToObservable<MouseEventArgs>(RuntimeHelpers.CreateEvent<MouseEventHandler, MouseEventArgs>(Program.addMouseUp, Program.removeMouseUp, Program.toMouseEventHandler), mouseHandler);
		}
	}
}
