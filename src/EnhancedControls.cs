using System;
using System.Windows.Forms;
using System.Drawing;
using Timer = System.Windows.Forms.Timer;

namespace Telnorel.EnhancedControls
{
	public interface IEnhancedControl
	{
		void AddRunTimeEvent(string eventName,string subName);
	}
	public class CEnhancedForm : Form
	{
		public b4p b4p;
		public string name;
		// Drawn on by the program and shown as the form's background.
		public Graphics graphics;
		public CEnhancedForm(b4p b4p)
		{
			this.b4p = b4p;
			// The controls are laid out for a 240 x 320 screen.
			ClientSize = new Size(240,320);
			BackgroundImage = new Bitmap(Width,Height);
			graphics = Graphics.FromImage(BackgroundImage);
			// Closing the main form ends the program.
			FormClosed += delegate
			{
				if (this == b4p.mainForm)
				{
					b4p.CloseProgram();
				}
			};
		}
		public void AddEvents()
		{
			MouseDown += delegate(object sender,MouseEventArgs e)
			{
				b4p.CEnhancedObject.RaiseEvent(name,"MouseDown",e.X.ToString(b4p.cul),e.Y.ToString(b4p.cul));
			};
		}
		// The first form shown is the main form, which the message loop then runs on.
		public void show()
		{
			if (b4p.mainForm == null)
			{
				b4p.mainForm = this;
				b4p.shownForm = this;
			}
			else
			{
				Show();
			}
		}
		public void close()
		{
			Close();
		}
	}
	public class CEnhancedLabel : Label
	{
		public string name;
		public CEnhancedLabel(b4p b4p)
		{
		}
	}
	public class CEnhancedTextBox : TextBox
	{
		public b4p b4p;
		public string name;
		public CEnhancedTextBox(b4p b4p)
		{
			this.b4p = b4p;
		}
		public bool multiline
		{
			set
			{
				Multiline = value;
			}
		}
		public void AddEvents()
		{
			GotFocus += delegate
			{
				b4p.CEnhancedObject.RaiseEvent(name,"GotFocus");
			};
			LostFocus += delegate
			{
				b4p.CEnhancedObject.RaiseEvent(name,"LostFocus");
			};
		}
	}
	public class CEnhancedTimer : Timer
	{
		public b4p b4p;
		public string name;
		public CEnhancedTimer(b4p b4p)
		{
			this.b4p = b4p;
		}
		public void AddEvents()
		{
			Tick += delegate
			{
				b4p.CEnhancedObject.RaiseEvent(name,"Tick");
			};
		}
	}
	public class CEnhancedImage : PictureBox
	{
		public b4p b4p;
		public string name;
		public CEnhancedImage(b4p b4p)
		{
			this.b4p = b4p;
		}
		public Image MyBitmap
		{
			set
			{
				Image = value;
			}
		}
		// A mode is named as the PictureBoxSizeMode after a leading "c": "cCenterImage" centres the picture.
		public string MyImageMode
		{
			set
			{
				SizeMode = (PictureBoxSizeMode)Enum.Parse(typeof(PictureBoxSizeMode),value.Substring(1));
			}
		}
		public void AddEvents()
		{
			Click += delegate
			{
				b4p.CEnhancedObject.RaiseEvent(name,"Click");
			};
		}
	}
}
