// Stand-in for the outside FormLib forms helper library: a small replacement written from the calls in src/b4p.cs.
using System.Drawing;
using System.Windows.Forms;

namespace FormLib
{
	public class FormLib
	{
		// The alignments are label text alignments, at the top of the label.
		public double alLeft = (double)ContentAlignment.TopLeft;
		public double alCenter = (double)ContentAlignment.TopCenter;
		private Form form;
		public FormLib(Form form,object b4p)
		{
			this.form = form;
		}
		// True covers the whole screen without a border; false leaves a normal window.
		public void FullScreen(bool fullScreen)
		{
			form.FormBorderStyle = fullScreen ? FormBorderStyle.None : FormBorderStyle.Sizable;
			form.WindowState = fullScreen ? FormWindowState.Maximized : FormWindowState.Normal;
		}
		public void TextAlignment(object label,int alignment)
		{
			((Label)label).TextAlign = (ContentAlignment)alignment;
		}
	}
}
