/*
 * Runs a simulated incoming-call screen. The constructor builds a phone form of labels, two
 * full-size images and a one-second timer, then loads images from the program directory and runs
 * the start routine. That routine reads a delay, a contact and a number from INI files, waits for
 * the delay, shows the form and plays a ringtone. Tapping the ring screen stops the sound, swaps
 * to the in-call image and starts a seconds and minutes counter. Tapping the in-call image or
 * pressing on the form closes it. Names of subs, controls and open streams are kept in three
 * hashtables that error handling and shutdown walk.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Drawing;
using System.IO;
using System.Collections;
using System.Reflection;
using System.Globalization;
using System.Threading;
using Microsoft.WindowsCE.Forms;
using FormLib;
using Telnorel.EnhancedControls;
using Timer = System.Windows.Forms.Timer;

namespace Telnorel
{
	public class b4p
	{
		/// <summary>
		/// The transparency colour and the foreground brush both default to violet.
		/// </summary>
		public Color transColor = Color.Violet;
		public SolidBrush foreBrush = new SolidBrush(Color.Violet);
		public CEnhancedForm mainForm;
		public CEnhancedForm shownForm;
		public CEnhancedObject CEnhancedObject;
		/// <summary>
		/// Maps each sub name to its delegate (del0 or del2), filled in initialize.
		/// </summary>
		public Hashtable htSubs = new Hashtable();
		/// <summary>
		/// Maps each control or library object name to the instance. ShowError and CloseProgram
		/// enumerate it, and app_start removes a key before adding it again so a repeated Add
		/// cannot throw on a duplicate key.
		/// </summary>
		public Hashtable htControls = new Hashtable();
		public ASCIIEncoding ae = new ASCIIEncoding();
		public string sender = "";
		/// <summary>
		/// Open readers keyed by stream name. Each is closed and removed as soon as it has been
		/// read.
		/// </summary>
		public Hashtable htStreams = new Hashtable();
		public System.Collections.CaseInsensitiveComparer caseNotCompare;
		public System.Collections.Comparer caseCompare;
		public CCompareNumbers numbersCompare;
		public bool quitFlag = false;
		/// <summary>
		/// Fixed en-US culture, so numbers parse and print with "." as the decimal point whatever
		/// the device locale is.
		/// </summary>
		public static CultureInfo cul = new CultureInfo("en-US", false);
		private Other Other;
		/// <summary>
		/// Snapshot of loadini's locals (number, contact, delay) taken when it fails, so the retry
		/// call can restore them.
		/// </summary>
		private string[] localVars;
		/// <summary>
		/// Default date and time patterns, month-first with a 24-hour clock.
		/// </summary>
		public string dateFormat = "MM/dd/yyyy";
		public string timeFormat = "HH:mm";
		public string b4pdir;
		/// <summary>
		/// Holds "true" or "false" as text and is later parsed into the full-screen flag.
		/// </summary>
		private string cPPC;
		private Random rnd = new Random();
		public Thread tdRunning;
		public Exception lastError;
		/// <summary>
		/// Kept so app_start can switch the soft input panel off.
		/// </summary>
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel = new Microsoft.WindowsCE.Forms.InputPanel();
		
		private string[] var__main_args;
		private string var__main_m = "";
		private string var__main_s = "";
		private CEnhancedForm __main_phone;
		private CEnhancedLabel __main_label2;
		private CEnhancedLabel __main_label1;
		private CEnhancedLabel __main_minutes;
		private CEnhancedLabel __main_seconds;
		private CEnhancedTimer __main_timer1;
		private CEnhancedLabel __main_number;
		private CEnhancedLabel __main_contact;
		private CEnhancedTextBox __main_textbox1;
		private CEnhancedImage __main_incall;
		private CEnhancedImage __main_screen;
		private FMOD.FMOD __main_fmod;
		private FormLib.FormLib __main_flb;
		#region Main & InitControls

        /// <summary>
        /// All program work, the message loop included, happens inside the constructor, so Main
        /// returns only after the form closes.
        /// </summary>
        static void Main(string[] args)
        {
            new b4p(args);
        }
        
        /// <summary>
        /// String-returning delegate shapes for subs taking zero to three string arguments. Every
        /// sub returns "" on success.
        /// </summary>
        public delegate string del0();
	public delegate string del1(string a);
	public delegate string del2(string a,string b);
	public delegate string del3(string a,string b,string c);
	/// <summary>
	/// Error stage of loadini: 0 means normal entry, and 1 makes the next call report the failure
	/// instead of reading.
	/// </summary>
	private int err__main_loadini;
	/// <summary>
	/// Controls that implement IEnhancedControl register the event themselves. Anything else goes
	/// through the shared CEnhancedObject helper, keyed by its name.
	/// </summary>
	private void AddRuntimeEvent(string name,string eventName,string subName)
	{
		if (htControls[name] is IEnhancedControl)
		{
			((IEnhancedControl)htControls[name]).AddRunTimeEvent(eventName,subName);
		}
		else
		{
			CEnhancedObject.AddRunTimeEvent(htControls[name],name,eventName,subName);
		}
	}
	/// <summary>
	/// Treats "" and "0" as equal in either order. For example ("", "0") and ("0", "") are both
	/// true, while ("", "1") falls through to plain string equality and is false.
	/// </summary>
	public bool CompareEqual(string lSide,string rSide)
	{
		if (lSide == "" && rSide == "0" || lSide == "0" && rSide == "")
		{
			return true;
		}
		return lSide == rSide;
	}
	/// <summary>
	/// One-sided form: only an empty left side matches "0" on the right. So ("", "0") is true, but
	/// ("0", "") is false.
	/// </summary>
	public bool LCompareEqual(string lSide,string rSide)
	{
		if (lSide == "" && rSide == "0")
		{
			return true;
		}
		return lSide == rSide;
	}
	/// <summary>
	/// Mirror of LCompareEqual: only "0" on the left matches an empty right side.
	/// </summary>
	public bool RCompareEqual(string lSide,string rSide)
	{
		if (lSide == "0" && rSide == "")
		{
			return true;
		}
		return lSide == rSide;
	}
	/// <summary>
	/// Returns true when the program is quitting, either already or because the user answered No,
	/// and false when the user chooses to continue. While the dialog is open, every enabled Timer
	/// in htControls is disabled and remembered, then re-enabled only on Yes.
	/// </summary>
	public bool ShowError(Exception ex,string subName)
	{
		Cursor.Current = Cursors.Default;
		// After a quit, further errors are swallowed without a dialog.
		if (quitFlag)
		{
			return true;
		}
		ArrayList pausedTimers = new ArrayList();
		foreach (DictionaryEntry dictionaryEntry in htControls)
		{
			object value = dictionaryEntry.Value;
			if (value is Timer && ((Timer)value).Enabled)
			{
				((Timer)value).Enabled = false;
				pausedTimers.Add(value);
			}
		}
		// Yes is the default button, so the default answer is to continue.
		if (MessageBox.Show("An error occurred on sub " + subName + ".\r\n\r\n" + ex.Message + "\r\nContinue?","Basic4ppc",MessageBoxButtons.YesNo,MessageBoxIcon.Hand,MessageBoxDefaultButton.Button1) == DialogResult.No)
		{
			quitFlag = true;
			if (mainForm != null)
			{
				mainForm.Close();
			}
			return true;
		}
		foreach (Timer timer in pausedTimers)
		{
			timer.Enabled = true;
		}
		return false;
	}
	/// <summary>
	/// Shuts everything down in order. Streams are closed, forms other than the main one are
	/// closed, Timers are stopped, and then every disposable control is disposed. Dispose failures
	/// are ignored so one bad control cannot stop the rest.
	/// </summary>
	public void CloseProgram()
	{
		quitFlag = true;
		shownForm = null;
		if (CEnhancedObject.htObjectNames != null)
		{
			CEnhancedObject.htObjectNames.Clear();
		}
		foreach (DictionaryEntry dictionaryEntry in htStreams)
		{
			((IStream)dictionaryEntry.Value).Close();
		}
		htStreams.Clear();
		foreach (DictionaryEntry dictionaryEntry2 in htControls)
		{
			object value = dictionaryEntry2.Value;
			if (value is CEnhancedForm && value != mainForm)
			{
				((CEnhancedForm)value).Close();
			}
			else if (value is Timer)
			{
				((Timer)value).Enabled = false;
			}
			try
			{
				if (value != null && value is IDisposable)
				{
					((IDisposable)value).Dispose();
				}
			}
			catch
			{
			}
		}
		htControls.Clear();
		GC.Collect();
		Cursor.Current = Cursors.Default;
	}
	#endregion
	
	/// <summary>
	/// Setup order matters. initialize creates the controls that _globals and app_start use, and
	/// _globals resets the counters before the timer can tick. Any exception here aborts with a
	/// single message box.
	/// </summary>
	public b4p(string[] args)
	{
		try
		{
			CEnhancedObject = new CEnhancedObject(this);
			this.Other = new Other(this);
			this.tdRunning = Thread.CurrentThread;
			this.b4pdir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
			// Default for the full-screen flag, kept unless the path check below runs on a
			// non-WinCE platform.
			this.cPPC = "true";
			// A code base that starts with "file:" and a separator ("file:\C:\dir" on Windows,
			// "file:/dir" under Mono) has "file:" and a leading "\" removed to leave a plain directory.
			if (this.b4pdir.StartsWith("file:" + Path.DirectorySeparatorChar))
			{
				this.b4pdir = this.b4pdir.Remove(0,5).TrimStart('\\');
				if (Environment.OSVersion.Platform != PlatformID.WinCE)
				{
					this.cPPC = "false";
				}
			}
			this.var__main_args = args;
			this.initialize();
			this._globals();
			this.__main_app_start();
			// The message loop starts only if shownForm has been set by the time app_start
			// returns. Otherwise the constructor simply ends.
			if (this.shownForm != null)
			{
				Application.Run(this.shownForm);
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show("Error loading program.\n" + ex.Message,"Basic4ppc",MessageBoxButtons.OK,MessageBoxIcon.Hand,MessageBoxDefaultButton.Button1);
		}
	}
	/// <summary>
	/// Loads the ring and in-call images, checking png, then jpeg, then jpg. When several exist,
	/// the later check overwrites the bitmap, so jpg wins. If b4pdir is an absolute path,
	/// Path.Combine returns its rooted second argument, so each test is on b4pdir plus the file
	/// name.
	/// </summary>
	private string _globals()
	{
		if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir,b4pdir + "\\screen.png")))
		{
			__main_screen.MyBitmap = Other.GetBitmapFromString(b4pdir+ "\\screen.png");
		}
		if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir,b4pdir + "\\screen.jpeg")))
		{
			__main_screen.MyBitmap = Other.GetBitmapFromString(b4pdir+ "\\screen.jpeg");
		}
		if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir,b4pdir + "\\screen.jpg")))
		{
			__main_screen.MyBitmap = Other.GetBitmapFromString(b4pdir+ "\\screen.jpg");
		}
		if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir,b4pdir + "\\incall.png")))
		{
			__main_incall.MyBitmap = Other.GetBitmapFromString(b4pdir+ "\\incall.png");
		}
		if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir,b4pdir + "\\incall.jpeg")))
		{
			__main_incall.MyBitmap = Other.GetBitmapFromString(b4pdir+ "\\incall.jpeg");
		}
		if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir,b4pdir + "\\incall.jpg")))
		{
			__main_incall.MyBitmap = Other.GetBitmapFromString(b4pdir+ "\\incall.jpg");
		}
		// The counters start at "0" so the timer's string comparisons and increments begin from
		// zero.
		var__main_s = "0";
		var__main_m = "0";
		return "";
	}
	/// <summary>
	/// Answers the call. It stops the ringtone, hides the ring screen, starts the in-call display
	/// and timer, then left-aligns the contact label and moves it to (80, 70).
	/// </summary>
	private string __main_screen_click()
	{
		try
		{
			__main_fmod.Stop1();
			__main_hideall();
			__main_call();
			__main_flb.TextAlignment(CEnhancedObject.GetControlStringOrRef("main","Contact"),(int)__main_flb.alLeft);
			__main_contact.Top = 70;
			__main_contact.Left = 80;
			return "";
		}
		catch (Exception ex)
		{
			ShowError(ex,"__main_screen_click");
			return "";
		}
	}
	/// <summary>
	/// The x and y arguments match the del2 shape but are not used. Any press closes the form.
	/// </summary>
	private string __main_phone_mousedown(string var__main_x,string var__main_y)
	{
		try
		{
			__main_phone.close();
			return "";
		}
		catch (Exception ex)
		{
			ShowError(ex,"__main_phone_mousedown");
			return "";
		}
	}
	private string __main_hideall()
	{
		try
		{
			__main_number.Visible = false;
			__main_screen.Visible = false;
			// The text box held the startup delay; it is overwritten here once the call is
			// answered.
			__main_textbox1.Text = "false";
			return "";
		}
		catch (Exception ex)
		{
			ShowError(ex,"__main_hideall");
			return "";
		}
	}
	private string __main_loadini()
	{
		string number = "";
		string contact = "";
		string delay = "";
		int err = 0;
		try
		{
			if (err__main_loadini > 0)
			{
				delay = localVars[2];
				contact = localVars[1];
				number = localVars[0];
				if (err__main_loadini == 1)
				{
					err__main_loadini = 0;
					MessageBox.Show("Error reading INI file.","",MessageBoxButtons.OK,MessageBoxIcon.Hand,MessageBoxDefaultButton.Button1);
					if (htStreams.Contains("_main_c2"))
					{
						((IStream)htStreams["_main_c2"]).Close();
						htStreams.Remove("_main_c2");
						GC.Collect();
					}
					return "";
				}
			}
			// From here on any failure takes the retry-and-report path rather than ShowError.
			err = 1;
			// When delay.ini is absent, nothing is read, and the text box keeps its initial empty
			// text.
			if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir,"delay.ini")))
			{
				htStreams.Add("_main_c2",new CStreamReader(System.IO.Path.Combine(b4pdir,"delay.ini"),System.Text.Encoding.UTF8));
				delay = ((StreamReader)htStreams["_main_c2"]).ReadLine();
				__main_textbox1.Text = (delay == null ? "@eof@" : delay);
				if (htStreams.Contains("_main_c2"))
				{
					((IStream)htStreams["_main_c2"]).Close();
					htStreams.Remove("_main_c2");
					GC.Collect();
				}
				if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir,"data.ini")))
				{
					htStreams.Add("_main_c3",new CStreamReader(System.IO.Path.Combine(b4pdir,"data.ini"),System.Text.Encoding.UTF8));
				}
				// When data.ini is absent, no "_main_c3" entry exists. The lookup then yields null
				// and ReadLine throws, which leads into the retry path above.
				contact = ((StreamReader)htStreams["_main_c3"]).ReadLine();
				__main_contact.Text = (contact == null ? "@eof@" : contact);
				number = ((StreamReader)htStreams["_main_c3"]).ReadLine();
				__main_number.Text = (number == null ? "@eof@" : number);
				if (htStreams.Contains("_main_c3"))
				{
					((IStream)htStreams["_main_c3"]).Close();
					htStreams.Remove("_main_c3");
					GC.Collect();
				}
			}
			return "";
		}
		catch (Exception ex)
		{
			if (err > 0)
			{
				lastError = ex;
				err__main_loadini = err;
				this.localVars = new string[]{number,contact,delay};
				return __main_loadini();
			}
			ShowError(ex,"__main_loadini");
			return "";
		}
	}
	/// <summary>
	/// Shows the in-call image, the "Call Time:" label, the seconds label and the colon, and starts
	/// the one-second timer. Minutes stay hidden until the first full minute.
	/// </summary>
	private string __main_call()
	{
		try
		{
			__main_incall.Visible = true;
			__main_timer1.Enabled = true;
			__main_label1.Visible = true;
			__main_minutes.Visible = false;
			__main_seconds.Visible = true;
			__main_label2.Visible = true;
			return "";
		}
		catch (Exception ex)
		{
			ShowError(ex,"__main_call");
			return "";
		}
	}
	/// <summary>
	/// Runs once per second. It adds one to the seconds text, with "" counting as 0. When seconds
	/// reach "60", minutes go up by one and seconds reset to "0". Example: s "59" becomes "60", so
	/// m goes from "0" to "1" and s becomes "0".
	/// </summary>
	private string __main_timer1_tick()
	{
		try
		{
			var__main_s = ((var__main_s == "" ? 0 : double.Parse(var__main_s,cul)) + 1).ToString(cul);
			if ((var__main_m == "" ? 0 : double.Parse(var__main_m,cul)) < 1)
			{
				__main_minutes.Visible = false;
			}
			// True only when m is above 0 and at most 1, so the minutes label appears when m is
			// "1". It stays visible from then on, because no later branch hides it while m is 2 or
			// more. Visibility is checked before the rollover, so the label appears one tick after
			// m becomes "1".
			if (!((var__main_m == "" ? 0 : double.Parse(var__main_m,cul)) > 1) && !LCompareEqual(var__main_m,"0"))
			{
				__main_minutes.Visible = true;
			}
			// Exact string match. Counts are whole numbers printed with the invariant-style
			// culture, so 60 becomes "60".
			if (LCompareEqual(var__main_s,"60"))
			{
				var__main_m = ((var__main_m == "" ? 0 : double.Parse(var__main_m,cul)) + 1).ToString(cul);
			}
			if (LCompareEqual(var__main_s,"60"))
			{
				var__main_s = "0";
			}
			__main_seconds.Text = var__main_s;
			__main_minutes.Text = var__main_m;
			return "";
		}
		catch (Exception ex)
		{
			ShowError(ex,"__main_timer1_tick");
			return "";
		}
	}
	/// <summary>
	/// Tapping the in-call image ends the simulated call by closing the form.
	/// </summary>
	private string __main_incall_click()
	{
		try
		{
			__main_phone.close();
			return "";
		}
		catch (Exception ex)
		{
			ShowError(ex,"__main_incall_click");
			return "";
		}
	}
	private string __main_app_start()
	{
		try
		{
			__main_loadini();
			Cursor.Current = Cursors.Default;
			System.Threading.Thread.Sleep((int)double.Parse(__main_textbox1.Text,cul));
			inputPanel.Enabled = false;
			htControls.Remove("__main_flb");
			// FormLib is bound to the "phone" form and registered under its name, so the control
			// lookups and shutdown can find it.
			__main_flb = new FormLib.FormLib((Form)CEnhancedObject.GetControlStringOrRef("main","phone"),this);
			htControls.Add("__main_flb",__main_flb);
			if (!CEnhancedObject.htObjectNames.Contains(__main_flb))
			{
				CEnhancedObject.htObjectNames.Add(__main_flb,"__main_flb");
			}
			// cPPC is "false" only when the code base path is a "file:" path on a platform other
			// than WinCE, so full screen is used on the device.
			__main_flb.FullScreen(Boolean.Parse(cPPC.ToLower(cul)));
			// The form is shown before the text alignment calls that target its labels.
			__main_phone.show();
			__main_flb.TextAlignment(CEnhancedObject.GetControlStringOrRef("main","Contact"),(int)__main_flb.alCenter);
			__main_flb.TextAlignment(CEnhancedObject.GetControlStringOrRef("main","Number"),(int)__main_flb.alCenter);
			htControls.Remove("__main_fmod");
			// A new sound player is created and registered, replacing any earlier instance under
			// the same key.
			__main_fmod = new FMOD.FMOD();
			htControls.Add("__main_fmod",__main_fmod);
			if (!CEnhancedObject.htObjectNames.Contains(__main_fmod))
			{
				CEnhancedObject.htObjectNames.Add(__main_fmod,"__main_fmod");
			}
			// The wav ringtone is tried first and the mp3 second, so when both files exist, the
			// mp3 is played last.
			if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir,b4pdir + "/ringtone.wav")))
			{
				__main_fmod.Play(b4pdir+ "/ringtone.wav");
			}
			if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir,b4pdir + "/ringtone.mp3")))
			{
				__main_fmod.Play(b4pdir+ "/ringtone.mp3");
			}
			return "";
		}
		catch (Exception ex)
		{
			ShowError(ex,"__main_app_start");
			return "";
		}
	}
	/// <summary>
	/// Registers each sub by name, then builds the form and its controls. Each control gets a name,
	/// bounds, colours and a font, is added to the form and is stored in htControls under the same
	/// name.
	/// </summary>
	private void initialize()
	{
		htSubs.Add("__main_app_start",new del0(__main_app_start));
		htSubs.Add("__main_incall_click",new del0(__main_incall_click));
		htSubs.Add("__main_timer1_tick",new del0(__main_timer1_tick));
		htSubs.Add("__main_call",new del0(__main_call));
		htSubs.Add("__main_loadini",new del0(__main_loadini));
		htSubs.Add("__main_hideall",new del0(__main_hideall));
		htSubs.Add("__main_phone_mousedown",new del2(__main_phone_mousedown));
		htSubs.Add("__main_screen_click",new del0(__main_screen_click));
		__main_phone = new CEnhancedForm(this);
		__main_phone.name = "__main_phone";
		__main_phone.Text = "Phone";
		__main_phone.BackColor = Color.Gainsboro;
		// Paints the form's own drawing surface in the back colour so it starts out solid grey.
		__main_phone.graphics.FillRectangle(new SolidBrush(__main_phone.BackColor),0,0,__main_phone.Width,__main_phone.Height);
		__main_phone.AddEvents();
		htControls.Add("__main_phone",__main_phone);
		__main_label2 = new CEnhancedLabel(this);
		__main_label2.name = "__main_label2";
		__main_label2.Left = 155;
		__main_label2.Top = 98;
		__main_label2.Width = 5;
		__main_label2.Height = 25;
		__main_label2.Text = ":";
		__main_label2.BackColor = Color.Gainsboro;
		__main_label2.ForeColor = Color.Black;
		__main_label2.Enabled = true;
		__main_label2.Visible = false;
		__main_label2.Font = new Font(__main_label2.Font.Name,9,__main_label2.Font.Style);
		__main_phone.Controls.Add(__main_label2);
		htControls.Add("__main_label2",__main_label2);
		__main_label1 = new CEnhancedLabel(this);
		__main_label1.name = "__main_label1";
		__main_label1.Left = 75;
		__main_label1.Top = 100;
		__main_label1.Width = 65;
		__main_label1.Height = 20;
		__main_label1.Text = "Call Time:";
		__main_label1.BackColor = Color.Gainsboro;
		__main_label1.ForeColor = Color.Black;
		__main_label1.Enabled = true;
		__main_label1.Visible = false;
		__main_label1.Font = new Font(__main_label1.Font.Name,9,__main_label1.Font.Style);
		__main_phone.Controls.Add(__main_label1);
		htControls.Add("__main_label1",__main_label1);
		__main_minutes = new CEnhancedLabel(this);
		__main_minutes.name = "__main_minutes";
		__main_minutes.Left = 140;
		__main_minutes.Top = 100;
		__main_minutes.Width = 18;
		__main_minutes.Height = 25;
		__main_minutes.Text = "00";
		__main_minutes.BackColor = Color.Gainsboro;
		__main_minutes.ForeColor = Color.Black;
		__main_minutes.Enabled = true;
		__main_minutes.Visible = false;
		__main_minutes.Font = new Font(__main_minutes.Font.Name,9,__main_minutes.Font.Style);
		__main_phone.Controls.Add(__main_minutes);
		htControls.Add("__main_minutes",__main_minutes);
		__main_seconds = new CEnhancedLabel(this);
		__main_seconds.name = "__main_seconds";
		__main_seconds.Left = 160;
		__main_seconds.Top = 100;
		__main_seconds.Width = 45;
		__main_seconds.Height = 25;
		__main_seconds.Text = "00";
		__main_seconds.BackColor = Color.Gainsboro;
		__main_seconds.ForeColor = Color.Black;
		__main_seconds.Enabled = true;
		__main_seconds.Visible = false;
		__main_seconds.Font = new Font(__main_seconds.Font.Name,9,__main_seconds.Font.Style);
		__main_phone.Controls.Add(__main_seconds);
		htControls.Add("__main_seconds",__main_seconds);
		__main_timer1 = new CEnhancedTimer(this);
		__main_timer1.name = "__main_timer1";
		__main_timer1.Enabled = false;
		// Ticks every 1000 ms but starts disabled; only the call sub enables it.
		__main_timer1.Interval = 1000;
		__main_timer1.AddEvents();
		htControls.Add("__main_timer1",__main_timer1);
		__main_number = new CEnhancedLabel(this);
		__main_number.name = "__main_number";
		__main_number.Left = -5;
		__main_number.Top = 125;
		__main_number.Width = 245;
		__main_number.Height = 30;
		__main_number.Text = "(555) 555-5555";
		__main_number.BackColor = Color.Gainsboro;
		__main_number.ForeColor = Color.Black;
		__main_number.Enabled = true;
		__main_number.Visible = true;
		__main_number.Font = new Font(__main_number.Font.Name,10,__main_number.Font.Style);
		__main_phone.Controls.Add(__main_number);
		htControls.Add("__main_number",__main_number);
		__main_contact = new CEnhancedLabel(this);
		__main_contact.name = "__main_contact";
		__main_contact.Left = -5;
		__main_contact.Top = 100;
		__main_contact.Width = 245;
		__main_contact.Height = 25;
		__main_contact.Text = "Home";
		__main_contact.BackColor = Color.Gainsboro;
		__main_contact.ForeColor = Color.Black;
		__main_contact.Enabled = true;
		__main_contact.Visible = true;
		__main_contact.Font = new Font(__main_contact.Font.Name,12,__main_contact.Font.Style);
		__main_phone.Controls.Add(__main_contact);
		htControls.Add("__main_contact",__main_contact);
		// Hidden text box used only to carry the delay value from loadini to app_start.
		__main_textbox1 = new CEnhancedTextBox(this);
		__main_textbox1.name = "__main_textbox1";
		__main_textbox1.Left = 0;
		__main_textbox1.Top = 0;
		__main_textbox1.Width = 75;
		__main_textbox1.Height = 22;
		__main_textbox1.Text = "";
		__main_textbox1.BackColor = Color.White;
		__main_textbox1.ForeColor = Color.Black;
		__main_textbox1.Enabled = true;
		__main_textbox1.Visible = false;
		__main_textbox1.Font = new Font(__main_textbox1.Font.Name,9,__main_textbox1.Font.Style);
		__main_textbox1.multiline = false;
		__main_textbox1.AddEvents();
		__main_phone.Controls.Add(__main_textbox1);
		htControls.Add("__main_textbox1",__main_textbox1);
		__main_incall = new CEnhancedImage(this);
		__main_incall.name = "__main_incall";
		__main_incall.Left = -5;
		__main_incall.Top = 0;
		__main_incall.Width = 250;
		__main_incall.Height = 320;
		__main_incall.BackColor = Color.Beige;
		__main_incall.Enabled = true;
		__main_incall.Visible = false;
		// Both images centre their bitmap inside 250x320 bounds placed at x = -5.
		__main_incall.MyImageMode = "cCenterImage";
		__main_incall.AddEvents();
		__main_phone.Controls.Add(__main_incall);
		htControls.Add("__main_incall",__main_incall);
		// The ring screen is added last, behind the in-call image with the same bounds, and is
		// hidden when the call is answered.
		__main_screen = new CEnhancedImage(this);
		__main_screen.name = "__main_screen";
		__main_screen.Left = -5;
		__main_screen.Top = 0;
		__main_screen.Width = 250;
		__main_screen.Height = 320;
		__main_screen.BackColor = Color.Beige;
		__main_screen.Enabled = true;
		__main_screen.Visible = true;
		__main_screen.MyImageMode = "cCenterImage";
		__main_screen.AddEvents();
		__main_phone.Controls.Add(__main_screen);
		htControls.Add("__main_screen",__main_screen);
	}
}
}
