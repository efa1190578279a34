// Stand-in for the FMOD sound engine, which plays on the device's audio output: it plays no sound and writes a
// line to standard output for each file that it starts or stops.
using System;

namespace FMOD
{
	public class FMOD
	{
		private string file;
		public void Play(string file)
		{
			this.file = file;
			Console.WriteLine("Playing " + file);
		}
		public void Stop1()
		{
			if (file != null)
			{
				Console.WriteLine("Stopped " + file);
				file = null;
			}
		}
	}
}
