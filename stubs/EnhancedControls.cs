// Stand-in for Basic4ppc's controls (namespace EnhancedControls): WinForms controls that join their events
// to the program's subs in b4p.htSubs, named <name>_<event> in lower case.
namespace EnhancedControls
{
public interface IEnhancedControl
	{
	void AddRunTimeEvent (string eventName, string subName);
	}
public class CEnhancedObject
	{
	Dbasic.b4p b4p;
	public System.Collections.Hashtable htShemotAzamim = new System.Collections.Hashtable();
	public CEnhancedObject (Dbasic.b4p b4p)
		{
		this.b4p = b4p;
		}
	public object GetControlStringOrRef (string module, string name)
		{
		return b4p.htControls[("__" + module + "_" + name).ToLower (Dbasic.b4p.cul)];
		}
	void RunSub (string subName)
		{
		Dbasic.b4p.del0 sub = b4p.htSubs[subName.ToLower (Dbasic.b4p.cul)] as Dbasic.b4p.del0;
		if (sub != null)
			{
			sub();
			}
		}
	//the handler of library objects' events: runs <the object's name>_<the event that holds this handler>
	public void MetapelEruim (object sender, System.EventArgs e)
		{
		foreach (System.Reflection.EventInfo ev in sender.GetType().GetEvents())
			{
			System.Reflection.FieldInfo field = sender.GetType().GetField (ev.Name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
			System.Delegate handlers = field == null ? null : (System.Delegate)field.GetValue (sender);
			if (handlers != null && System.Array.IndexOf (handlers.GetInvocationList(), new System.EventHandler (MetapelEruim)) >= 0)
				{
				RunSub (htShemotAzamim[sender] + "_" + ev.Name);
				}
			}
		}
	public void AddRunTimeEvent (object o, string name, string eventName, string subName)
		{
		System.Reflection.EventInfo ev = o.GetType().GetEvent (eventName);
		System.EventHandler handler = delegate { RunSub (subName); };
		ev.AddEventHandler (o, System.Delegate.CreateDelegate (ev.EventHandlerType, handler.Target, handler.Method));
		}
	}
public class CEnhancedForm : System.Windows.Forms.Form
	{
	Dbasic.b4p b4p;
	public string name;
	public System.Drawing.Graphics graphics;
	static readonly System.Drawing.Size size = new System.Drawing.Size (240, 268);//the Pocket PC form's, beside its menu bar
	public CEnhancedForm (Dbasic.b4p b4p)
		{
		this.b4p = b4p;
		BackgroundImage = new System.Drawing.Bitmap (size.Width, size.Height);
		graphics = System.Drawing.Graphics.FromImage (BackgroundImage);
		}
	public System.Drawing.Bitmap MyBitmap
		{
		set
			{
			graphics.DrawImage (value, new System.Drawing.Rectangle (System.Drawing.Point.Empty, size));
			}
		}
	public void show()
		{
		if (b4p.mainForm == null)
			{
			b4p.mainForm = this;
			}
		b4p.shownForm = this;
		ClientSize = size;
		Show();
		}
	public void AddEvents()
		{
		b4p.CEnhancedObject.AddRunTimeEvent (this, name, "FormClosed", name + "_close");
		FormClosed += delegate
			{
			if (this == b4p.mainForm)
				{
				b4p.CloseProgram();
				}
			};
		}
	}
public class CEnhancedTextBox : System.Windows.Forms.TextBox
	{
	Dbasic.b4p b4p;
	public string name;
	public CEnhancedTextBox (Dbasic.b4p b4p)
		{
		this.b4p = b4p;
		}
	public bool multiline
		{
		set
			{
			Multiline = value;
			ScrollBars = value ? System.Windows.Forms.ScrollBars.Vertical : System.Windows.Forms.ScrollBars.None;
			}
		}
	public void AddEvents()
		{
		b4p.CEnhancedObject.AddRunTimeEvent (this, name, "GotFocus", name + "_gotfocus");
		b4p.CEnhancedObject.AddRunTimeEvent (this, name, "LostFocus", name + "_lostfocus");
		}
	}
public class CEnhancedImageButton : System.Windows.Forms.Button
	{
	Dbasic.b4p b4p;
	public string name;
	public string imageMode;//"cCenterImage", the only mode set: a Button shows its Image centred
	public bool Transparent;
	public CEnhancedImageButton (Dbasic.b4p b4p)
		{
		this.b4p = b4p;
		}
	public System.Drawing.Bitmap MyBitmap
		{
		set
			{
			if (Transparent)
				{
				value.MakeTransparent (b4p.transColor);
				}
			Image = value;
			}
		}
	public void AddEvents()
		{
		b4p.CEnhancedObject.AddRunTimeEvent (this, name, "Click", name + "_click");
		}
	}
public class CEnhancedMenu : System.Windows.Forms.MenuItem
	{
	Dbasic.b4p b4p;
	public string name;
	public CEnhancedMenu (Dbasic.b4p b4p)
		{
		this.b4p = b4p;
		}
	public void AddToObject (string parentName)
		{
		System.Windows.Forms.Form form = b4p.htControls[parentName] as System.Windows.Forms.Form;
		if (form == null)
			{
			((System.Windows.Forms.MenuItem)b4p.htControls[parentName]).MenuItems.Add (this);
			return;
			}
		if (form.Menu == null)
			{
			form.Menu = new System.Windows.Forms.MainMenu();
			}
		form.Menu.MenuItems.Add (this);
		}
	public void AddEvents()
		{
		b4p.CEnhancedObject.AddRunTimeEvent (this, name, "Click", name + "_click");
		}
	}
}
