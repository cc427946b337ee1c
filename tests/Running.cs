using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

// The program as a user has it: started on an STA thread of its own (the constructor returns when it ends),
// with an empty data folder, and worked through its window on that thread.
sealed class Running : IDisposable
	{
	public static readonly string Dir = Path.GetDirectoryName (typeof (Dbasic.b4p).Assembly.Location);
	public static readonly string Data = Path.Combine (Dir, "data");
	readonly Thread thread;
	public readonly EnhancedControls.CEnhancedForm Form;

	public Running()
		{
		// Every run starts with no data folder, since the tests assert its exact contents.
		if (Directory.Exists (Data))
			{
			Directory.Delete (Data, true);
			}
		// The b4p constructor runs the whole program and returns only when it ends. WinForms needs
		// an STA thread.
		thread = new Thread (() => new Dbasic.b4p (new string[0]));
		thread.SetApartmentState (ApartmentState.STA);
		thread.Start();
		Form = Wait (() => Application.OpenForms.Count > 0 ? Application.OpenForms[0] as EnhancedControls.CEnhancedForm : null);
		}

	/// <summary>
	/// This polls found every 50 ms, 200 times (about 10 s), then throws TimeoutException. A null
	/// result means not yet.
	/// </summary>
	public static T Wait<T> (Func<T> found) where T : class
		{
		for (int i = 0; i < 200; i++)
			{
			T t = found();
			if (t != null)
				{
				return t;
				}
			Thread.Sleep (50);
			}
		throw new TimeoutException();
		}

	public T Control<T> (string name) where T : System.Windows.Forms.Control
		{
		// The controls share no base type that has name, so the field is read by reflection.
		// Single throws on no match or on more than one.
		return Form.Controls.OfType<T>().Single (c => (string)c.GetType().GetField ("name").GetValue (c) == name);
		}

	public MenuItem Menu (string text)
		{
		// This searches top-level items and their direct children only. Single throws if the text
		// is missing or repeated.
		return Form.Menu.MenuItems.Cast<MenuItem>().SelectMany (m => new[] { m }.Concat (m.MenuItems.Cast<MenuItem>())).Single (m => m.Text == text);
		}

	public void Do (Action action)
		{
		// Invoke runs the action on the program's thread, waits for it and rethrows its exception
		// here.
		Form.Invoke (action);
		}

	//types the code and presses the search button; returns what the result box shows
	public string Search (string code)
		{
		string shown = null;
		Do (() =>
			{
			Control<EnhancedControls.CEnhancedTextBox> ("__main_textbox1").Text = code;
			// PerformClick raises Click at once, so the result box is read after the click's sub
			// has returned.
			Control<EnhancedControls.CEnhancedImageButton> ("__main_imagebutton1").PerformClick();
			shown = Control<EnhancedControls.CEnhancedTextBox> ("__main_textbox2").Text;
			});
		return shown;
		}

	//does what opens a message box, closes the box and returns its caption and text
	public string MessageBoxOf (Action action)
		{
		// The action blocks inside the modal box until that box closes, so a synchronous Invoke
		// would never return.
		Form.BeginInvoke (action);
		// The box is recognised by its type name alone. OpenForms is read on the program's thread.
		Form box = Wait (() => (Form)Form.Invoke (new Func<Form> (() => Application.OpenForms.Cast<Form>().FirstOrDefault (f => f.GetType().Name == "MessageBoxForm"))));
		string said = box.Text + "|" + box.GetType().GetField ("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue (box);
		// Closing the box lets the action queued above finish.
		box.Invoke (new Action (box.Close));
		return said;
		}

	public bool Ended()
		{
		// This gives false if the program is still running after 10 s.
		return thread.Join (10000);
		}

	public void Dispose()
		{
		// Closing the main window is what ends the program, so a test that didn't end it has it
		// ended here.
		if (thread.IsAlive)
			{
			Form.BeginInvoke (new Action (Form.Close));
			Ended();
			}
		}
	}
