using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;

namespace Telnorel
{
	public class CEnhancedObject
	{
		// Each library object of the program, with its name.
		public Hashtable htObjectNames = new Hashtable();
		private b4p b4p;
		public CEnhancedObject(b4p b4p)
		{
			this.b4p = b4p;
		}
		// The control of that module with that design name, else the name itself.
		public object GetControlStringOrRef(string module,string name)
		{
			object control = b4p.htControls["__" + module + "_" + name.ToLower(b4p.cul)];
			return control == null ? name : control;
		}
		public void AddRunTimeEvent(object control,string name,string eventName,string subName)
		{
			b4p.htSubs[SubName(name,eventName)] = b4p.htSubs[subName];
		}
		// An event runs the sub registered in htSubs as <control name>_<event name in lower case>, if there is one.
		public void RaiseEvent(string name,string eventName,params object[] args)
		{
			Delegate sub = (Delegate)b4p.htSubs[SubName(name,eventName)];
			if (sub != null)
			{
				sub.DynamicInvoke(args);
			}
		}
		private string SubName(string name,string eventName)
		{
			return name + "_" + eventName.ToLower(b4p.cul);
		}
	}
	public class Other
	{
		public Other(b4p b4p)
		{
		}
		// The file is read through a stream: that maps backslash paths under MONO_IOMAP=all, GDI+'s own loading does not.
		public Bitmap GetBitmapFromString(string path)
		{
			return new Bitmap(new MemoryStream(File.ReadAllBytes(path)));
		}
	}
	public interface IStream
	{
		void Close();
	}
	public class CStreamReader : StreamReader, IStream
	{
		public CStreamReader(string path,Encoding encoding) : base(path,encoding)
		{
		}
	}
	public class CCompareNumbers
	{
	}
}
