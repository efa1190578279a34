// Stand-in for Microsoft.WindowsCE.Forms.InputPanel, the device's on-screen keyboard, which this machine has not.
namespace Microsoft.WindowsCE.Forms
{
	public class InputPanel
	{
		public bool Enabled { get; set; }
	}
}
