/*
 * Tests the program's window, menu commands and soft-keyboard handling. Each test starts the
 * program through Running and acts on the program's own thread. Controls are found by the value of
 * their name field, such as "__main_textbox1", and menu items by their text. Message boxes are
 * read and closed through Running.MessageBoxOf.
 */
using System.IO;
using System.Linq;
using Xunit;

public class ProgramTests
	{
	[Fact]
	public void StartShowsTheWindowWithItsMenuAndMakesTheDataFolder()
		{
		using (Running program = new Running())
			{
			Assert.Equal ("E-код", program.Form.Text);
			Assert.NotNull (program.Control<EnhancedControls.CEnhancedTextBox> ("__main_textbox1"));
			Assert.NotNull (program.Control<EnhancedControls.CEnhancedImageButton> ("__main_imagebutton1"));
			Assert.True (program.Control<EnhancedControls.CEnhancedTextBox> ("__main_textbox2").Multiline);
			Assert.Equal (new[] { "Меню", "Выход" }, program.Form.Menu.MenuItems.Cast<System.Windows.Forms.MenuItem>().Select (m => m.Text));
			Assert.Equal ("О программе", program.Form.Menu.MenuItems[0].MenuItems[0].Text);
			Assert.True (Directory.Exists (Running.Data));
			}
		}

	[Fact]
	public void AboutShowsTheVersion()
		{
		using (Running program = new Running())
			{
			// PerformClick runs through BeginInvoke, so the modal box opens without blocking the
			// test thread, which then finds, reads and closes it.
			string said = program.MessageBoxOf (program.Menu ("О программе").PerformClick);
			// MessageBoxOf returns the caption, "|", then the text.
			Assert.StartsWith ("E - код|", said);
			Assert.Contains ("Версия 0.3", said);
			}
		}

	[Fact]
	public void SearchWithAnEmptyFieldSaysSoAndLooksNothingUp()
		{
		using (Running program = new Running())
			{
			string said = program.MessageBoxOf (program.Control<EnhancedControls.CEnhancedImageButton> ("__main_imagebutton1").PerformClick);
			Assert.Equal ("E - код|Поле не может быть пустым", said);
			Assert.Equal ("", program.Control<EnhancedControls.CEnhancedTextBox> ("__main_textbox2").Text);
			Assert.Empty (Directory.GetFiles (Running.Data));
			}
		}

	[Fact]
	public void TheCodeFieldShowsTheSoftKeyboardAndTheResultBoxMakesRoomForIt()
		{
		using (Running program = new Running())
			{
			EnhancedControls.CEnhancedTextBox code = program.Control<EnhancedControls.CEnhancedTextBox> ("__main_textbox1");
			EnhancedControls.CEnhancedTextBox result = program.Control<EnhancedControls.CEnhancedTextBox> ("__main_textbox2");
			int withSip = 0, withoutSip = 0;
			// Runs on the form's thread. Focusing the code field turns the SIP on and focusing the
			// result box turns it off, with the result box's height read in each state.
			program.Do (() =>
				{
				code.Focus();
				Assert.True (new Microsoft.WindowsCE.Forms.InputPanel().Enabled);
				withSip = result.Height;
				result.Focus();
				Assert.False (new Microsoft.WindowsCE.Forms.InputPanel().Enabled);
				withoutSip = result.Height;
				});
			// While the SIP is shown the result box is shorter by exactly the height Hardware
			// reports.
			Assert.Equal (new System.Hardware().SIPHeight, withoutSip - withSip);
			}
		}

	[Fact]
	public void ExitClosesTheWindowDeletesTempAndEndsTheProgram()
		{
		string temp = Path.Combine (Running.Dir, "temp");
		// The file is made before the program starts, so its absence afterwards shows that Exit
		// deleted it.
		File.WriteAllText (temp, "");
		using (Running program = new Running())
			{
			// BeginInvoke queues the click and returns at once, so the test thread does not wait
			// on a form that is closing.
			program.Form.BeginInvoke (new System.Action (program.Menu ("Выход").PerformClick));
			// Ended waits up to 10 s for the program's thread to finish.
			Assert.True (program.Ended());
			Assert.True (program.Form.IsDisposed);
			Assert.False (File.Exists (temp));
			}
		}
	}
