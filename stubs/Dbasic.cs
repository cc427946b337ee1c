// Stand-in for the Basic4ppc runtime (namespace Dbasic) that main.b4pc.cs was compiled against:
// its streams, its name -> object table and the Other helpers, with only the members that the program calls.
namespace Dbasic
{
public interface IStream
	{
	void Close();
	}
public class CStreamReader : System.IO.StreamReader, IStream
	{
	public CStreamReader (string path, System.Text.Encoding encoding) : base (path, encoding)
		{
		}
	}
public class CStreamWriter : System.IO.StreamWriter, IStream
	{
	public CStreamWriter (string path, bool append, System.Text.Encoding encoding) : base (path, append, encoding)
		{
		}
	}
public class CHtControls : System.Collections.Hashtable
	{
	}
public class CCompareNumbers
	{
	}
public class Other
	{
	b4p b4p;
	public Other (b4p b4p)
		{
		this.b4p = b4p;
		}
	public static string FixRuntimeControlName (string name, string module)
		{
		return "_" + module + "_" + name;
		}
	public int DirSearch (string listName, string path, string pattern)
		{
		string[] folders = System.IO.Directory.GetDirectories (path, pattern);
		((System.Collections.ArrayList)b4p.htControls[listName]).AddRange (folders);
		return folders.Length;
		}
	public System.Drawing.Bitmap GetBitmapFromResource (string name)
		{
		return new System.Drawing.Bitmap (typeof (b4p).Assembly.GetManifestResourceStream (name));
		}
	}
}
