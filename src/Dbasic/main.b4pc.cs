/*
 * Runs a small lookup program: the user types a code, and the program shows a text record for it
 * from either a cached file or a downloaded web page. The constructor registers every handler in
 * htSubs, builds the form and controls into htControls, runs the start-up handler, and then enters
 * the message loop. A button click checks the data folder for a file named after the lowercased
 * code. If the file exists, __main_open shows it; otherwise __main_downloadfile puts the page text
 * into the shared field var__main_r, and __main_parse cuts labelled table cells out of it, shows
 * them, and writes them back as the cache file. Error handling either asks the user through
 * ShowError or, after a tracker is set, silently returns an empty result through a self-call.
 */
using System;

namespace Dbasic
{
public class b4p
	{
	//main variables
	public EnhancedControls.CEnhancedForm mainForm;
	/// <summary>
	/// The form handed to Application.Run after start-up; CloseProgram sets it to null.
	/// </summary>
	public EnhancedControls.CEnhancedForm shownForm;
	public EnhancedControls.CEnhancedObject CEnhancedObject;
	/// <summary>
	/// Comparers and the number comparer are shared helpers; none are used by the handlers here.
	/// </summary>
	public System.Collections.CaseInsensitiveComparer caseNotCompare;
	public System.Collections.Comparer caseCompare;
	public CCompareNumbers numbersCompare;
	/// <summary>
	/// A fixed en-US culture without user overrides, so every number written with ToString(cul)
	/// parses back with double.Parse(..., cul) using the same "." decimal separator.
	/// </summary>
	public static System.Globalization.CultureInfo cul = new System.Globalization.CultureInfo("en-US", false);
	Other Other;
	/// <summary>
	/// Once set, ShowError returns true without showing a dialog, so errors raised while shutting
	/// down are not reported.
	/// </summary>
	public bool quitFlag;
	/// <summary>
	/// Holds a handler's local values during its error self-call; __main_parse stores 62 values
	/// here in a fixed order, and the restore code reads them by the same indexes.
	/// </summary>
	string[] localVars;
	public string  dateFormat;
	public string timeFormat;
	/// <summary>
	/// Scale factors shared with the sizing code; __main_hw_sipchanged divides and multiplies by
	/// fixY and scales by scaleY.
	/// </summary>
	public static double scaleX = 1;
	public static double scaleY = 1;
	public static double fixX = 1;
	public static double fixY = 1;
	public static bool autoScale = false;
	/// <summary>
	/// The program folder, derived from the assembly location in the constructor; all data and temp
	/// paths are built from it.
	/// </summary>
	public string b4pdir ;
	public static string cPPC;
	public System.Drawing.Color transColor = System.Drawing.Color.Violet;
	public System.Drawing.SolidBrush foreBrush = new System.Drawing.SolidBrush (System.Drawing.Color.Violet);
	/// <summary>
	/// Maps handler names to delegates so that events can call a handler by its string name.
	/// </summary>
	public System.Collections.Hashtable htSubs = new System.Collections.Hashtable();
	public System.Threading.Thread tdRunning;
	/// <summary>
	/// Registry of every control and helper object, keyed by name; CloseProgram disables, closes
	/// and disposes whatever it holds.
	/// </summary>
	public CHtControls htControls = new CHtControls();
	private System.Random rnd = new System.Random();
	public System.Exception lastError;
	public System.Text.ASCIIEncoding ae = new System.Text.ASCIIEncoding();
	/// <summary>
	/// The Windows CE soft input panel, shown and hidden by the code box's focus handlers.
	/// </summary>
	private Microsoft.WindowsCE.Forms.InputPanel inputPanel = new Microsoft.WindowsCE.Forms.InputPanel();
	public string sender = "";
	/// <summary>
	/// Open streams keyed by name; the handlers add the "_main_c1" stream, close it and remove it
	/// in the same call, so the next Add with that key does not find a duplicate.
	/// </summary>
	public System.Collections.Hashtable htStreams =  new System.Collections.Hashtable();
	/// <summary>
	/// The constructor does not return until the message loop ends, so creating the object is the
	/// whole run.
	/// </summary>
	static void Main(string[] args)
		{
		new b4p (args);
		}

	//b4p subs
	string[] var__main_args;
	EnhancedControls.CEnhancedForm __main_form1;
	EnhancedControls.CEnhancedTextBox __main_textbox2;
	EnhancedControls.CEnhancedImageButton __main_imagebutton1;
	EnhancedControls.CEnhancedTextBox __main_textbox1;
	EnhancedControls.CEnhancedMenu __main_menu;
	EnhancedControls.CEnhancedMenu __main_menuabout;
	EnhancedControls.CEnhancedMenu __main_menuclose;
	/// <summary>
	/// HTTP objects are recreated on every download, with the previous ones replaced in htControls.
	/// </summary>
	HTTP.WebResponse __main_response;
	System.Hardware __main_hw;
	HTTP.WebRequest __main_request;
	FormLib.FormLib __main_formlib;
	/// <summary>
	/// Shared page text: __main_downloadfile fills it, __main_parse reads it, and __main_open
	/// reuses it as its line buffer.
	/// </summary>
	string var__main_r = "";
	object var__main_buffer;
	/// <summary>
	/// Error-resume flags: 0 means a normal call, and 1 tells the self-call made from the catch
	/// block to return at once.
	/// </summary>
	int err__main_parse;
	int err__main_downloadfile;
	/// <summary>
	/// Controls that implement IEnhancedControl register the event themselves; any other object,
	/// such as a timer or library object, is hooked through the shared CEnhancedObject helper.
	/// </summary>
	void AddRuntimeEvent (string name, string eventName, string subName)
		{
		if (htControls[name] is EnhancedControls.IEnhancedControl)
			{
			((EnhancedControls.IEnhancedControl)htControls[name]).AddRunTimeEvent (eventName, subName);
			}
		else
			{
			CEnhancedObject.AddRunTimeEvent(htControls[name], name, eventName, subName);
			}
		}
	/// <summary>
	/// BASIC-style equality: an empty string and "0" count as equal in either order, so an unset
	/// value matches zero. Example: ("", "0") and ("0", "") both return true, while ("", "00")
	/// returns false.
	/// </summary>
	public bool CompareEqual (string lSide, string rSide)
		{
		if (((lSide == "" && rSide == "0") || (lSide == "0" && rSide == "")))
			{
			return true;
			}
		else
			{
			return lSide == rSide;
			}
		}
	/// <summary>
	/// One-sided form: only an empty left side matches "0" on the right. The parser uses it with
	/// "-1" and "" on the right, where the special case never applies, so it reduces to plain
	/// string equality there.
	/// </summary>
	public bool LCompareEqual (string lSide, string rSide)
		{
		if ((lSide == "" && rSide == "0"))
			{
			return true;
			}
		else
			{
			return (lSide == rSide);
			}
		}
	/// <summary>
	/// Mirror of LCompareEqual: only "0" on the left matches an empty right side.
	/// </summary>
	public bool RCompareEqual (string lSide, string rSide)
		{
		if ((lSide == "0" && rSide == ""))
			{
			return true;
			}
		else
			{
			return (lSide == rSide);
			}
		}
	/// <summary>
	/// Returns true when the program is quitting, either because it already was or because the user
	/// chose No, and false when the user chooses to continue.
	/// </summary>
	public bool ShowError(System.Exception ex, string subName)
		{
		System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		if (quitFlag)
			{
			return true;
			}
		// Timers enabled at this moment are stopped while the modal box is open, so their ticks
		// cannot raise further error dialogs on top of it. Only these timers are restarted
		// afterward, and timers that were already off stay off.
		System.Collections.ArrayList enabledTimers = new System.Collections.ArrayList();
		foreach (System.Collections.DictionaryEntry brg in htControls)
			{
			object o =  brg.Value;
			if (((o is System.Windows.Forms.Timer) && (((System.Windows.Forms.Timer)o).Enabled)))
				{
				((System.Windows.Forms.Timer)o).Enabled = false;
				enabledTimers.Add(o);
				}
			}
		if (System.Windows.Forms.MessageBox.Show ("An error occurred on sub " + subName + ".\r\n\r\n" + ex.Message + "\r\nContinue?", "Basic4ppc", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.No)
			{
			// Setting the flag before closing makes any errors raised by close handlers return
			// early instead of prompting again.
			quitFlag = true;
			if (mainForm != null) 
				{
				mainForm.Close();//close rather than dispose to raise the close event
				}
			return true;
			}
		foreach (System.Windows.Forms.Timer t in enabledTimers)
			{
			t.Enabled = true;
			}
		return false;
		}
	/// <summary>
	/// Shuts the program down step by step: it sets the quit flag, clears the object-to-name map,
	/// closes and forgets every stream, then walks every registered object.
	/// </summary>
	public void CloseProgram()
		{
		quitFlag = true;
		shownForm = null;
		if (CEnhancedObject.htShemotAzamim != null) 
			{
			CEnhancedObject.htShemotAzamim.Clear();
			}
		foreach (System.Collections.DictionaryEntry pair in htStreams)
			{
			((IStream)pair.Value).Close();
			}
		htStreams.Clear();
		// Secondary forms are closed so that their close events fire, and timers are stopped
		// before disposal. The main form is not closed here but is disposed like any other
		// IDisposable object, and disposal errors are ignored so one failing object cannot stop
		// the rest.
		foreach (System.Collections.DictionaryEntry brg in htControls)
			{
			object o =  brg.Value;
			if (o is EnhancedControls.CEnhancedForm && o != mainForm)
				{
				((EnhancedControls.CEnhancedForm)o).Close();//close rather than dispose to raise the close event
				}
				else if (o is System.Windows.Forms.Timer)
				{
				((System.Windows.Forms.Timer)o).Enabled = false;
				}
			try{
				if (o != null && o is System.IDisposable)
					{
					((System.IDisposable)o).Dispose();
					}
				}
			catch
				{}
			}
		htControls.Clear();
		System.GC.Collect();
		System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

	//b4p subs
	public delegate string del0();
	/// <summary>
	/// Delegate shapes for handlers, chosen by argument count; all handlers take and return
	/// strings.
	/// </summary>
	public delegate string del1(string a);
	public delegate string del3(string a, string b, string c);
	public delegate string del2(string a, string b);

	/// <summary>
	/// Start-up order matters: helpers first, then the program folder, then initialize (handler
	/// table and controls), then globals, then the start-up handler. Application.Run happens only
	/// if something set shownForm, and any exception in this chain ends in a load-error box instead
	/// of the loop.
	/// </summary>
	public b4p(string[] args)
		{
		try
			{
			CEnhancedObject = new EnhancedControls.CEnhancedObject (this);
			Other = new Dbasic.Other(this);
			dateFormat = "MM/dd/yyyy";
			timeFormat = "HH:mm";
			tdRunning = System.Threading.Thread.CurrentThread;
			// CodeBase is a URI, so the directory string can begin with a "file:" prefix that is
			// removed below.
			b4pdir = System.IO.Path.GetDirectoryName (System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase);
			cPPC = "true";
			if (b4pdir.StartsWith ("file:"))
				{
				 // Strips 6 characters when the prefix is followed by a backslash and 5 otherwise.
				 // Example: "file:\Apps" becomes "Apps".
				 b4pdir = b4pdir.Remove (0, b4pdir.StartsWith ("file:\\") ? 6 : 5);
				// A file-based location on a platform other than Windows CE marks the run as
				// desktop by setting cPPC to "false".
				if (System.Environment.OSVersion.Platform != System.PlatformID.WinCE)
					{
					 cPPC = "false";
					}
				}
				var__main_args = args;
			autoScale = true;
			initialize();
			_globals();
				__main_app_start();
			if (shownForm != null)
				{
				System.Windows.Forms.Application.Run(shownForm);
				}
			}
		catch (System.Exception ex)
			{
			System.Windows.Forms.MessageBox.Show ("Error loading program.\n" + ex.Message, "Basic4ppc", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
			}
		}
	/// <summary>
	/// Starts the shared buffer as an empty byte array; the empty string it returns is the handler
	/// convention.
	/// </summary>
	string _globals()
		{
		var__main_buffer = new byte[0];
		return "";
		}
	/// <summary>
	/// Shows a cached record: each line of the data file named after the lowercased code is
	/// appended with a blank-line separator, and the result replaces the result box text.
	/// </summary>
	string __main_open()
		{
		string var_record = "";
		try
			{

// b4pdir + "\\data\\" + code is rooted when b4pdir is, and Path.Combine then returns that second
// path as is.
htStreams.Add( "_main_c1", new Dbasic.CStreamReader(System.IO.Path.Combine(b4pdir, b4pdir + "\\data\\"+__main_textbox1.Text.ToLower (cul)), System.Text.Encoding.UTF8));
// ReadLine returns null at end of file, which is mapped to the "@eof@" marker the loop tests for;
// a line reading exactly "@eof@" would also end the loop.
var__main_r = ((System.IO.StreamReader)htStreams["_main_c1"]).ReadLine();var__main_r = var__main_r == null ? "@eof@" : var__main_r;
while (!LCompareEqual(var__main_r,"@eof@")){
var_record = var_record+ var__main_r + "\r\n\r\n";
var__main_r = ((System.IO.StreamReader)htStreams["_main_c1"]).ReadLine();var__main_r = var__main_r == null ? "@eof@" : var__main_r;
}__main_textbox2.Text = var_record;
if (htStreams.Contains("_main_c1"))
{
((Dbasic.IStream)htStreams["_main_c1"]).Close();
 htStreams.Remove("_main_c1");
System.GC.Collect();
}
			return "";
			}
		catch (System.Exception ex)
			{
			ShowError (ex, "__main_open");
			return "";
			}
		}
	/// <summary>
	/// Makes sure the data folder exists. A fresh list is registered in htControls (after removing
	/// any old entry under the same key) for Other.DirSearch to use with the program folder and a
	/// "*" pattern. When the list stored under "__main_al" is empty afterward, the data folder is
	/// created, and the list is then cleared.
	/// </summary>
	string __main_dirsearchsub()
		{
		System.Collections.ArrayList var___main_al;
		string var___main_l;
		try
			{
			var___main_al = new System.Collections.ArrayList();
			var___main_l = "_" + Dbasic.Other.FixRuntimeControlName ("al", "main").ToLower (cul);
			htControls.Remove (var___main_l);
			htControls.Add( var___main_l, var___main_al);
			Other.DirSearch ("__main_al",b4pdir, "*" ).ToString (cul);
			if (((System.Collections.ArrayList)htControls["__main_al"]).Count.ToString (cul) == "0")
				{
				System.IO.Directory.CreateDirectory(System.IO.Path.Combine(b4pdir, b4pdir + "\\data"));
				}
			((System.Collections.ArrayList)htControls["__main_al"]).Clear();

			return "";
			}
		catch (System.Exception ex)
			{
			ShowError (ex, "__main_dirsearchsub");
			return "";
			}
		}
	string __main_textbox1_gotfocus()
		{
		try
			{

// Shows the soft keyboard while the code box has focus; "true" parses to true.
inputPanel.Enabled = bool.Parse ("true".ToLower (cul));
			return "";
			}
		catch (System.Exception ex)
			{
			ShowError (ex, "__main_textbox1_gotfocus");
			return "";
			}
		}
	/// <summary>
	/// Extracts up to nine labelled fields from the downloaded page in var__main_r. Each search
	/// runs on what is left after the previous field, so the fields must appear in this order. Each
	/// value is the text before the next "&lt;/td&gt;". The fields are shown in the result box and
	/// saved as the cache file for this code.
	/// </summary>
	string __main_parse()
		{
		string var_effectText = "";
		string var_fontEnd = "";
		string var_potentialLine = "";
		string var_afterIntl = "";
		string var_nameLine = "";
		string var_codeValue = "";
		string var_potentialLabel = "";
		string var_cellEnd = "";
		string var_foodLine = "";
		string var_potentialEnd = "";
		string var_fromEquals = "";
		string var_intlLine = "";
		string var_foodPos = "";
		string var_namePos = "";
		string var_descPos = "";
		string var_otherLine = "";
		string var_effectValue = "";
		string var_funcPos = "";
		string var_foodLabel = "";
		string var_afterCode = "";
		string var_cosmeticsLink = "";
		string var_intlLabel = "";
		string var_afterDesc = "";
		string var_descLine = "";
		string var_tagClosePos = "";
		string var_nameEnd = "";
		string var_descEnd = "";
		string var_afterPotential = "";
		string var_funcEnd = "";
		string var_afterOther = "";
		string var_funcLine = "";
		string var_potentialPos = "";
		string var_otherValue = "";
		string var_nameValue = "";
		string var_descValue = "";
		string var_record = "";
		string var_codeLabel = "";
		string var_codeLine = "";
		string var_otherPos = "";
		string var_intlPos = "";
		string var_afterEffect = "";
		string var_effectPos = "";
		string var_otherLabel = "";
		string var_afterName = "";
		string var_afterFood = "";
		string var_effectLabel = "";
		string var_foodEnd = "";
		string var_otherEnd = "";
		string var_intlEnd = "";
		string var_equalsPos = "";
		string var_abbrevPos = "";
		string var_funcLabel = "";
		string var_foodValue = "";
		string var_afterFunc = "";
		string var_intlValue = "";
		string var_funcValue = "";
		string var_nameLabel = "";
		string var_descLabel = "";
		string var_effectLine = "";
		string var_codePos = "";
		string var_codeEnd = "";
		string var_potentialValue = "";
		int err_tracker_proc_0 = 0;
		try
			{
			// Restore path for the error self-call: all locals come back from localVars, and flag
			// 1 then resets the flag and returns an empty result, so an error after the tracker is
			// set simply ends the handler.
			if (err__main_parse > 0)
				{
				var_potentialValue = localVars[61];
				var_codeEnd = localVars[60];
				var_codePos = localVars[59];
				var_effectLine = localVars[58];
				var_descLabel = localVars[57];
				var_nameLabel = localVars[56];
				var_funcValue = localVars[55];
				var_intlValue = localVars[54];
				var_afterFunc = localVars[53];
				var_foodValue = localVars[52];
				var_funcLabel = localVars[51];
				var_abbrevPos = localVars[50];
				var_equalsPos = localVars[49];
				var_intlEnd = localVars[48];
				var_otherEnd = localVars[47];
				var_foodEnd = localVars[46];
				var_effectLabel = localVars[45];
				var_afterFood = localVars[44];
				var_afterName = localVars[43];
				var_otherLabel = localVars[42];
				var_effectPos = localVars[41];
				var_afterEffect = localVars[40];
				var_intlPos = localVars[39];
				var_otherPos = localVars[38];
				var_codeLine = localVars[37];
				var_codeLabel = localVars[36];
				var_record = localVars[35];
				var_descValue = localVars[34];
				var_nameValue = localVars[33];
				var_otherValue = localVars[32];
				var_potentialPos = localVars[31];
				var_funcLine = localVars[30];
				var_afterOther = localVars[29];
				var_funcEnd = localVars[28];
				var_afterPotential = localVars[27];
				var_descEnd = localVars[26];
				var_nameEnd = localVars[25];
				var_tagClosePos = localVars[24];
				var_descLine = localVars[23];
				var_afterDesc = localVars[22];
				var_intlLabel = localVars[21];
				var_cosmeticsLink = localVars[20];
				var_afterCode = localVars[19];
				var_foodLabel = localVars[18];
				var_funcPos = localVars[17];
				var_effectValue = localVars[16];
				var_otherLine = localVars[15];
				var_descPos = localVars[14];
				var_namePos = localVars[13];
				var_foodPos = localVars[12];
				var_intlLine = localVars[11];
				var_fromEquals = localVars[10];
				var_potentialEnd = localVars[9];
				var_foodLine = localVars[8];
				var_cellEnd = localVars[7];
				var_potentialLabel = localVars[6];
				var_codeValue = localVars[5];
				var_nameLine = localVars[4];
				var_afterIntl = localVars[3];
				var_potentialLine = localVars[2];
				var_fontEnd = localVars[1];
				var_effectText = localVars[0];
				if (err__main_parse == 1)
					{
					err__main_parse = 0;
					return "";
					}
				}
			// From here on, any exception goes to the silent self-call path instead of a dialog.
			err_tracker_proc_0 = 1;
			// Labels are matched literally against the page text, so they must match its spelling
			// exactly.
			var_cellEnd = "</td>";
			var_codeLabel = "E-код:";
			var_nameLabel = "Название:";
			var_intlLabel = "Международное название:";
			var_descLabel = "Описание:";
			var_funcLabel = "Функция:";
			var_effectLabel = "Воздействие:";
			var_potentialLabel = "Потенциальные эффекты:";
			var_foodLabel = "Возможное пищевое использование:";
			var_otherLabel = "Другие варианты использования:";
			// Link text removed from the description value; it is built with literal double quotes
			// around the middle part.
			var_cosmeticsLink = "в разделе <a href='/cosmet.php'>" + '"'.ToString (cul) + "Ингредиенты косметики" + '"'.ToString (cul) + "</a>)";
			// Positions are kept as strings, and "-1" means IndexOf found nothing. They are parsed
			// back through double.Parse, with an empty string read as 0.
			var_codePos = var__main_r.IndexOf (var_codeLabel, 0).ToString (cul);
			if (!LCompareEqual(var_codePos  , (-1d).ToString (cul)))
				{
				// The code value starts a fixed 19 characters after the label's start. Other
				// fields use their own fixed offsets below.
				var_afterCode = var__main_r.Remove (0, (int) (double.Parse (var_codePos == "" ? "0" : var_codePos, cul) + 19));
				var_codeEnd = var_afterCode.IndexOf (var_cellEnd, 0).ToString (cul);
				// Removing everything from end to the string's end keeps the prefix. Example:
				// "E123</td>xyz" has its end at 4, so Remove(4, 8) gives "E123". If "</td>" is
				// missing, the end is -1, Remove throws, and the silent error path ends the
				// handler.
				var_codeValue = var_afterCode.Remove( (int)( double.Parse (var_codeEnd == "" ? "0" : var_codeEnd, cul)), (int) (var_afterCode.Length - double.Parse (var_codeEnd == "" ? "0" : var_codeEnd, cul)));
				var_codeLine = var_codeLabel + " " + var_codeValue;
				}
			else if (LCompareEqual(var_codePos  , (-1d).ToString (cul)))
				{
				// With no code label the page is treated as having no record: a fixed message is
				// shown and nothing is written to the cache.
				__main_textbox2.Text = "Нет данных";
				return "";
				}
			// If the name label is missing, var_afterName stays empty, so the later searches in it
			// also find nothing and those fields stay empty.
			var_namePos = var_afterCode.IndexOf (var_nameLabel, 0).ToString (cul);
			if (!LCompareEqual(var_namePos  , (-1d).ToString (cul)))
				{
				var_afterName = var_afterCode.Remove (0, (int) (double.Parse (var_namePos == "" ? "0" : var_namePos, cul) + 22));
				var_nameEnd = var_afterName.IndexOf (var_cellEnd, 0).ToString (cul);
				var_nameValue = var_afterName.Remove( (int)( double.Parse (var_nameEnd == "" ? "0" : var_nameEnd, cul)), (int) (var_afterName.Length - double.Parse (var_nameEnd == "" ? "0" : var_nameEnd, cul)));
				var_nameLine = var_nameLabel + " " + var_nameValue;
				}
			// The same chaining holds here: a missing international-name label leaves
			// var_afterIntl empty for the description search.
			var_intlPos = var_afterName.IndexOf (var_intlLabel, 0).ToString (cul);
			if (!LCompareEqual(var_intlPos  , (-1d).ToString (cul)))
				{
				var_afterIntl = var_afterName.Remove (0, (int) (double.Parse (var_intlPos == "" ? "0" : var_intlPos, cul) + 36));
				var_intlEnd = var_afterIntl.IndexOf (var_cellEnd, 0).ToString (cul);
				var_intlValue = var_afterIntl.Remove( (int)( double.Parse (var_intlEnd == "" ? "0" : var_intlEnd, cul)), (int) (var_afterIntl.Length - double.Parse (var_intlEnd == "" ? "0" : var_intlEnd, cul)));
				var_intlLine = var_intlLabel + " " + var_intlValue;
				}
			var_descPos = var_afterIntl.IndexOf (var_descLabel, 0).ToString (cul);
			if (!LCompareEqual(var_descPos  , (-1d).ToString (cul)))
				{
				// The description is cut like the other fields and then has the link text removed.
				var_afterDesc = var_afterIntl.Remove (0, (int) (double.Parse (var_descPos == "" ? "0" : var_descPos, cul) + 22));
				var_abbrevPos = var_afterDesc.IndexOf ("м.", 0).ToString (cul);
				var_descEnd = var_afterDesc.IndexOf (var_cellEnd, 0).ToString (cul);
				var_descValue = var_afterDesc.Remove( (int)( double.Parse (var_descEnd == "" ? "0" : var_descEnd, cul)), (int) (var_afterDesc.Length - double.Parse (var_descEnd == "" ? "0" : var_descEnd, cul)));
				var_descValue = var_descValue.Replace (var_cosmeticsLink, "");
				var_descLine = var_descLabel + " " + var_descValue;
				}
			else
				{
				// Unlike the earlier fields, a missing description keeps the search going in the
				// unchanged remainder.
				var_afterDesc = var_afterIntl;
				}
			var_funcPos = var_afterDesc.IndexOf (var_funcLabel, 0).ToString (cul);
			if (!LCompareEqual(var_funcPos  , (-1d).ToString (cul)))
				{
				var_afterFunc = var_afterDesc.Remove (0, (int) (double.Parse (var_funcPos == "" ? "0" : var_funcPos, cul) + 21));
				var_funcEnd = var_afterFunc.IndexOf (var_cellEnd, 0).ToString (cul);
				var_funcValue = var_afterFunc.Remove( (int)( double.Parse (var_funcEnd == "" ? "0" : var_funcEnd, cul)), (int) (var_afterFunc.Length - double.Parse (var_funcEnd == "" ? "0" : var_funcEnd, cul)));
				var_funcLine = var_funcLabel + " " + var_funcValue;
				}
			// The effect value sits inside a font tag instead of ending at "</td>", so it is cut
			// differently.
			var_effectPos = var_afterFunc.IndexOf (var_effectLabel, 0).ToString (cul);
			if (!LCompareEqual(var_effectPos  , (-1d).ToString (cul)))
				{
				// Example: a remainder from the label of "L<font c=r>bad</font>" gives fromEquals
				// "=r>bad</font>"; ">" is at 3, so afterEffect is "bad</font>", "</font>" is at 3,
				// and the value is "bad".
				var_effectText = var_afterFunc.Remove (0, (int) (double.Parse (var_effectPos == "" ? "0" : var_effectPos, cul)));
				var_equalsPos = var_effectText.IndexOf ("=", 0).ToString (cul);
				var_fromEquals = var_effectText.Remove (0, (int) (double.Parse (var_equalsPos == "" ? "0" : var_equalsPos, cul)));
				var_tagClosePos = var_fromEquals.IndexOf (">", 0).ToString (cul);
				var_afterEffect = var_fromEquals.Remove (0, (int) (double.Parse (var_tagClosePos == "" ? "0" : var_tagClosePos, cul) + 1));
				var_fontEnd = var_afterEffect.IndexOf ("</font>", 0).ToString (cul);
				var_effectValue = var_afterEffect.Remove( (int)( double.Parse (var_fontEnd == "" ? "0" : var_fontEnd, cul)), (int) (var_afterEffect.Length - double.Parse (var_fontEnd == "" ? "0" : var_fontEnd, cul)));
				var_effectLine = var_effectLabel + " " + var_effectValue;
				}
			else
				{
				// A missing effect label passes the remainder on unchanged, like the description.
				var_afterEffect = var_afterFunc;
				}
			// Potential, food and other uses chain without a fallback: a missing potential label
			// leaves the remainder empty, so food and other are not found either.
			var_potentialPos = var_afterEffect.IndexOf (var_potentialLabel, 0).ToString (cul);
			if (!LCompareEqual(var_potentialPos  , (-1d).ToString (cul)))
				{
				var_afterPotential = var_afterEffect.Remove (0, (int) (double.Parse (var_potentialPos == "" ? "0" : var_potentialPos, cul) + 35));
				var_potentialEnd = var_afterPotential.IndexOf (var_cellEnd, 0).ToString (cul);
				var_potentialValue = var_afterPotential.Remove( (int)( double.Parse (var_potentialEnd == "" ? "0" : var_potentialEnd, cul)), (int) (var_afterPotential.Length - double.Parse (var_potentialEnd == "" ? "0" : var_potentialEnd, cul)));
				var_potentialLine = var_potentialLabel + " " + var_potentialValue;
				}
			var_foodPos = var_afterPotential.IndexOf (var_foodLabel, 0).ToString (cul);
			if (!LCompareEqual(var_foodPos  , (-1d).ToString (cul)))
				{
				var_afterFood = var_afterPotential.Remove (0, (int) (double.Parse (var_foodPos == "" ? "0" : var_foodPos, cul) + 45));
				var_foodEnd = var_afterFood.IndexOf (var_cellEnd, 0).ToString (cul);
				var_foodValue = var_afterFood.Remove( (int)( double.Parse (var_foodEnd == "" ? "0" : var_foodEnd, cul)), (int) (var_afterFood.Length - double.Parse (var_foodEnd == "" ? "0" : var_foodEnd, cul)));
				var_foodLine = var_foodLabel + " " + var_foodValue;
				}
			var_otherPos = var_afterFood.IndexOf (var_otherLabel, 0).ToString (cul);
			if (!LCompareEqual(var_otherPos  , (-1d).ToString (cul)))
				{
				var_afterOther = var_afterFood.Remove (0, (int) (double.Parse (var_otherPos == "" ? "0" : var_otherPos, cul) + 43));
				var_otherEnd = var_afterOther.IndexOf (var_cellEnd, 0).ToString (cul);
				var_otherValue = var_afterOther.Remove( (int)( double.Parse (var_otherEnd == "" ? "0" : var_otherEnd, cul)), (int) (var_afterOther.Length - double.Parse (var_otherEnd == "" ? "0" : var_otherEnd, cul)));
				var_otherLine = var_otherLabel + " " + var_otherValue;
				}
			// The code line replaces the box's text and each later non-empty line is appended, so
			// an empty field adds no blank gap on screen.
			if (!LCompareEqual(var_codePos  , (-1d).ToString (cul)))
				{
				if (!LCompareEqual(var_codeLine  , ""))
					{
					__main_textbox2.Text = var_codeLine + "\r\n\r\n";
					}
				if (!LCompareEqual(var_nameLine  , ""))
					{
					__main_textbox2.Text = __main_textbox2.Text + var_nameLine + "\r\n\r\n";
					}
				if (!LCompareEqual(var_intlLine  , ""))
					{
					__main_textbox2.Text = __main_textbox2.Text + var_intlLine + "\r\n\r\n";
					}
				if (!LCompareEqual(var_descLine  , ""))
					{
					__main_textbox2.Text = __main_textbox2.Text + var_descLine + "\r\n\r\n";
					}
				if (!LCompareEqual(var_funcLine  , ""))
					{
					__main_textbox2.Text = __main_textbox2.Text + var_funcLine + "\r\n\r\n";
					}
				if (!LCompareEqual(var_effectLine  , ""))
					{
					__main_textbox2.Text = __main_textbox2.Text + var_effectLine + "\r\n\r\n";
					}
				if (!LCompareEqual(var_potentialLine  , ""))
					{
					__main_textbox2.Text = __main_textbox2.Text + var_potentialLine + "\r\n\r\n";
					}
				if (!LCompareEqual(var_foodLine  , ""))
					{
					__main_textbox2.Text = __main_textbox2.Text + var_foodLine + "\r\n\r\n";
					}
				if (!LCompareEqual(var_otherLine  , ""))
					{
					// The last field gets no trailing separator.
					__main_textbox2.Text = __main_textbox2.Text + var_otherLine;
					}
				}
			// The saved record always has all nine slots with blank-line separators, even where
			// fields are empty, unlike the on-screen text.
			var_record = var_codeLine + "\r\n\r\n" + var_nameLine + "\r\n\r\n" + var_intlLine + "\r\n\r\n" + var_descLine + "\r\n\r\n" + var_funcLine + "\r\n\r\n" + var_effectLine + "\r\n\r\n" + var_potentialLine + "\r\n\r\n" + var_foodLine + "\r\n\r\n" + var_otherLine;

// The stream writer is opened without append, so the cache file for this code is replaced. The
// stream is closed and removed from htStreams right after writing.
htStreams.Add( "_main_c1", new Dbasic.CStreamWriter(System.IO.Path.Combine(b4pdir, b4pdir + "\\data\\"+__main_textbox1.Text.ToLower (cul)), false, System.Text.Encoding.UTF8));
if (!LCompareEqual(var_record ,""))((System.IO.StreamWriter)htStreams["_main_c1"]).WriteLine (var_record);
if (htStreams.Contains("_main_c1"))
{
((Dbasic.IStream)htStreams["_main_c1"]).Close();
 htStreams.Remove("_main_c1");
System.GC.Collect();
}
			return "";
			}
		catch (System.Exception ex)
			{
			// The tracker tells apart errors before the parsing starts (reported to the user) from
			// errors during it (ended silently).
			if (err_tracker_proc_0 > 0)
				{
				lastError =  ex;
				err__main_parse = err_tracker_proc_0;
				// The array order must match the restore indexes at the top: element 0 is
				// var_effectText and element 61 is var_potentialValue.
				localVars = new string[] {var_effectText, var_fontEnd, var_potentialLine, var_afterIntl, var_nameLine, var_codeValue, var_potentialLabel, var_cellEnd, var_foodLine, var_potentialEnd, var_fromEquals, var_intlLine, var_foodPos, var_namePos, var_descPos, var_otherLine, var_effectValue, var_funcPos, var_foodLabel, var_afterCode, var_cosmeticsLink, var_intlLabel, var_afterDesc, var_descLine, var_tagClosePos, var_nameEnd, var_descEnd, var_afterPotential, var_funcEnd, var_afterOther, var_funcLine, var_potentialPos, var_otherValue, var_nameValue, var_descValue, var_record, var_codeLabel, var_codeLine, var_otherPos, var_intlPos, var_afterEffect, var_effectPos, var_otherLabel, var_afterName, var_afterFood, var_effectLabel, var_foodEnd, var_otherEnd, var_intlEnd, var_equalsPos, var_abbrevPos, var_funcLabel, var_foodValue, var_afterFunc, var_intlValue, var_funcValue, var_nameLabel, var_descLabel, var_effectLine, var_codePos, var_codeEnd, var_potentialValue};
				// The self-call sees flag 1, restores the values, clears the flag and returns an
				// empty result.
				return __main_parse();
				}
			else 
				{
				ShowError (ex, "__main_parse");
				return "";
				}
			}
		}
	/// <summary>
	/// Shows a fixed about box; the dialog result is converted to a string only to form a statement
	/// and is then dropped.
	/// </summary>
	string __main_menuabout_click()
		{
		string var_message = "";
		try
			{
			var_message = "E - код\r\nВерсия 0.3 от 19.08.09\r\n\r\n";
			var_message += "Автор: Selrovel\r\nE-mail: author@mail.example\r\n";
			var_message += "www.site.example\r\n\r\n";
			((int)System.Windows.Forms.MessageBox.Show (var_message, "E - код", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1)).ToString (cul);
			return "";
			}
		catch (System.Exception ex)
			{
			ShowError (ex, "__main_menuabout_click");
			return "";
			}
		}
	/// <summary>
	/// Runs once from the constructor. The data folder is checked first so that lookups can read
	/// and write files, and then the form is shown.
	/// </summary>
	string __main_app_start()
		{
		try
			{
			__main_dirsearchsub();
			__main_form1.show();
			// Each library object follows the same registration pattern: the old object's entry in
			// the name map is removed, then the new object is stored in htControls and mapped back
			// to its name.
			if (htControls["__main_formlib"] != null) 
				{
				CEnhancedObject.htShemotAzamim.Remove(htControls["__main_formlib"]);
				}
			__main_formlib = new FormLib.FormLib((System.Windows.Forms.Form)CEnhancedObject.GetControlStringOrRef("main", "Form1"), this);
			htControls["__main_formlib"] = __main_formlib;
			CEnhancedObject.htShemotAzamim[__main_formlib] = "__main_formlib";
			__main_formlib.MinimizeBox = bool.Parse ("true".ToLower (cul));
			if (htControls["__main_hw"] != null) 
				{
				CEnhancedObject.htShemotAzamim.Remove(htControls["__main_hw"]);
				}
			__main_hw = new System.Hardware();
			htControls["__main_hw"] = __main_hw;
			CEnhancedObject.htShemotAzamim[__main_hw] = "__main_hw";
			// Soft-keyboard changes go through the shared event helper, which presumably routes
			// them to __main_hw_sipchanged by name.
			__main_hw.SIPChanged += new System.EventHandler( CEnhancedObject.MetapelEruim);
			return "";
			}
		catch (System.Exception ex)
			{
			ShowError (ex, "__main_app_start");
			return "";
			}
		}
	/// <summary>
	/// Downloads a page and returns its text, also leaving it in var__main_r for __main_parse. On
	/// any failure after the tracker is set, the self-call clears var__main_r and returns an empty
	/// result, so the next parse shows the no-data message.
	/// </summary>
	string __main_downloadfile(string var__main_url)
		{
		int err_tracker_proc_1 = 0;
		try
			{
			if (err__main_downloadfile > 0)
				{
				if (err__main_downloadfile == 1)
					{
					err__main_downloadfile = 0;
					var__main_r = "";
					return "";
					}
				}
			err_tracker_proc_1 = 1;
			if (htControls["__main_response"] != null) 
				{
				CEnhancedObject.htShemotAzamim.Remove(htControls["__main_response"]);
				}
			// Both objects are built with the same code page number, which is used to decode the
			// page text.
			__main_response = new HTTP.WebResponse (1251);
			htControls["__main_response"] = __main_response;
			CEnhancedObject.htShemotAzamim[__main_response] = "__main_response";
			if (htControls["__main_request"] != null) 
				{
				CEnhancedObject.htShemotAzamim.Remove(htControls["__main_request"]);
				}
			__main_request = new HTTP.WebRequest (var__main_url, 1251);
			htControls["__main_request"] = __main_request;
			CEnhancedObject.htShemotAzamim[__main_request] = "__main_request";
			__main_request.ContentType = "text/html; charset=iso-8859-1";
			__main_request.UserAgent = "Opera/9.25 (Windows NT 6.0; U; en)";
			__main_request.TimeOut =  45000;
			// The response wraps the request's result, and GetString reads the whole body before
			// the response is closed.
			__main_response.Value = __main_request.GetResponse();
			var__main_r = __main_response.GetString();
			__main_response.Close();
			return var__main_r;
			}
		catch (System.Exception ex)
			{
			if (err_tracker_proc_1 > 0)
				{
				lastError =  ex;
				err__main_downloadfile = err_tracker_proc_1;
				localVars = new string[] {};
				return __main_downloadfile(var__main_url);
				}
			else 
				{
				ShowError (ex, "__main_downloadfile");
				return "";
				}
			}
		}
	string __main_form1_close()
		{
		try
			{
			// Removes a temp file from the program folder when the main form closes; File.Delete
			// does not throw when the file is absent.
			System.IO.File.Delete(System.IO.Path.Combine(b4pdir, b4pdir + "\\temp"));
			return "";
			}
		catch (System.Exception ex)
			{
			ShowError (ex, "__main_form1_close");
			return "";
			}
		}
	string __main_textbox1_lostfocus()
		{
		try
			{
			// Hides the soft keyboard when the code box loses focus.
			inputPanel.Enabled = bool.Parse ("false".ToLower (cul));
			return "";
			}
		catch (System.Exception ex)
			{
			ShowError (ex, "__main_textbox1_lostfocus");
			return "";
			}
		}
	/// <summary>
	/// Dispatches a lookup. An empty code shows a warning, a cached file is opened directly, and
	/// otherwise the page for the lowercased code is downloaded and parsed.
	/// </summary>
	string __main_imagebutton1_click()
		{
		string var_url = "";
		try
			{
			if ((__main_textbox1.Text.ToLower (cul) != ""))
				{
				// The file name is the lowercased code, as in __main_open and the writer in
				// __main_parse, so the same code always maps to the same cache file.
				if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir, b4pdir + "\\data\\" + __main_textbox1.Text.ToLower (cul))).ToString (cul).ToLower (cul) == "true")
					{
					__main_open();
					}
				else
					{
					var_url = "http://e-kod.ru/" + __main_textbox1.Text.ToLower (cul) + ".php";
					__main_downloadfile(var_url);
					__main_parse();
					}
				}
			else
				{
				((int)System.Windows.Forms.MessageBox.Show ("Поле не может быть пустым", "E - код", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1)).ToString (cul);
				}
			return "";
			}
		catch (System.Exception ex)
			{
			ShowError (ex, "__main_imagebutton1_click");
			return "";
			}
		}
	string __main_menuclose_click()
		{
		try
			{
			// Closing the main form raises its close events and ends the message loop;
			// CloseProgram is used only when there is no main form.
			if (mainForm != null)
				{
				mainForm.Close();
				}
			else 
				{
				CloseProgram();
				}
			return "";
			}
		catch (System.Exception ex)
			{
			ShowError (ex, "__main_menuclose_click");
			return "";
			}
		}
	/// <summary>
	/// Fits the result box to the screen height, less the soft keyboard when it is shown. Example
	/// with a 320-pixel screen, scaleY and fixY of 1, and the box at top 80: 320 - 52 - 80 - 15 =
	/// 173; with a keyboard height of 80 it becomes 93.
	/// </summary>
	string __main_hw_sipchanged()
		{
		string var_height = "";
		try
			{
			var_height = (((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - 52 * scaleY) / fixY) - (double.Parse (__main_textbox2.Top.ToString (cul), cul) / fixY) - 15).ToString (cul);
			if (__main_hw.SIPEnabled.ToString (cul).ToLower (cul) == "true")
				{
				var_height = (double.Parse (var_height == "" ? "0" : var_height, cul) - __main_hw.SIPHeight).ToString (cul);
				}
			__main_textbox2.Height = (int) (double.Parse (var_height == "" ? "0" : var_height, cul) * fixY);
			return "";
			}
		catch (System.Exception ex)
			{
			ShowError (ex, "__main_hw_sipchanged");
			return "";
			}
		}
	/// <summary>
	/// Must run only once: Hashtable.Add throws on a duplicate name, both in htSubs and in
	/// htControls.
	/// </summary>
	void initialize()
		{
		htSubs.Add( "__main_hw_sipchanged", new del0( __main_hw_sipchanged));
		htSubs.Add( "__main_menuclose_click", new del0( __main_menuclose_click));
		htSubs.Add( "__main_imagebutton1_click", new del0( __main_imagebutton1_click));
		htSubs.Add( "__main_textbox1_lostfocus", new del0( __main_textbox1_lostfocus));
		htSubs.Add( "__main_form1_close", new del0( __main_form1_close));
		// The downloader is the only handler with an argument, so it uses the one-string delegate
		// shape.
		htSubs.Add( "__main_downloadfile", new del1( __main_downloadfile));
		htSubs.Add( "__main_app_start", new del0( __main_app_start));
		htSubs.Add( "__main_menuabout_click", new del0( __main_menuabout_click));
		htSubs.Add( "__main_parse", new del0( __main_parse));
		htSubs.Add( "__main_textbox1_gotfocus", new del0( __main_textbox1_gotfocus));
		htSubs.Add( "__main_dirsearchsub", new del0( __main_dirsearchsub));
		htSubs.Add( "__main_open", new del0( __main_open));
		__main_form1 = new EnhancedControls.CEnhancedForm (this);
		__main_form1.name = "__main_form1";
		__main_form1.Text = "E-код";
		__main_form1.BackColor = System.Drawing.Color.FromArgb (-2302756);
		// The background is painted before the wallpaper bitmap is assigned, so the whole form
		// area starts filled.
		__main_form1.graphics.FillRectangle (new System.Drawing.SolidBrush (__main_form1.BackColor), 0, 0, __main_form1.Width, __main_form1.Height);
		__main_form1.MyBitmap = Other.GetBitmapFromResource("b4p.wallpaper.png");
		__main_form1.AddEvents();
		htControls.Add( "__main_form1", __main_form1);
		// Multiline result box; its top of 80 is the value the sizing handler subtracts when it
		// fits the height.
		__main_textbox2 = new EnhancedControls.CEnhancedTextBox (this);
		__main_textbox2.name = "__main_textbox2";
		__main_textbox2.Left = 15;
		__main_textbox2.Top = 80;
		__main_textbox2.Width = 210;
		__main_textbox2.Text = "";
		__main_textbox2.BackColor = System.Drawing.Color.FromArgb (-1);
		__main_textbox2.ForeColor = System.Drawing.Color.FromArgb (-16777216);
		__main_textbox2.Enabled = true;
		__main_textbox2.Visible =  true;
		__main_textbox2.Height = 175;
		__main_textbox2.Font = new System.Drawing.Font (__main_textbox2.Font.Name, 9, __main_textbox2.Font.Style);
		__main_textbox2.multiline = true;
		__main_textbox2.AddEvents();
		__main_form1.Controls.Add (__main_textbox2);
		htControls.Add( "__main_textbox2", __main_textbox2);
		__main_imagebutton1 = new EnhancedControls.CEnhancedImageButton (this);
		__main_imagebutton1.name = "__main_imagebutton1";
		__main_imagebutton1.Left = 155;
		__main_imagebutton1.Top = 5;
		__main_imagebutton1.Width = 65;
		__main_imagebutton1.Height = 70;
		__main_imagebutton1.Text = "";
		__main_imagebutton1.BackColor = System.Drawing.Color.FromArgb (-2830136);
		__main_imagebutton1.ForeColor = System.Drawing.Color.FromArgb (-16777216);
		__main_imagebutton1.imageMode = "cCenterImage";
		__main_imagebutton1.Transparent = true;
		__main_imagebutton1.Enabled = true;
		__main_imagebutton1.Visible =  true;
		__main_imagebutton1.MyBitmap = Other.GetBitmapFromResource("b4p.search.png");
		__main_imagebutton1.Font = new System.Drawing.Font (__main_imagebutton1.Font.Name, 9, __main_imagebutton1.Font.Style);
		__main_imagebutton1.AddEvents();
		__main_form1.Controls.Add (__main_imagebutton1);
		htControls.Add( "__main_imagebutton1", __main_imagebutton1);
		// Single-line code entry box whose lowercased text names both the cache file and the page
		// to fetch.
		__main_textbox1 = new EnhancedControls.CEnhancedTextBox (this);
		__main_textbox1.name = "__main_textbox1";
		__main_textbox1.Left = 30;
		__main_textbox1.Top = 20;
		__main_textbox1.Width = 110;
		__main_textbox1.Text = "";
		__main_textbox1.BackColor = System.Drawing.Color.FromArgb (-1);
		__main_textbox1.ForeColor = System.Drawing.Color.FromArgb (-16777216);
		__main_textbox1.Enabled = true;
		__main_textbox1.Visible =  true;
		__main_textbox1.Height = 40;
		__main_textbox1.Font = new System.Drawing.Font (__main_textbox1.Font.Name, 16, __main_textbox1.Font.Style);
		__main_textbox1.multiline = false;
		__main_textbox1.AddEvents();
		__main_form1.Controls.Add (__main_textbox1);
		htControls.Add( "__main_textbox1", __main_textbox1);
		// Menus attach to their owner by registered name, so the form and the top menu must be
		// registered before the items that attach to them.
		__main_menu = new EnhancedControls.CEnhancedMenu(this);
		__main_menu.name = "__main_menu";
		__main_menu.Text = "Меню";
		__main_menu.Enabled = true;
		__main_menu.Checked = false;
		__main_menu.AddToObject("__main_form1");
		__main_menu.AddEvents();
		htControls.Add( "__main_menu", __main_menu);
		__main_menuabout = new EnhancedControls.CEnhancedMenu(this);
		__main_menuabout.name = "__main_menuabout";
		__main_menuabout.Text = "О программе";
		__main_menuabout.Enabled = true;
		__main_menuabout.Checked = false;
		// The about item sits under the top menu, while the exit item attaches directly to the
		// form.
		__main_menuabout.AddToObject("__main_menu");
		__main_menuabout.AddEvents();
		htControls.Add( "__main_menuabout", __main_menuabout);
		__main_menuclose = new EnhancedControls.CEnhancedMenu(this);
		__main_menuclose.name = "__main_menuclose";
		__main_menuclose.Text = "Выход";
		__main_menuclose.Enabled = true;
		__main_menuclose.Checked = false;
		__main_menuclose.AddToObject("__main_form1");
		__main_menuclose.AddEvents();
		htControls.Add( "__main_menuclose", __main_menuclose);
		}
	}
}
