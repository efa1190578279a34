/*
 * Drives the whole program from xUnit tests on one thread. Each test writes the ini files, starts
 * the program, and feeds it steps from a chain of Windows Forms timers that tick inside the
 * program's own message loop. Steps read and change controls through the program's htControls
 * table, raise events through the controls' protected On... methods, and answer message boxes by
 * setting their DialogResult. Standard output is captured so the Playing and Stopped lines can be
 * checked. If a step throws, or forms are still open after the last step, every form is closed and
 * Run throws once the program returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Telnorel;
using Telnorel.EnhancedControls;
using Xunit;
using Timer = System.Windows.Forms.Timer;

public class JobTests
{
	// b4pdir: the folder of the program's code base, not the runner's shadow copy.
	static readonly string dir = Path.GetDirectoryName(new Uri(typeof(b4p).Assembly.CodeBase).LocalPath);
	/// <summary>
	/// xUnit makes a new instance for each test, so this holds only the lines written during that
	/// test's Run.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	// Writes the ini files (null leaves one out) and a ringtone, then starts the program as Main does.
	// Each step runs on a tick of a timer of the program's thread, with the program (null before its
	// form is shown); steps must end the program, and what is still open after them fails the test.
	b4p Run(string delay,string data,params Action<b4p>[] steps)
	{
		Write("delay.ini",delay);
		Write("data.ini",data);
		Write("ringtone.wav","");
		Queue<Action<b4p>> queue = new Queue<Action<b4p>>(steps);
		Exception failure = null;
		Timer driver = null;
		// Each step has a timer of its own, so that the next step runs while a step waits on a dialog.
		Action next = null;
		next = delegate
		{
			Timer timer = driver = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				// Disposed first so that this timer ticks only once; a second tick would run
				// another step.
				timer.Dispose();
				CEnhancedForm form = Application.OpenForms.OfType<CEnhancedForm>().FirstOrDefault();
				try
				{
					// An empty queue here means the last step left the program running, so this
					// throw closes its forms in the catch below.
					if (queue.Count == 0)
					{
						throw new Exception("still open: " + string.Join(", ",Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name)));
					}
					Action<b4p> step = queue.Dequeue();
					// Called before the step so the next timer is already running if the step
					// blocks in a dialog. In ErrorDialogPausesTimersThenContinuesOrQuits, the
					// second step runs this way inside the first step's ShowError.
					next();
					step(form == null ? null : form.b4p);
				}
				catch (Exception ex)
				{
					// Only the first failure is kept. Closing every open form, the main form and
					// any message box included, ends the program so that the constructor below can
					// return.
					failure = failure ?? ex;
					queue.Clear();
					foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
					{
						open.Close();
					}
				}
			};
			timer.Start();
		};
		TextWriter console = Console.Out;
		Console.SetOut(output);
		next();
		try
		{
			// Returns only when the program has ended; every step runs during this call.
			b4p program = new b4p(new string[0]);
			if (failure != null)
			{
				throw new Exception("step failed",failure);
			}
			return program;
		}
		finally
		{
			// driver is the last timer made, which is still pending when the program ended during
			// the last step.
			driver.Dispose();
			Console.SetOut(console);
		}
	}

	static void Write(string name,string text)
	{
		string path = Path.Combine(dir,name);
		if (text == null)
		{
			File.Delete(path);
		}
		else
		{
			File.WriteAllText(path,text);
		}
	}

	// Raises an event as the control itself does, through its protected On... method.
	static void Raise(object target,string method,EventArgs e)
	{
		// For example, Raise(control, "OnClick", EventArgs.Empty) runs the Click handlers that
		// AddEvents attached, as a tap would.
		target.GetType().GetMethod(method,BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target,new object[]{e});
	}

	static Control Get(b4p program,string name)
	{
		return (Control)program.htControls[name];
	}

	static Timer CallTimer(b4p program)
	{
		return (Timer)program.htControls["__main_timer1"];
	}

	// Answers the open message box.
	static void Reply(DialogResult result)
	{
		// Single fails unless exactly one such form is open. Setting DialogResult closes the modal
		// box and makes it return that result.
		Application.OpenForms.Cast<Form>().Single(f => !(f is CEnhancedForm)).DialogResult = result;
	}

	static void AnswerCall(b4p program)
	{
		Raise(Get(program,"__main_screen"),"OnClick",EventArgs.Empty);
	}

	[Fact]
	public void IncomingCallShowsCallerCentredOverRingScreenAndRings()
	{
		Run("0","Alice\n0123 456",program =>
		{
			Assert.Equal("Alice",Get(program,"__main_contact").Text);
			Assert.Equal("0123 456",Get(program,"__main_number").Text);
			Assert.Equal(ContentAlignment.TopCenter,((Label)Get(program,"__main_contact")).TextAlign);
			Assert.Equal(ContentAlignment.TopCenter,((Label)Get(program,"__main_number")).TextAlign);
			Assert.True(Get(program,"__main_screen").Visible);
			// Exactly one line: the ringtone was started and nothing has stopped it.
			Assert.Equal(new[]{"Playing " + dir + "/ringtone.wav"},output.ToString().Split(new[]{'\n'},StringSplitOptions.RemoveEmptyEntries));
			program.mainForm.Close();
		});
	}

	[Fact]
	public void TapOnRingScreenAnswers()
	{
		Run("0","Alice\n0123 456",AnswerCall,program =>
		{
			Assert.Contains("Stopped " + dir + "/ringtone.wav",output.ToString());
			Assert.False(Get(program,"__main_screen").Visible);
			Assert.False(Get(program,"__main_number").Visible);
			Assert.True(Get(program,"__main_incall").Visible);
			Assert.True(Get(program,"__main_label1").Visible);
			Assert.True(Get(program,"__main_label2").Visible);
			Assert.True(Get(program,"__main_seconds").Visible);
			Label contact = (Label)Get(program,"__main_contact");
			Assert.Equal(ContentAlignment.TopLeft,contact.TextAlign);
			Assert.Equal(new Point(80,70),contact.Location);
			Assert.True(CallTimer(program).Enabled);
			program.mainForm.Close();
		});
	}

	[Fact]
	public void CallTimerCountsSecondsThenMinutes()
	{
		Run("0","Alice\n0123 456",AnswerCall,program =>
		{
			Timer timer = CallTimer(program);
			timer.Enabled = false;
			// The timer is disabled so that only these raised ticks count. Ticks 1 to 59 show
			// seconds 1 to 59 with minutes hidden, and the 60th shows 0 seconds and 1 minute.
			for (int tick = 1; tick <= 59; tick++)
			{
				Raise(timer,"OnTick",EventArgs.Empty);
				Assert.Equal(tick.ToString(),Get(program,"__main_seconds").Text);
			}
			Assert.False(Get(program,"__main_minutes").Visible);
			Raise(timer,"OnTick",EventArgs.Empty);
			Assert.Equal("0",Get(program,"__main_seconds").Text);
			Assert.Equal("1",Get(program,"__main_minutes").Text);
			for (int tick = 61; tick <= 130; tick++)
			{
				Raise(timer,"OnTick",EventArgs.Empty);
				Assert.True(Get(program,"__main_minutes").Visible);
			}
			// 130 ticks make 2 minutes and 10 seconds.
			Assert.Equal("2",Get(program,"__main_minutes").Text);
			program.mainForm.Close();
		});
	}

	[Fact]
	public void TapOnInCallImageHangsUpAndEndsProgram()
	{
		b4p ended = Run("0","Alice\n0123 456",AnswerCall,program => Raise(Get(program,"__main_incall"),"OnClick",EventArgs.Empty));
		Assert.Empty(ended.htControls);
		Assert.True(ended.quitFlag);
		Assert.Empty(Application.OpenForms);
	}

	[Fact]
	public void MouseDownOnBareFormClosesIt()
	{
		b4p ended = Run("0","Alice\n0123 456",program => Raise(program.mainForm,"OnMouseDown",new MouseEventArgs(MouseButtons.Left,1,5,5,0)));
		Assert.True(ended.quitFlag);
		Assert.Empty(Application.OpenForms);
	}

	[Fact]
	public void IniErrors()
	{
		// Without data.ini the error is shown and the call comes with the design name.
		Run("0",null,program =>
		{
			// program is null because the error box is up before the form is shown, so no
			// CEnhancedForm is open yet.
			Assert.Null(program);
			Assert.Equal("",Application.OpenForms.Cast<Form>().Single().Text);
			Reply(DialogResult.OK);
		},program =>
		{
			Assert.Equal("Home",Get(program,"__main_contact").Text);
			program.mainForm.Close();
		});
		// Without delay.ini app start fails, and no call is shown.
		b4p ended = Run(null,"Alice\n0123 456",program =>
		{
			Assert.Null(program);
			Reply(DialogResult.Yes);
		});
		Assert.Null(ended.shownForm);
		Assert.Empty(Application.OpenForms);
	}

	[Fact]
	public void ErrorDialogPausesTimersThenContinuesOrQuits()
	{
		Timer timer = null;
		b4p ended = Run("0","Alice\n0123 456",AnswerCall,program =>
		{
			timer = CallTimer(program);
			// These asserts run after the next step. ShowError waits in its dialog, the second
			// step sees the timer paused and answers Yes, then ShowError returns false and the
			// timer runs again.
			Assert.False(program.ShowError(new Exception("first"),"test"));
			Assert.True(timer.Enabled);
		},program =>
		{
			Assert.False(timer.Enabled);
			Reply(DialogResult.Yes);
		},program =>
		{
			// Answered No by the last step, ShowError returns true and sets quitFlag, and the
			// program then ends.
			Assert.True(program.ShowError(new Exception("second"),"test"));
			Assert.True(program.quitFlag);
		},program => Reply(DialogResult.No));
		Assert.Empty(ended.htControls);
		Assert.Empty(Application.OpenForms);
	}

	[Fact]
	public void EmptyAndZeroCompareEqual()
	{
		// Made without running its constructor, so no form or message loop starts for these string
		// comparisons.
		b4p program = (b4p)FormatterServices.GetUninitializedObject(typeof(b4p));
		// CompareEqual takes "" as "0" on either side; LCompareEqual does so only on the left and
		// RCompareEqual only on the right.
		Assert.True(program.CompareEqual("","0"));
		Assert.True(program.CompareEqual("0",""));
		Assert.True(program.LCompareEqual("","0"));
		Assert.False(program.LCompareEqual("0",""));
		Assert.True(program.RCompareEqual("0",""));
		Assert.False(program.RCompareEqual("","0"));
	}
}
