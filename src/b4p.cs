/*
 * Runs a small place-listing program made of seven forms: an intro image, a main menu, lists of
 * historical and natural places, a detail page shared by both lists, a map you can pan and zoom,
 * and an about page. The constructor works in a fixed order. initialize registers every handler
 * delegate in htSubs by name and builds every form and control into htControls, _globals sets the
 * shared string variables, _app_start shows the menu and then the intro, and the message loop then
 * runs on shownForm. The navigation handlers share one pattern: they replace the "_flb" FormLib
 * entry with one for the target form, apply FullScreen from cPPC, show the target and usually
 * close the form they came from. State passed between handlers lives in string fields that are
 * formatted and parsed with the en-US culture in cul. Each handler sends its exceptions to
 * ShowError, which may end the program through mainForm or CloseProgram.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using Dbasic.EnhancedControls;

namespace Dbasic
{
/// <summary>
/// Holds every form, control and handler of the program as instance members; Main creates a single
/// instance, and that instance lives for the whole run.
/// </summary>
public class b4p
{
/// <summary>
/// Fixed en-US culture with user overrides turned off, used for every number-to-string and
/// string-to-number conversion. Because of this, map fractions such as "0.5" are written and parsed
/// the same way whatever the device locale is.
/// </summary>
public static System.Globalization.CultureInfo cul = new System.Globalization.CultureInfo("en-US", false);
/// <summary>
/// ShowError and _exitt_click both check this field; when it is null, _exitt_click ends the program
/// by calling CloseProgram directly instead of closing a form.
/// </summary>
public Dbasic.EnhancedControls.CEnhancedForm mainForm = null; 
/// <summary>
/// When this is non-null after startup, the constructor runs the message loop on it; CloseProgram
/// sets it back to null.
/// </summary>
public Dbasic.EnhancedControls.CEnhancedForm shownForm = null;
public System.Collections.CaseInsensitiveComparer caseNotCompare;
public System.Collections.Comparer caseCompare;
public CCompareNumbers numbersCompare;
public System.Drawing.Color transColor = System.Drawing.Color.Violet;
public System.Drawing.SolidBrush foreBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Violet);
public Dbasic.EnhancedControls.CEnhancedObject CEnhancedObject = null;
/// <summary>
/// Set once shutdown begins. While it is set, ShowError returns true immediately without prompting,
/// so errors raised during teardown show no dialogs.
/// </summary>
public bool quitFlag = false;
/// <summary>
/// In this file it is used only to turn a data-relative path into a bitmap through
/// GetBitmapFromString.
/// </summary>
private Other Other;
/// <summary>
/// Maps each handler name to its delegate, either del0 or del1; it is filled at the start of
/// initialize.
/// </summary>
public System.Collections.Hashtable htSubs = new System.Collections.Hashtable();
/// <summary>
/// Maps names such as "_form2" or "_flb" to their objects, and CloseProgram walks it to close, stop
/// and dispose them. Keys must be unique because Hashtable.Add throws on a duplicate, which is why
/// every handler removes "_flb" before adding it again.
/// </summary>
public System.Collections.Hashtable htControls = new System.Collections.Hashtable();
public System.Text.ASCIIEncoding ae = new System.Text.ASCIIEncoding();
public string dateFormat;
public string timeFormat;
public string b4pdir;
public string sender = "";
/// <summary>
/// Open streams keyed by name. CloseProgram casts each value to IStream and closes it, and the
/// detail handlers use the key "a" for the text file they read.
/// </summary>
public System.Collections.Hashtable htStreams = new System.Collections.Hashtable();
private string[] var_args;
private string[] localVars = null;
private System.Random rnd = new System.Random();
/// <summary>
/// Holds "true" or "false". The handlers pass it through bool.Parse to FullScreen, and the
/// constructor sets it.
/// </summary>
private string cPPC;

/// <summary>
/// Entry point; all setup and the message loop run inside the constructor.
/// </summary>
static void Main(string[] args)
{
	new b4p(args);
}

/// <summary>
/// Controls that implement IEnhancedControl register the event themselves. Any other object stored
/// in htControls is registered through CEnhancedObject together with its name.
/// </summary>
private void AddRuntimeEvent(string name, string eventName, string subName)
{
    if (htControls[name] is IEnhancedControl)
        ((IEnhancedControl)htControls[name]).AddRunTimeEvent(eventName, subName);
    else
        CEnhancedObject.AddRunTimeEvent(htControls[name], name, eventName, subName);
}

/// <summary>
/// Plain string equality with one extra rule: an empty string and "0" count as equal in either
/// order. For example, var_per_page starts as "0", so CompareEqual("0", "history") is false, and
/// comparing "" with "0" would return true.
/// </summary>
public bool CompareEqual(string rSide, string lSide)
{
	if (lSide == "" && rSide == "0" || lSide == "0" && rSide == "")
		return true;
	return lSide == rSide;
}

/// <summary>
/// Returns true when the caller should stop, either because the program is already quitting or
/// because the user answered No, and false when it may go on. Timers found enabled in htControls
/// are switched off while the Yes/No box is open, so their ticks cannot raise more errors behind
/// the dialog. On Yes, only those same timers are switched back on.
/// </summary>
public bool ShowError(System.Exception ex, string subName)
{
    // Puts back the normal cursor in case the failed handler left a wait cursor showing.
    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
	if (quitFlag)
		return true;
	ArrayList pausedTimers = new ArrayList();
	foreach (DictionaryEntry hte in htControls)
	{
		object o = hte.Value;
		if (o is Timer && ((Timer)o).Enabled)
		{
			((Timer)o).Enabled = false;
			pausedTimers.Add(o);
		}
	}
	string s = "An error occurred on sub " + subName + ".\r\n\r\n" + ex.Message + "\r\nContinue?";
	// Yes is the default button. Answering No sets quitFlag before the main form closes, so any
	// errors raised during that close are caught by the early return above.
	if (MessageBox.Show(s, "Basic4ppc", MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1) == DialogResult.No)
	{
		quitFlag = true;
		if (mainForm != null)
			mainForm.Close();
		return true;
	}
	foreach (Timer timer in pausedTimers)
		timer.Enabled = true;
	return false;
}

/// <summary>
/// Shuts down in order: it sets the stop flag, closes and forgets every stream, then handles each
/// control. Every form other than mainForm is closed, each timer is stopped, and each IDisposable
/// entry is disposed, with dispose errors ignored so that one failing control does not block the
/// rest.
/// </summary>
public void CloseProgram()
{
	quitFlag = true;
	shownForm = null;
	// Cleared only when it exists; the navigation handlers add each new "_flb" object to this
	// table.
	if (CEnhancedObject.htShemotAzamim != null)
		CEnhancedObject.htShemotAzamim.Clear();
	foreach (DictionaryEntry hte in htStreams)
		((IStream)hte.Value).Close();
	htStreams.Clear();
	foreach (DictionaryEntry hte in htControls)
	{
		object o = hte.Value;
		// mainForm is not closed in this loop, but because it is still an entry in htControls it
		// reaches the dispose step below.
		if (o is Dbasic.EnhancedControls.CEnhancedForm && o != mainForm)
			((Dbasic.EnhancedControls.CEnhancedForm)o).Close();
		else if (o is Timer)
			((Timer)o).Enabled = false;
		try
		{
			if (o != null && o is IDisposable)
				((IDisposable)o).Dispose();
		}
		catch
		{}
	}
	htControls.Clear();
	// Forces a collection after the table is cleared, so the released controls and bitmaps can be
	// reclaimed at once.
	GC.Collect();
    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
}

/// <summary>
/// The order matters. initialize must build the controls before _globals and _app_start use them,
/// and the message loop starts only after _app_start has shown its forms. Any exception during
/// startup lands in the catch below, including one from initialize, which has no handler of its
/// own. After that single message box the constructor returns and the program ends.
/// </summary>
public b4p(string[] args)
{
	try
	{
		var_args = args;
		CEnhancedObject = new Dbasic.EnhancedControls.CEnhancedObject(this);
		Other = new Other(this);
		// Default patterns of month/day/year and 24-hour hours:minutes.
		dateFormat = "MM/dd/yyyy";
		timeFormat = "HH:mm";
		// CodeBase is a URI, so GetDirectoryName yields a "file:" prefix and a separator. On Windows
		// ("file:\") six characters are removed; elsewhere ("file:/") five, so the path keeps its
		// root. The plain directory path is used to locate the data files.
		b4pdir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase);
		// Defaults to "true" and becomes "false" only when the code base is a file path and the OS
		// is not Windows CE. So FullScreen receives true on Windows CE and also whenever the path
		// check fails.
		cPPC = "true";
		if (b4pdir.StartsWith("file:" + System.IO.Path.DirectorySeparatorChar))
		{
			// Example: on Windows, "file:\C:\App" loses six characters and becomes "C:\App".
			b4pdir = b4pdir.Remove(0, System.IO.Path.DirectorySeparatorChar == '\\' ? 6 : 5);
			if (System.Environment.OSVersion.Platform != PlatformID.WinCE)
				cPPC = "false";
		}
	
		initialize();
		_globals();
		_app_start();
		if (shownForm != null)
			Application.Run(shownForm);
	}
	catch (Exception ex)
	{
		MessageBox.Show("Error loading program.\n" + ex.Message, "Basic4ppc", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
	}
}

/// <summary>
/// Main menu form, with five image buttons stacked over a full-size background image. _app_start
/// shows it first, and each Back image on the other forms returns here.
/// </summary>
private Dbasic.EnhancedControls.CEnhancedForm _form2 = null;


private Dbasic.EnhancedControls.CEnhancedImage _about = null;


private Dbasic.EnhancedControls.CEnhancedImage _exitt = null;


private Dbasic.EnhancedControls.CEnhancedImage _mapshow = null;


private Dbasic.EnhancedControls.CEnhancedImage _natural = null;


private Dbasic.EnhancedControls.CEnhancedImage _historical = null;


private Dbasic.EnhancedControls.CEnhancedImage _image2 = null;


/// <summary>
/// Historical list form, holding a title label, _listbox4 and the Back and Details images.
/// </summary>
private Dbasic.EnhancedControls.CEnhancedForm _form3 = null;


private Dbasic.EnhancedControls.CEnhancedLabel _label1 = null;


private Dbasic.EnhancedControls.CEnhancedImage _image12 = null;


private Dbasic.EnhancedControls.CEnhancedImage _image11 = null;


private Dbasic.EnhancedControls.CEnhancedListBox _listbox4 = null;


/// <summary>
/// Detail form shared by both lists: a picture at the top and a text box below it. The detail
/// handlers fill both before showing it.
/// </summary>
private Dbasic.EnhancedControls.CEnhancedForm _form4 = null;


private Dbasic.EnhancedControls.CEnhancedImage _image13 = null;


/// <summary>
/// Multiline box that receives the whole text file of the chosen place.
/// </summary>
private Dbasic.EnhancedControls.CEnhancedTextBox _textbox1 = null;


private Dbasic.EnhancedControls.CEnhancedImage _image10 = null;


/// <summary>
/// Map form; _image16 moves inside a viewport from y 35 to y 255, bounded by the black strips
/// _image22 and _image23.
/// </summary>
private Dbasic.EnhancedControls.CEnhancedForm _map = null;


private Dbasic.EnhancedControls.CEnhancedImageButton _right = null;


private Dbasic.EnhancedControls.CEnhancedImageButton _left = null;


private Dbasic.EnhancedControls.CEnhancedImageButton _down = null;


private Dbasic.EnhancedControls.CEnhancedImageButton _up = null;


private Dbasic.EnhancedControls.CEnhancedLabel _label3 = null;


private Dbasic.EnhancedControls.CEnhancedImageButton _zoomout = null;


private Dbasic.EnhancedControls.CEnhancedImageButton _zoomin = null;


private Dbasic.EnhancedControls.CEnhancedImage _image20 = null;


private Dbasic.EnhancedControls.CEnhancedImage _image22 = null;


private Dbasic.EnhancedControls.CEnhancedImage _image23 = null;


/// <summary>
/// The map picture. It is the only control that the pan, zoom and _map_show handlers move or
/// resize.
/// </summary>
private Dbasic.EnhancedControls.CEnhancedImage _image16 = null;


/// <summary>
/// Natural list form, the counterpart of _form3 for _listbox5.
/// </summary>
private Dbasic.EnhancedControls.CEnhancedForm _nature = null;


private Dbasic.EnhancedControls.CEnhancedLabel _label2 = null;


private Dbasic.EnhancedControls.CEnhancedImage _image15 = null;


private Dbasic.EnhancedControls.CEnhancedImage _image14 = null;


private Dbasic.EnhancedControls.CEnhancedListBox _listbox5 = null;


/// <summary>
/// About form, opened over the menu and left through _image29.
/// </summary>
private Dbasic.EnhancedControls.CEnhancedForm _aboutp = null;


private Dbasic.EnhancedControls.CEnhancedLabel _label5 = null;


private Dbasic.EnhancedControls.CEnhancedImage _image29 = null;


private Dbasic.EnhancedControls.CEnhancedImage _image28 = null;


/// <summary>
/// Intro form. _app_start shows it after the menu, and clicking its full-size image closes it.
/// </summary>
private Dbasic.EnhancedControls.CEnhancedForm _form1 = null;


private Dbasic.EnhancedControls.CEnhancedImage _image1 = null;


/// <summary>
/// Rebuilt on every navigation for the form about to be shown, so it always wraps the most recently
/// opened form.
/// </summary>
private FormLib.FormLib _flb = null;


/// <summary>
/// Vertical fraction of the map picture that sits at the viewport centre, stored as an en-US
/// string. The zoom handlers recompute it before each use.
/// </summary>
private string var_mapy = "";
/// <summary>
/// Records which list opened the detail form: "history", "nature", or "0" if neither has yet.
/// _image13_click reads it to choose where Back goes.
/// </summary>
private string var_per_page = "";
/// <summary>
/// Horizontal fraction of the map picture at the viewport centre; it works the same way as
/// var_mapy.
/// </summary>
private string var_mapx = "";
/// <summary>
/// Sets the three shared variables to their start values. Their field initialisers give "", so the
/// values here apply from this call onward, which the constructor makes once, after initialize.
/// </summary>
private string _globals()
{
	try
	{
		var_per_page = "0";
		var_mapx = "0.5";
		var_mapy = "0.5";
		return "";
		
	}
	catch (Exception ex)
	{
		ShowError(ex, "_globals");
		return "";
	}
}

/// <summary>
/// Opens the historical list over the menu without closing the menu. It then selects the first
/// item, so pressing Details without choosing anything reads index 0.
/// </summary>
private string _historical_click()
{
	try
	{
		// The old FormLib must go first, because adding the new one under the same key would
		// otherwise throw.
		htControls.Remove("_flb");
		_flb = new FormLib.FormLib((System.Windows.Forms.Form)CEnhancedObject.GetControlStringOrRef ("Form3"), this);
		htControls.Add("_flb", _flb);
		// Each FormLib is a new object, so this check only skips an instance that was added to the
		// table before.
		if (!CEnhancedObject.htShemotAzamim.Contains(_flb))
		    CEnhancedObject.htShemotAzamim.Add(_flb, "_flb");
		// cPPC holds only "true" or "false", so bool.Parse succeeds here; the same call appears in
		// every navigation handler.
		_flb.FullScreen( bool.Parse(cPPC.ToLower(cul)));
		_form3.show();
		_listbox4.SelectedIndex = 0;
		return "";
		
	}
	catch (Exception ex)
	{
		ShowError(ex, "_historical_click");
		return "";
	}
}

/// <summary>
/// Back button of the natural list: it reopens the menu and closes the list.
/// </summary>
private string _image14_click()
{
	try
	{
		htControls.Remove("_flb");
		_flb = new FormLib.FormLib((System.Windows.Forms.Form)CEnhancedObject.GetControlStringOrRef ("Form2"), this);
		htControls.Add("_flb", _flb);
		if (!CEnhancedObject.htShemotAzamim.Contains(_flb))
		    CEnhancedObject.htShemotAzamim.Add(_flb, "_flb");
		_flb.FullScreen( bool.Parse(cPPC.ToLower(cul)));
		_form2.show();
		_nature.close();
		return "";
		
	}
	catch (Exception ex)
	{
		ShowError(ex, "_image14_click");
		return "";
	}
}

/// <summary>
/// Opens the map over the menu without closing the menu.
/// </summary>
private string _mapshow_click()
{
	try
	{
		htControls.Remove("_flb");
		_flb = new FormLib.FormLib((System.Windows.Forms.Form)CEnhancedObject.GetControlStringOrRef ("map"), this);
		htControls.Add("_flb", _flb);
		if (!CEnhancedObject.htShemotAzamim.Contains(_flb))
		    CEnhancedObject.htShemotAzamim.Add(_flb, "_flb");
		_flb.FullScreen( bool.Parse(cPPC.ToLower(cul)));
		_map.show();
		return "";
		
	}
	catch (Exception ex)
	{
		ShowError(ex, "_mapshow_click");
		return "";
	}
}

/// <summary>
/// Pans the map left to show more of its right side, moving at most 100 pixels per click and
/// stopping once the right edge reaches 240. Example: Left -120 and Width 480 give an overhang of
/// 120, so Left becomes -220; the next click moves only 20, to -240.
/// </summary>
private string _right_click()
{
	try
	{
		if (_image16.Left + _image16.Width > 240 )
		{
			_image16.Left = _image16.Left - System.Math.Abs(System.Math.Min(_image16.Left + _image16.Width - 240, 100));
		}
		return "";
		
	}
	catch (Exception ex)
	{
		ShowError(ex, "_right_click");
		return "";
	}
}

/// <summary>
/// Closes the intro form, leaving the menu that _app_start showed beneath it.
/// </summary>
private string _image1_click()
{
	try
	{
		_form1.close();
		return "";
		
	}
	catch (Exception ex)
	{
		ShowError(ex, "_image1_click");
		return "";
	}
}

/// <summary>
/// Puts the map picture back to fill the viewport exactly (x 0–240, y 35–255). That is also the
/// smallest size zoom-out allows, so the zoom level is reset as well. It is registered in htSubs
/// under "_map_show".
/// </summary>
private string _map_show()
{
	try
	{
		_image16.Left =0;
		_image16.Top =35;
		_image16.Width =240;
		_image16.Height =220;
		return "";
		
	}
	catch (Exception ex)
	{
		ShowError(ex, "_map_show");
		return "";
	}
}

/// <summary>
/// Doubles the map picture while keeping the spot under the viewport centre (120, 145) in place.
/// 120 is half of the 240 width, and 145 is 35 plus half of the 220 height. The limit of 1760
/// equals 220 × 8, so at most three zoom-in steps are allowed from the starting size. The clamps
/// after the block keep the picture covering the viewport.
/// </summary>
private string _zoomin_click()
{
	try
	{
		if (_image16.Height < 1760 )
		{
			// Records the fraction of the picture under the centre. Example: Left 0 and Width 240
			// give 120 / 240 = 0.5, and Top 35 and Height 220 give 110 / 220 = 0.5.
			var_mapx = (System.Math.Abs(120d - _image16.Left) / _image16.Width).ToString(cul);
			var_mapy = (System.Math.Abs(145d - _image16.Top) / _image16.Height).ToString(cul);
			
			_image16.Height = _image16.Height * 2;
			_image16.Width = _image16.Width * 2;
			// The expression Left + (120 − f·Width − Left) reduces to 120 − f·Width, which puts
			// the same fraction back under the centre. With f = 0.5 and the new Width of 480, Left
			// becomes −120; the vertical line likewise gives 145 − 0.5·440 = −75. The "" test
			// never fires here, because the value was formatted just above.
			_image16.Left =(int)(_image16.Left + (120 - (var_mapx == "" ? 0d : double.Parse(var_mapx,cul)) * _image16.Width - _image16.Left));
			_image16.Top =(int)(_image16.Top + (145 - (var_mapy == "" ? 0d : double.Parse(var_mapy,cul)) * _image16.Height - _image16.Top));
		}
		// These clamps keep the viewport covered: the left edge may not sit right of 0, the top
		// may not sit below 35, the bottom must reach 255 and the right edge must reach 240.
		if (_image16.Left > 0 )
		{
			_image16.Left =0;
		}
		if (_image16.Top > 35 )
		{
			_image16.Top =35;
		}
		if (_image16.Top + _image16.Height < 255 )
		{
			_image16.Top = 255 - _image16.Height;
		}


		if (_image16.Left + _image16.Width < 240 )
		{
			_image16.Left = 240 - _image16.Width;
		}
		return "";
		
	}
	catch (Exception ex)
	{
		ShowError(ex, "_zoomin_click");
		return "";
	}
}

/// <summary>
/// Shows the detail page for the chosen natural place. The list index picks both files; index 2,
/// for example, loads the picture from data\v2.dat and the text from data\vt2.dat. var_per_page is
/// set to "nature" so that the Back button returns to this list.
/// </summary>
private string _image15_click()
{
	string text = null;
	string index = null;
	try
	{
		index = _listbox5.SelectedIndex.ToString(cul);
		_image10.MyBitmap =Other.GetBitmapFromString("data\\v"+index+".dat");
		// The text file is read as UTF-8 from the program folder. It is registered in htStreams so
		// that CloseProgram would close it, and the lines below close and remove it as soon as it
		// has been read.
		htStreams.Add("a",new CStreamReader(System.IO.Path.Combine(b4pdir,"data\\vt"+index+".dat"), System.Text.Encoding.UTF8));
		// ReadToEnd returns the whole file as one string; the cast needs the CStreamReader to be a
		// StreamReader.
		text = ((System.IO.StreamReader)htStreams["a"]).ReadToEnd();
		if (htStreams.Contains ("a"))
		{
		    ((IStream)htStreams["a"]).Close();
		    htStreams.Remove("a");
		    GC.Collect();
		}
		_textbox1.Text = text;
		htControls.Remove("_flb");
		_flb = new FormLib.FormLib((System.Windows.Forms.Form)CEnhancedObject.GetControlStringOrRef ("Form4"), this);
		htControls.Add("_flb", _flb);
		if (!CEnhancedObject.htShemotAzamim.Contains(_flb))
		    CEnhancedObject.htShemotAzamim.Add(_flb, "_flb");
		_flb.FullScreen( bool.Parse(cPPC.ToLower(cul)));
		_form4.show();
		_nature.close();
		var_per_page = "nature";
		return "";
	}
	catch (Exception ex)
	{
		ShowError(ex, "_image15_click");
		return "";
	}
}

/// <summary>
/// Marks every key press as handled, whatever var_key holds. It takes the key as an argument, which
/// is why it is registered as a del1 rather than a del0.
/// </summary>
private string _textbox1_keypress(string var_key)
{
	try
	{
		
		_textbox1.handled = true;
		return "";
		
	}
	catch (Exception ex)
	{
		ShowError(ex, "_textbox1_keypress");
		return "";
	}
}

/// <summary>
/// Back button of the map: it reopens the menu and closes the map.
/// </summary>
private string _image20_click()
{
	try
	{
		htControls.Remove("_flb");
		_flb = new FormLib.FormLib((System.Windows.Forms.Form)CEnhancedObject.GetControlStringOrRef ("Form2"), this);
		htControls.Add("_flb", _flb);
		if (!CEnhancedObject.htShemotAzamim.Contains(_flb))
		    CEnhancedObject.htShemotAzamim.Add(_flb, "_flb");
		_flb.FullScreen( bool.Parse(cPPC.ToLower(cul)));
		_form2.show();
		_map.close();
		return "";
		
	}
	catch (Exception ex)
	{
		ShowError(ex, "_image20_click");
		return "";
	}
}

/// <summary>
/// Historical counterpart of _image15_click. Index 0, for example, loads data\h0.dat and
/// data\ht0.dat, and var_per_page becomes "history".
/// </summary>
private string _image12_click()
{
	string text = null;
	string index = null;
	try
	{
		index = _listbox4.SelectedIndex.ToString(cul);
		_image10.MyBitmap =Other.GetBitmapFromString("data\\h"+index+".dat");
		htStreams.Add("a",new CStreamReader(System.IO.Path.Combine(b4pdir,"data\\ht"+index+".dat"), System.Text.Encoding.UTF8));
		text = ((System.IO.StreamReader)htStreams["a"]).ReadToEnd();
		if (htStreams.Contains ("a"))
		{
		    ((IStream)htStreams["a"]).Close();
		    htStreams.Remove("a");
		    GC.Collect();
		}
		_textbox1.Text = text;
		htControls.Remove("_flb");
		_flb = new FormLib.FormLib((System.Windows.Forms.Form)CEnhancedObject.GetControlStringOrRef ("Form4"), this);
		htControls.Add("_flb", _flb);
		if (!CEnhancedObject.htShemotAzamim.Contains(_flb))
		    CEnhancedObject.htShemotAzamim.Add(_flb, "_flb");
		_flb.FullScreen( bool.Parse(cPPC.ToLower(cul)));
		_form4.show();
		_form3.close();
		var_per_page = "history";
		return "";
		
	}
	catch (Exception ex)
	{
		ShowError(ex, "_image12_click");
		return "";
	}
}

/// <summary>
/// Exit: it closes mainForm when one is set, and otherwise tears everything down through
/// CloseProgram.
/// </summary>
private string _exitt_click()
{
	try
	{
		if (mainForm != null) mainForm.Close(); else CloseProgram();
		return "";
		
	}
	catch (Exception ex)
	{
		ShowError(ex, "_exitt_click");
		return "";
	}
}

/// <summary>
/// Pans the map up to show more of its lower part, moving at most 100 pixels per click until the
/// bottom reaches 255. Example: Top −75 and Height 440 put the bottom at 365, so the first click
/// moves 100 to Top −175; the second moves 10 to −185, which puts the bottom exactly at 255.
/// </summary>
private string _down_click()
{
	try
	{
		if (_image16.Top + _image16.Height > 255 )
		{
			_image16.Top = _image16.Top - System.Math.Abs(System.Math.Min(_image16.Top + _image16.Height - 255, 100));
		}
		return "";
		
	}
	catch (Exception ex)
	{
		ShowError(ex, "_down_click");
		return "";
	}
}

/// <summary>
/// Halves the map picture around the viewport centre, but only while the height is above the 220
/// floor. Example: at 480×440 with Left −120 and Top −75, both fractions are 0.5. The new 240×220
/// picture then gets Left 120 − 120 = 0 and Top 145 − 110 = 35, which fills the viewport again.
/// </summary>
private string _zoomout_click()
{
	try
	{
		if (_image16.Height > 220 )
		{
			var_mapx = (System.Math.Abs(120d - _image16.Left) / _image16.Width).ToString(cul);
			var_mapy = (System.Math.Abs(145d - _image16.Top) / _image16.Height).ToString(cul);
			
			// The (int) casts truncate, but heights and widths reached by doubling from 220 and
			// 240 halve exactly.
			_image16.Height =(int)(_image16.Height *0.5 );
			_image16.Width =(int)(_image16.Width * 0.5);
			_image16.Left =(int)(_image16.Left + (120 - (var_mapx == "" ? 0d : double.Parse(var_mapx,cul)) * _image16.Width - _image16.Left));
			_image16.Top =(int)(_image16.Top + (145 - (var_mapy == "" ? 0d : double.Parse(var_mapy,cul)) * _image16.Height - _image16.Top));
		}
		// These are the same coverage clamps as in zoom-in, but here the bottom and right edges
		// are fixed first and the left and top last. So if the two rules ever conflicted, the
		// top-left position would win.
		if (_image16.Top + _image16.Height < 255 )
		{
			_image16.Top = 255 - _image16.Height;
		}
		if (_image16.Left + _image16.Width < 240 )
		{
			_image16.Left = 240 - _image16.Width;
		}
		if (_image16.Left > 0 )
		{
			_image16.Left =0;
		}
		if (_image16.Top > 35 )
		{
			_image16.Top =35;
		}
		return "";
		
	}
	catch (Exception ex)
	{
		ShowError(ex, "_zoomout_click");
		return "";
	}
}

/// <summary>
/// Back button of the detail page. "history" returns to the historical list; anything else,
/// including the starting "0", opens the natural list. Either way the detail page closes.
/// </summary>
private string _image13_click()
{
	try
	{
		if (CompareEqual(var_per_page, "history"))
		{
			htControls.Remove("_flb");
			_flb = new FormLib.FormLib((System.Windows.Forms.Form)CEnhancedObject.GetControlStringOrRef ("Form3"), this);
			htControls.Add("_flb", _flb);
			if (!CEnhancedObject.htShemotAzamim.Contains(_flb))
			    CEnhancedObject.htShemotAzamim.Add(_flb, "_flb");
			_flb.FullScreen( bool.Parse(cPPC.ToLower(cul)));
			_form3.show();
			_form4.close();
			
		}
        else
		{
			htControls.Remove("_flb");
			_flb = new FormLib.FormLib((System.Windows.Forms.Form)CEnhancedObject.GetControlStringOrRef ("Nature"), this);
			htControls.Add("_flb", _flb);
			if (!CEnhancedObject.htShemotAzamim.Contains(_flb))
			    CEnhancedObject.htShemotAzamim.Add(_flb, "_flb");
			_flb.FullScreen( bool.Parse(cPPC.ToLower(cul)));
			_nature.show();
			_form4.close();


		}
		return "";
		
	}
	catch (Exception ex)
	{
		ShowError(ex, "_image13_click");
		return "";
	}
}

/// <summary>
/// Shows the menu and then the intro form, each with its own FormLib. The second FormLib replaces
/// the first under the "_flb" key in htControls.
/// </summary>
private string _app_start()
{
	try
	{
		htControls.Remove("_flb");
		_flb = new FormLib.FormLib((System.Windows.Forms.Form)CEnhancedObject.GetControlStringOrRef ("Form2"), this);
		htControls.Add("_flb", _flb);
		if (!CEnhancedObject.htShemotAzamim.Contains(_flb))
		    CEnhancedObject.htShemotAzamim.Add(_flb, "_flb");
		_flb.FullScreen( bool.Parse(cPPC.ToLower(cul)));
		_form2.show();
		htControls.Remove("_flb");
		_flb = new FormLib.FormLib((System.Windows.Forms.Form)CEnhancedObject.GetControlStringOrRef ("Form1"), this);
		htControls.Add("_flb", _flb);
		if (!CEnhancedObject.htShemotAzamim.Contains(_flb))
		    CEnhancedObject.htShemotAzamim.Add(_flb, "_flb");
		_flb.FullScreen( bool.Parse(cPPC.ToLower(cul)));
		_form1.show();
		return "";
		
	}
	catch (Exception ex)
	{
		ShowError(ex, "_app_start");
		return "";
	}
}

/// <summary>
/// Back button of the historical list: it reopens the menu and closes the list.
/// </summary>
private string _image11_click()
{
	try
	{
		htControls.Remove("_flb");
		_flb = new FormLib.FormLib((System.Windows.Forms.Form)CEnhancedObject.GetControlStringOrRef ("Form2"), this);
		htControls.Add("_flb", _flb);
		if (!CEnhancedObject.htShemotAzamim.Contains(_flb))
		    CEnhancedObject.htShemotAzamim.Add(_flb, "_flb");
		_flb.FullScreen( bool.Parse(cPPC.ToLower(cul)));
		_form2.show();
		_form3.close();
		return "";
		
	}
	catch (Exception ex)
	{
		ShowError(ex, "_image11_click");
		return "";
	}
}

/// <summary>
/// Opens the about page over the menu without closing the menu.
/// </summary>
private string _about_click()
{
	try
	{
		htControls.Remove("_flb");
		_flb = new FormLib.FormLib((System.Windows.Forms.Form)CEnhancedObject.GetControlStringOrRef ("aboutp"), this);
		htControls.Add("_flb", _flb);
		if (!CEnhancedObject.htShemotAzamim.Contains(_flb))
		    CEnhancedObject.htShemotAzamim.Add(_flb, "_flb");
		_flb.FullScreen( bool.Parse(cPPC.ToLower(cul)));
		_aboutp.show();
		return "";
		
	}
	catch (Exception ex)
	{
		ShowError(ex, "_about_click");
		return "";
	}
}

/// <summary>
/// Pans the map down to show more of its upper part, moving at most 100 pixels per click until the
/// top reaches 35. Example: Top −185 moves to −85, then to 15, then 20 more to 35. The cast is
/// needed because Min is taken on a double.
/// </summary>
private string _up_click()
{
	try
	{
		if (_image16.Top < 35 )
		{
			_image16.Top = (int)(_image16.Top + System.Math.Abs(System.Math.Min(35.0d - _image16.Top, 100)));
		}
		return "";
		
	}
	catch (Exception ex)
	{
		ShowError(ex, "_up_click");
		return "";
	}
}

/// <summary>
/// Horizontal counterpart of _up_click: it moves the picture right by at most 100 pixels until its
/// left edge reaches 0.
/// </summary>
private string _left_click()
{
	try
	{
		if (_image16.Left < 0 )
		{
			_image16.Left = (int)(_image16.Left + System.Math.Abs(System.Math.Min(0.0d - _image16.Left, 100)));
		}
		return "";
		
	}
	catch (Exception ex)
	{
		ShowError(ex, "_left_click");
		return "";
	}
}

/// <summary>
/// Opens the natural list over the menu and selects the first item, so Details always has an index
/// to read.
/// </summary>
private string _natural_click()
{
	try
	{
		htControls.Remove("_flb");
		_flb = new FormLib.FormLib((System.Windows.Forms.Form)CEnhancedObject.GetControlStringOrRef ("Nature"), this);
		htControls.Add("_flb", _flb);
		if (!CEnhancedObject.htShemotAzamim.Contains(_flb))
		    CEnhancedObject.htShemotAzamim.Add(_flb, "_flb");
		_flb.FullScreen( bool.Parse(cPPC.ToLower(cul)));
		_nature.show();
		_listbox5.SelectedIndex = 0;
		return "";
		
	}
	catch (Exception ex)
	{
		ShowError(ex, "_natural_click");
		return "";
	}
}

/// <summary>
/// Back button of the about page: it reopens the menu and closes the about page.
/// </summary>
private string _image29_click()
{
	try
	{
		htControls.Remove("_flb");
		_flb = new FormLib.FormLib((System.Windows.Forms.Form)CEnhancedObject.GetControlStringOrRef ("Form2"), this);
		htControls.Add("_flb", _flb);
		if (!CEnhancedObject.htShemotAzamim.Contains(_flb))
		    CEnhancedObject.htShemotAzamim.Add(_flb, "_flb");
		_flb.FullScreen( bool.Parse(cPPC.ToLower(cul)));
		_form2.show();
		_aboutp.close();
		return "";
		
	}
	catch (Exception ex)
	{
		ShowError(ex, "_image29_click");
		return "";
	}
}

/// <summary>
/// Delegate shapes for handlers taking zero to three string arguments and returning a string;
/// htSubs stores the handlers as these types.
/// </summary>
public delegate string del0();
public delegate string del1(string a);
public delegate string del2(string a, string b);
public delegate string del3(string a, string b, string c);
/// <summary>
/// Registers each handler under its name, then builds every form and its controls. Each control
/// gets its geometry, colours and bitmap, then AddEvents, and is then added to its parent form and
/// to htControls under its own name. The method is meant to run once, because a second run would
/// hit duplicate keys in both tables.
/// </summary>
private void initialize()
{
		htSubs.Add("_image29_click",new del0(_image29_click));
		htSubs.Add("_natural_click",new del0(_natural_click));
		htSubs.Add("_left_click",new del0(_left_click));
		htSubs.Add("_up_click",new del0(_up_click));
		htSubs.Add("_about_click",new del0(_about_click));
		htSubs.Add("_image11_click",new del0(_image11_click));
		htSubs.Add("_app_start",new del0(_app_start));
		htSubs.Add("_image13_click",new del0(_image13_click));
		htSubs.Add("_zoomout_click",new del0(_zoomout_click));
		htSubs.Add("_down_click",new del0(_down_click));
		htSubs.Add("_exitt_click",new del0(_exitt_click));
		htSubs.Add("_image12_click",new del0(_image12_click));
		htSubs.Add("_image20_click",new del0(_image20_click));
		htSubs.Add("_textbox1_keypress",new del1(_textbox1_keypress));
		htSubs.Add("_image15_click",new del0(_image15_click));
		htSubs.Add("_zoomin_click",new del0(_zoomin_click));
		htSubs.Add("_map_show",new del0(_map_show));
		htSubs.Add("_image1_click",new del0(_image1_click));
		htSubs.Add("_right_click",new del0(_right_click));
		htSubs.Add("_mapshow_click",new del0(_mapshow_click));
		htSubs.Add("_image14_click",new del0(_image14_click));
		htSubs.Add("_historical_click",new del0(_historical_click));
		htSubs.Add("_globals",new del0(_globals));
		_form2 = new Dbasic.EnhancedControls.CEnhancedForm(this);
		_form2.name ="_form2";
		_form2.Text =	"Persia";
		_form2.BackColor = System.Drawing.Color.FromArgb(-2302756);
		// Fills the form's drawing surface with its back colour once, at creation time.
		_form2.graphics.FillRectangle(new System.Drawing.SolidBrush(_form2.BackColor), 0, 0,_form2.Width,_form2.Height);
		_form2.AddEvents();
		htControls.Add ("_form2", _form2);
		_about = new Dbasic.EnhancedControls.CEnhancedImage(this);
		_about.name = "_about";
		_about.Left = 24;
		_about.Top = 199;
		_about.Width = 194;
		_about.Height = 47;
		_about.BackColor = System.Drawing.Color.FromArgb(-657956);
		_about.Enabled = true;
		_about.Visible =  true;
		_about.MyImageMode ="cCenterImage";
		_about.MyBitmap =Other.GetBitmapFromString("data\\ab.tga");
		_about.AddEvents();
		_form2.Controls.Add(_about);
		htControls.Add ("_about", _about);
		_exitt = new Dbasic.EnhancedControls.CEnhancedImage(this);
		_exitt.name = "_exitt";
		_exitt.Left = 24;
		_exitt.Top = 261;
		_exitt.Width = 194;
		_exitt.Height = 47;
		_exitt.BackColor = System.Drawing.Color.FromArgb(-657956);
		_exitt.Enabled = true;
		_exitt.Visible =  true;
		_exitt.MyImageMode ="cCenterImage";
		_exitt.MyBitmap =Other.GetBitmapFromString("data\\ex.tga");
		_exitt.AddEvents();
		_form2.Controls.Add(_exitt);
		htControls.Add ("_exitt", _exitt);
		_mapshow = new Dbasic.EnhancedControls.CEnhancedImage(this);
		_mapshow.name = "_mapshow";
		_mapshow.Left = 24;
		_mapshow.Top = 137;
		_mapshow.Width = 194;
		_mapshow.Height = 47;
		_mapshow.BackColor = System.Drawing.Color.FromArgb(-657956);
		_mapshow.Enabled = true;
		_mapshow.Visible =  true;
		_mapshow.MyImageMode ="cCenterImage";
		_mapshow.MyBitmap =Other.GetBitmapFromString("data\\ma.tga");
		_mapshow.AddEvents();
		_form2.Controls.Add(_mapshow);
		htControls.Add ("_mapshow", _mapshow);
		_natural = new Dbasic.EnhancedControls.CEnhancedImage(this);
		_natural.name = "_natural";
		_natural.Left = 24;
		_natural.Top = 74;
		_natural.Width = 194;
		_natural.Height = 47;
		_natural.BackColor = System.Drawing.Color.FromArgb(-657956);
		_natural.Enabled = true;
		_natural.Visible =  true;
		_natural.MyImageMode ="cCenterImage";
		_natural.MyBitmap =Other.GetBitmapFromString("data\\nat.tga");
		_natural.AddEvents();
		_form2.Controls.Add(_natural);
		htControls.Add ("_natural", _natural);
		_historical = new Dbasic.EnhancedControls.CEnhancedImage(this);
		_historical.name = "_historical";
		_historical.Left = 24;
		_historical.Top = 12;
		_historical.Width = 194;
		_historical.Height = 47;
		_historical.BackColor = System.Drawing.Color.FromArgb(-657956);
		_historical.Enabled = true;
		_historical.Visible =  true;
		_historical.MyImageMode ="cCenterImage";
		_historical.MyBitmap =Other.GetBitmapFromString("data\\his.tga");
		_historical.AddEvents();
		_form2.Controls.Add(_historical);
		htControls.Add ("_historical", _historical);
		// Background image covering the whole 240×320 menu; it is added after the five buttons.
		_image2 = new Dbasic.EnhancedControls.CEnhancedImage(this);
		_image2.name = "_image2";
		_image2.Left = 0;
		_image2.Top = 0;
		_image2.Width = 240;
		_image2.Height = 320;
		_image2.BackColor = System.Drawing.Color.FromArgb(-657956);
		_image2.Enabled = true;
		_image2.Visible =  true;
		_image2.MyImageMode ="cCenterImage";
		_image2.MyBitmap =Other.GetBitmapFromString("data\\mai.tga");
		_image2.AddEvents();
		_form2.Controls.Add(_image2);
		htControls.Add ("_image2", _image2);
		_form3 = new Dbasic.EnhancedControls.CEnhancedForm(this);
		_form3.name ="_form3";
		_form3.Text =	"Persia";
		_form3.BackColor = System.Drawing.Color.FromArgb(-16777216);
		_form3.graphics.FillRectangle(new System.Drawing.SolidBrush(_form3.BackColor), 0, 0,_form3.Width,_form3.Height);
		_form3.AddEvents();
		htControls.Add ("_form3", _form3);
		_label1 = new Dbasic.EnhancedControls.CEnhancedLabel(this);
		_label1.name = "_label1";
		_label1.Left =0;
		_label1.Top =0;
		_label1.Width =240;
		_label1.Height =21;
		_label1.Text ="Select a Historical Place:";
		_label1.BackColor = System.Drawing.Color.FromArgb(-16777216);
		_label1.ForeColor = System.Drawing.Color.FromArgb(-1);
		_label1.Enabled = true;
		_label1.Visible =  true;
		_label1.Font =  new System.Drawing.Font(_label1.Font.Name, 9, _label1.Font.Style);
		_form3.Controls.Add(_label1);
		htControls.Add ("_label1", _label1);
		_image12 = new Dbasic.EnhancedControls.CEnhancedImage(this);
		_image12.name = "_image12";
		_image12.Left = 171;
		_image12.Top = 296;
		_image12.Width = 61;
		_image12.Height = 27;
		_image12.BackColor = System.Drawing.Color.FromArgb(-657956);
		_image12.Enabled = true;
		_image12.Visible =  true;
		_image12.MyImageMode ="cCenterImage";
		_image12.MyBitmap =Other.GetBitmapFromString("data\\Det.tga");
		_image12.AddEvents();
		_form3.Controls.Add(_image12);
		htControls.Add ("_image12", _image12);
		_image11 = new Dbasic.EnhancedControls.CEnhancedImage(this);
		_image11.name = "_image11";
		_image11.Left = 8;
		_image11.Top = 296;
		_image11.Width = 61;
		_image11.Height = 27;
		_image11.BackColor = System.Drawing.Color.FromArgb(-657956);
		_image11.Enabled = true;
		_image11.Visible =  true;
		_image11.MyImageMode ="cCenterImage";
		_image11.MyBitmap =Other.GetBitmapFromString("data\\bac.tga");
		_image11.AddEvents();
		_form3.Controls.Add(_image11);
		htControls.Add ("_image11", _image11);
		// The historical list; _image12_click reads its SelectedIndex to choose the data files.
		_listbox4 = new Dbasic.EnhancedControls.CEnhancedListBox(this);
		_listbox4.name =  "_listbox4";
		_listbox4.Left =0;
		_listbox4.Top =20;
		_listbox4.Width =238;
		_listbox4.Height =280;
		_listbox4.Text = "";
		_listbox4.BackColor = System.Drawing.Color.FromArgb (-8355712);
		_listbox4.ForeColor = System.Drawing.Color.FromArgb (-16777216);
		_listbox4.Enabled = true;
		_listbox4.Visible = true;
		_listbox4.Font =  new System.Drawing.Font(_listbox4.Font.Name, 9, _listbox4.Font.Style);
		// Each item's position is the number used in the data file names: index 0 leads to
		// data\h0.dat and data\ht0.dat. Reordering, adding or removing items therefore changes
		// which files each entry opens.
		_listbox4.Items.Add("Acropol (Shoosh) Castle, Shoosh  ");
			_listbox4.Items.Add("Aqa Bozorg School, Kashan  ");
			_listbox4.Items.Add("Alamoot (Hassan Sabah) Castle, Qazvin  ");
			_listbox4.Items.Add("Alavian (Gonbad) Tomb, Hamadan  ");
			_listbox4.Items.Add("Ali Qapoo Edifice, Esfahan  ");
			_listbox4.Items.Add("Anahita Temple, Kangavar  ");
			_listbox4.Items.Add("Attar Nayshaburi Tomb, Nayshabur  ");
			_listbox4.Items.Add("Avecina Tomb Museum, Hamadan  ");
			_listbox4.Items.Add("Azadi Square, Tehran  ");
			_listbox4.Items.Add("Baba Taher Oryan Tomb, Hamadan  ");
			_listbox4.Items.Add("Babak Castle, Kalibar  ");
			_listbox4.Items.Add("Bam Citadel, Bam  ");
			_listbox4.Items.Add("Baqcheh Jooq Palace, Maku  ");
			_listbox4.Items.Add("Bishapour, Kazeroon ");
			_listbox4.Items.Add("Bistoon Inscription, Kermanshah  ");
			_listbox4.Items.Add("Borujerdiha House, Kashan  ");
			_listbox4.Items.Add("Chahar Baq (Soltani) School, Esfahan  ");
			_listbox4.Items.Add("Chak Chakoo Fire Temple, Yazd  ");
			_listbox4.Items.Add("Chehel Sotune Palace, Esfahan  ");
			_listbox4.Items.Add("Choqazanbil Temple (Ziggurat), Shoosh  ");
			_listbox4.Items.Add("Citadel Gate, Semnan  ");
			_listbox4.Items.Add("Eil Goli Edifice, Tabriz  ");
			_listbox4.Items.Add("Esfahan Bazaar. Esfahan  ");
			_listbox4.Items.Add("Esteroo Mord Khay Tomb, Hamadan  ");
			_listbox4.Items.Add("Falakol Aflak Castle, Khoram Abad  ");
			_listbox4.Items.Add("Farah Abad (Safavi) Aggregate, Sary  ");
			_listbox4.Items.Add("Ferdowsi Tomb, Toos  ");
			_listbox4.Items.Add("Fin Historical Palace and Garden, Kashan  ");
			_listbox4.Items.Add("Four Season Bath, Arak  ");
			_listbox4.Items.Add("Ganj Ali Khan Bath, Kerman ");
			_listbox4.Items.Add("Ganj Nameh Inscriptions, Hamadan  ");
			_listbox4.Items.Add("Golestan Palace, Tehran  ");
			_listbox4.Items.Add("Gonbad Qaboos Tower, Gonbad Kavoos  ");
			_listbox4.Items.Add("Hafiz Tomb, Shiraz  ");
			_listbox4.Items.Add(" Haroonieh (Qazali Tomb), Toos  ");
			_listbox4.Items.Add("Hasht Behesht ( 8 Heaven ) Palace, Esfahan ");
			_listbox4.Items.Add("Hegmataneh (Ekbatan) Hills, Hamadan  ");
			_listbox4.Items.Add("Imam Khomeini House, Khomein  ");
			_listbox4.Items.Add("Iran Shahr Old Castle, Iran Shahr ");
			_listbox4.Items.Add("Kabood (Hulako's Mother) Dome, Maraqeh  ");
			_listbox4.Items.Add("Kalat-e-Nadery Complex, Kalat ");
			_listbox4.Items.Add("Karim Khani Citadel, Shiraz  ");
			_listbox4.Items.Add("Khajeh Rabi' Tomb, Mashad  ");
			_listbox4.Items.Add("Khajoo (Shahi) Bridge, Esfahan  ");
			_listbox4.Items.Add("Kharaqan Towers, Qazvin ");
			_listbox4.Items.Add("Khayam Nayshaburi Tomb, Nayshabur  ");
			_listbox4.Items.Add("Khorshid (Sun) Palace, Toos ");
			_listbox4.Items.Add("Koorush Shrine, Marvdasht ");
			_listbox4.Items.Add("Menar Jonban Minaret, Esfahan  ");
			_listbox4.Items.Add("Moshtaqiyeh (Segonbad) Dome, Kerman  ");
			_listbox4.Items.Add("Naqsh-e-Rajab Inscription, Marvdasht  ");
			_listbox4.Items.Add("Naqsh-e-Rostam Inscription, Haji Abad, Kazeroon  ");
			_listbox4.Items.Add("Naqsh-e-Shapour Inscription, Kazeroon  ");
			_listbox4.Items.Add("Narenj (Narin) Castle, Maybod ");
			_listbox4.Items.Add("Narenjestan Qavam Edifice & Museum, Shiraz  ");
			_listbox4.Items.Add("Ohady Maraqehei Tomb, Maraqeh  ");
			_listbox4.Items.Add("Pasargadae, Marvdasht  ");
			_listbox4.Items.Add("Persepolis, Marvdasht  ");
			_listbox4.Items.Add("Sa'd Abad Palace Museum, Tehran  ");
			_listbox4.Items.Add("Sa'di Tomb, Shiraz  ");
			_listbox4.Items.Add("Shah Abbasi Carvansary, Semnan ");
			_listbox4.Items.Add("Shah Nematollah-e-Vali Tomb, Kerman  ");
			_listbox4.Items.Add("Shamsol Emareh Edifice, Tehran  ");
			_listbox4.Items.Add("Shaoor (Ardeshir) Palace, Shoosh ");
			_listbox4.Items.Add("Shapour City (Old Dehdasht), Dehdasht ");
			_listbox4.Items.Add("Shapour Statue (Tang-e-Chowgan Cave), Kazeroon  ");
			_listbox4.Items.Add("Sialk Hills, Kashan  ");
			_listbox4.Items.Add("Sio Seh Pol (Allah Verdy Khan) Bridge, Esfahan  ");
			_listbox4.Items.Add("Soltanieh Dome, Abhar  ");
			_listbox4.Items.Add("Takht-e-Soleiman Castle, Takab  ");
			_listbox4.Items.Add("Taq-e-Bostan Inscriptions, Kermanshah  ");
			_listbox4.Items.Add("Tamishan Palace, Noor  ");
			_listbox4.Items.Add("Teimareh Epigraph, Khomein  ");
			_listbox4.Items.Add("Toqrol Tower, Ray  ");
			_listbox4.Items.Add("Vakil Bath, Kerman  ");
			_listbox4.Items.Add("Vakil Bath, Shiraz  ");
			_listbox4.Items.Add("Wind Trappers,Yazd  ");
			_listbox4.Items.Add("Zar Khezer Khan Castle, Ahram  ");
		_form3.Controls.Add(_listbox4);
		htControls.Add("_listbox4",_listbox4);
		_listbox4.AddEvents();
		_form4 = new Dbasic.EnhancedControls.CEnhancedForm(this);
		_form4.name ="_form4";
		_form4.Text =	"Persia";
		_form4.BackColor = System.Drawing.Color.FromArgb(-16777216);
		_form4.graphics.FillRectangle(new System.Drawing.SolidBrush(_form4.BackColor), 0, 0,_form4.Width,_form4.Height);
		_form4.AddEvents();
		htControls.Add ("_form4", _form4);
		_image13 = new Dbasic.EnhancedControls.CEnhancedImage(this);
		_image13.name = "_image13";
		_image13.Left = 8;
		_image13.Top = 296;
		_image13.Width = 61;
		_image13.Height = 27;
		_image13.BackColor = System.Drawing.Color.FromArgb(-657956);
		_image13.Enabled = true;
		_image13.Visible =  true;
		_image13.MyImageMode ="cCenterImage";
		_image13.MyBitmap =Other.GetBitmapFromString("data\\bac.tga");
		_image13.AddEvents();
		_form4.Controls.Add(_image13);
		htControls.Add ("_image13", _image13);
		_textbox1 = new Dbasic.EnhancedControls.CEnhancedTextBox(this);
		_textbox1.name = "_textbox1";
		_textbox1.Left =0;
		_textbox1.Top =175;
		_textbox1.Width =240;
		_textbox1.Height =118;
		_textbox1.Text = "TextBox1";
		_textbox1.BackColor = System.Drawing.Color.FromArgb (-8355712);
		_textbox1.ForeColor = System.Drawing.Color.FromArgb (-16777216);
		_textbox1.Enabled = true;
		_textbox1.Visible = true;
		_textbox1.Font =  new System.Drawing.Font(_textbox1.Font.Name, 9, _textbox1.Font.Style);
		_textbox1.multiline = true;
		_textbox1.AddEvents();
		_form4.Controls.Add(_textbox1);
		htControls.Add("_textbox1",_textbox1);
		_image10 = new Dbasic.EnhancedControls.CEnhancedImage(this);
		_image10.name = "_image10";
		_image10.Left = 0;
		_image10.Top = 0;
		_image10.Width = 240;
		_image10.Height = 175;
		_image10.BackColor = System.Drawing.Color.FromArgb(-657956);
		_image10.Enabled = true;
		_image10.Visible =  true;
		_image10.MyImageMode ="cCenterImage";
		// The detail handlers replace this bitmap with the chosen place's picture before the form
		// is shown.
		_image10.MyBitmap =Other.GetBitmapFromString("");
		_image10.AddEvents();
		_form4.Controls.Add(_image10);
		htControls.Add ("_image10", _image10);
		_map = new Dbasic.EnhancedControls.CEnhancedForm(this);
		_map.name ="_map";
		_map.Text =	"Persia";
		_map.BackColor = System.Drawing.Color.FromArgb(-16777216);
		_map.graphics.FillRectangle(new System.Drawing.SolidBrush(_map.BackColor), 0, 0,_map.Width,_map.Height);
		_map.AddEvents();
		htControls.Add ("_map", _map);
		// Four arrow buttons sit in the bottom strip and call _right_click, _left_click,
		// _down_click and _up_click.
		_right = new Dbasic.EnhancedControls.CEnhancedImageButton(this);
		_right.name = "_right";
		_right.Left =213;
		_right.Top =280;
		_right.Width =23;
		_right.Height =20;
		_right.Text = "";
		_right.BackColor = System.Drawing.Color.FromArgb (-2830136);
		_right.ForeColor = System.Drawing.Color.FromArgb (-16777216);
		_right.imageMode = "cCenterImage";
		_right.Transparent = true;
		_right.Enabled = true;
		_right.Visible =  true;
		_right.MyBitmap =Other.GetBitmapFromString("data\\rig.tga");
		_right.Font =  new System.Drawing.Font(_right.Font.Name, 9, _right.Font.Style);
		_right.AddEvents();
		_map.Controls.Add(_right);
		htControls.Add("_right",_right);
		_left = new Dbasic.EnhancedControls.CEnhancedImageButton(this);
		_left.name = "_left";
		_left.Left =163;
		_left.Top =280;
		_left.Width =23;
		_left.Height =20;
		_left.Text = "";
		_left.BackColor = System.Drawing.Color.FromArgb (-2830136);
		_left.ForeColor = System.Drawing.Color.FromArgb (-16777216);
		_left.imageMode = "cCenterImage";
		_left.Transparent = false;
		_left.Enabled = true;
		_left.Visible =  true;
		_left.MyBitmap =Other.GetBitmapFromString("data\\lef.tga");
		_left.Font =  new System.Drawing.Font(_left.Font.Name, 9, _left.Font.Style);
		_left.AddEvents();
		_map.Controls.Add(_left);
		htControls.Add("_left",_left);
		_down = new Dbasic.EnhancedControls.CEnhancedImageButton(this);
		_down.name = "_down";
		_down.Left =189;
		_down.Top =295;
		_down.Width =21;
		_down.Height =24;
		_down.Text = "";
		_down.BackColor = System.Drawing.Color.FromArgb (-2830136);
		_down.ForeColor = System.Drawing.Color.FromArgb (-16777216);
		_down.imageMode = "cCenterImage";
		_down.Transparent = false;
		_down.Enabled = true;
		_down.Visible =  true;
		_down.MyBitmap =Other.GetBitmapFromString("data\\dow.tga");
		_down.Font =  new System.Drawing.Font(_down.Font.Name, 9, _down.Font.Style);
		_down.AddEvents();
		_map.Controls.Add(_down);
		htControls.Add("_down",_down);
		_up = new Dbasic.EnhancedControls.CEnhancedImageButton(this);
		_up.name = "_up";
		_up.Left =190;
		_up.Top =260;
		_up.Width =19;
		_up.Height =23;
		_up.Text = "";
		_up.BackColor = System.Drawing.Color.FromArgb (-2830136);
		_up.ForeColor = System.Drawing.Color.FromArgb (-16777216);
		_up.imageMode = "cCenterImage";
		_up.Transparent = false;
		_up.Enabled = true;
		_up.Visible =  true;
		_up.MyBitmap =Other.GetBitmapFromString("data\\up.tga");
		_up.Font =  new System.Drawing.Font(_up.Font.Name, 9, _up.Font.Style);
		_up.AddEvents();
		_map.Controls.Add(_up);
		htControls.Add("_up",_up);
		_label3 = new Dbasic.EnhancedControls.CEnhancedLabel(this);
		_label3.name = "_label3";
		_label3.Left =70;
		_label3.Top =5;
		_label3.Width =115;
		_label3.Height =25;
		_label3.Text ="Iran Map";
		_label3.BackColor = System.Drawing.Color.FromArgb(-16777216);
		_label3.ForeColor = System.Drawing.Color.FromArgb(-1);
		_label3.Enabled = true;
		_label3.Visible =  true;
		_label3.Font =  new System.Drawing.Font(_label3.Font.Name, 18, _label3.Font.Style);
		_map.Controls.Add(_label3);
		htControls.Add ("_label3", _label3);
		// Zoom buttons, also in the bottom strip, that halve or double _image16 around the
		// viewport centre.
		_zoomout = new Dbasic.EnhancedControls.CEnhancedImageButton(this);
		_zoomout.name = "_zoomout";
		_zoomout.Left =120;
		_zoomout.Top =275;
		_zoomout.Width =30;
		_zoomout.Height =32;
		_zoomout.Text = "";
		_zoomout.BackColor = System.Drawing.Color.FromArgb (-2830136);
		_zoomout.ForeColor = System.Drawing.Color.FromArgb (-16777216);
		_zoomout.imageMode = "cCenterImage";
		_zoomout.Transparent = false;
		_zoomout.Enabled = true;
		_zoomout.Visible =  true;
		_zoomout.MyBitmap =Other.GetBitmapFromString("data\\zout.tga");
		_zoomout.Font =  new System.Drawing.Font(_zoomout.Font.Name, 9, _zoomout.Font.Style);
		_zoomout.AddEvents();
		_map.Controls.Add(_zoomout);
		htControls.Add("_zoomout",_zoomout);
		_zoomin = new Dbasic.EnhancedControls.CEnhancedImageButton(this);
		_zoomin.name = "_zoomin";
		_zoomin.Left =75;
		_zoomin.Top =275;
		_zoomin.Width =30;
		_zoomin.Height =32;
		_zoomin.Text = "";
		_zoomin.BackColor = System.Drawing.Color.FromArgb (-2830136);
		_zoomin.ForeColor = System.Drawing.Color.FromArgb (-16777216);
		_zoomin.imageMode = "cCenterImage";
		_zoomin.Transparent = false;
		_zoomin.Enabled = true;
		_zoomin.Visible =  true;
		_zoomin.MyBitmap =Other.GetBitmapFromString("data\\zin.tga");
		_zoomin.Font =  new System.Drawing.Font(_zoomin.Font.Name, 9, _zoomin.Font.Style);
		_zoomin.AddEvents();
		_map.Controls.Add(_zoomin);
		htControls.Add("_zoomin",_zoomin);
		_image20 = new Dbasic.EnhancedControls.CEnhancedImage(this);
		_image20.name = "_image20";
		_image20.Left = 8;
		_image20.Top = 296;
		_image20.Width = 61;
		_image20.Height = 27;
		_image20.BackColor = System.Drawing.Color.FromArgb(-657956);
		_image20.Enabled = true;
		_image20.Visible =  true;
		_image20.MyImageMode ="cCenterImage";
		_image20.MyBitmap =Other.GetBitmapFromString("data\\bac.tga");
		_image20.AddEvents();
		_map.Controls.Add(_image20);
		htControls.Add ("_image20", _image20);
		// Disabled black strip over y 0–35. Its bottom edge is the 35 used by the pan, zoom and
		// _map_show code.
		_image22 = new Dbasic.EnhancedControls.CEnhancedImage(this);
		_image22.name = "_image22";
		_image22.Left = 0;
		_image22.Top = 0;
		_image22.Width = 240;
		_image22.Height = 35;
		_image22.BackColor = System.Drawing.Color.FromArgb(-16777216);
		_image22.Enabled = false;
		_image22.Visible =  true;
		_image22.MyImageMode ="cCenterImage";
		_image22.MyBitmap =Other.GetBitmapFromString("");
		_image22.AddEvents();
		_map.Controls.Add(_image22);
		htControls.Add ("_image22", _image22);
		// Disabled black strip from y 255 to 320. Its top edge is the 255 used as the viewport
		// bottom.
		_image23 = new Dbasic.EnhancedControls.CEnhancedImage(this);
		_image23.name = "_image23";
		_image23.Left = 0;
		_image23.Top = 255;
		_image23.Width = 240;
		_image23.Height = 65;
		_image23.BackColor = System.Drawing.Color.FromArgb(-16777216);
		_image23.Enabled = false;
		_image23.Visible =  true;
		_image23.MyImageMode ="cCenterImage";
		_image23.MyBitmap =Other.GetBitmapFromString("");
		_image23.AddEvents();
		_map.Controls.Add(_image23);
		htControls.Add ("_image23", _image23);
		_image16 = new Dbasic.EnhancedControls.CEnhancedImage(this);
		_image16.name = "_image16";
		_image16.Left =0;
		_image16.Top =35;
		_image16.Width =240;
		_image16.Height =220;
		_image16.BackColor = System.Drawing.Color.FromArgb(-657956);
		_image16.Enabled = true;
		_image16.Visible =  true;
		// Stretch mode means that resizing _image16 also scales the map bitmap to the new size.
		_image16.MyImageMode ="cStretchImage";
		_image16.MyBitmap =Other.GetBitmapFromString("data\\ira.tga");
		_image16.AddEvents();
		_map.Controls.Add(_image16);
		htControls.Add ("_image16", _image16);
		_nature = new Dbasic.EnhancedControls.CEnhancedForm(this);
		_nature.name ="_nature";
		_nature.Text =	"Persia";
		_nature.BackColor = System.Drawing.Color.FromArgb(-16777216);
		_nature.graphics.FillRectangle(new System.Drawing.SolidBrush(_nature.BackColor), 0, 0,_nature.Width,_nature.Height);
		_nature.AddEvents();
		htControls.Add ("_nature", _nature);
		_label2 = new Dbasic.EnhancedControls.CEnhancedLabel(this);
		_label2.name = "_label2";
		_label2.Left =0;
		_label2.Top =0;
		_label2.Width =240;
		_label2.Height =21;
		_label2.Text ="Select a Natural Place:";
		_label2.BackColor = System.Drawing.Color.FromArgb(-16777216);
		_label2.ForeColor = System.Drawing.Color.FromArgb(-1);
		_label2.Enabled = true;
		_label2.Visible =  true;
		_label2.Font =  new System.Drawing.Font(_label2.Font.Name, 9, _label2.Font.Style);
		_nature.Controls.Add(_label2);
		htControls.Add ("_label2", _label2);
		_image15 = new Dbasic.EnhancedControls.CEnhancedImage(this);
		_image15.name = "_image15";
		_image15.Left = 171;
		_image15.Top = 296;
		_image15.Width = 61;
		_image15.Height = 27;
		_image15.BackColor = System.Drawing.Color.FromArgb(-657956);
		_image15.Enabled = true;
		_image15.Visible =  true;
		_image15.MyImageMode ="cCenterImage";
		_image15.MyBitmap =Other.GetBitmapFromString("data\\Det.tga");
		_image15.AddEvents();
		_nature.Controls.Add(_image15);
		htControls.Add ("_image15", _image15);
		_image14 = new Dbasic.EnhancedControls.CEnhancedImage(this);
		_image14.name = "_image14";
		_image14.Left = 8;
		_image14.Top = 296;
		_image14.Width = 61;
		_image14.Height = 27;
		_image14.BackColor = System.Drawing.Color.FromArgb(-657956);
		_image14.Enabled = true;
		_image14.Visible =  true;
		_image14.MyImageMode ="cCenterImage";
		_image14.MyBitmap =Other.GetBitmapFromString("data\\bac.tga");
		_image14.AddEvents();
		_nature.Controls.Add(_image14);
		htControls.Add ("_image14", _image14);
		// The natural list; _image15_click reads its SelectedIndex to choose the data files.
		_listbox5 = new Dbasic.EnhancedControls.CEnhancedListBox(this);
		_listbox5.name =  "_listbox5";
		_listbox5.Left =0;
		_listbox5.Top =20;
		_listbox5.Width =238;
		_listbox5.Height =280;
		_listbox5.Text = "";
		_listbox5.BackColor = System.Drawing.Color.FromArgb (-8355712);
		_listbox5.ForeColor = System.Drawing.Color.FromArgb (-16777216);
		_listbox5.Enabled = true;
		_listbox5.Visible = true;
		_listbox5.Font =  new System.Drawing.Font(_listbox5.Font.Name, 9, _listbox5.Font.Style);
		// As with _listbox4, each item's position is the file number: index 0 leads to data\v0.dat
		// and data\vt0.dat.
		_listbox5.Items.Add("Alisadr Cave, Kabudrahang  ");
			_listbox5.Items.Add("Alvand Summit, Hamadan");
			_listbox5.Items.Add("Anzali Lagoon, Anzali  ");
			_listbox5.Items.Add("Aras River, Maku  ");
			_listbox5.Items.Add("Avan Lake, Qazvin  ");
			_listbox5.Items.Add("Caspian Sea Shore, Mazandaran  ");
			_listbox5.Items.Add("Choqakhor Lagoon, Gandoman, Lordagan  ");
			_listbox5.Items.Add("Damavand Summit, Damavand  ");
			_listbox5.Items.Add("Dena Mountain, Hafshejan, Shahr-e-Kord  ");
			_listbox5.Items.Add("Desert Attractions, Yazd  ");
			_listbox5.Items.Add("Gahar Lake (Gol Gahar), Aligoodarz  ");
			_listbox5.Items.Add("Gavkhoony Lagoons, Esfahan  ");
			_listbox5.Items.Add("Genoo Hot Water, Bandar Abbas ");
			_listbox5.Items.Add("Golestan National Park, Gorgan ");
			_listbox5.Items.Add("Hamoon Lake, Zabol  ");
			_listbox5.Items.Add("Karkheh River, Khuzestan  ");
			_listbox5.Items.Add("Karoon River, Khuzestan  ");
			_listbox5.Items.Add("Kavir National Park, Varamin  ");
			_listbox5.Items.Add("Kish Island, Bandar Abbas  ");
			_listbox5.Items.Add("Lar Protected Zone, Damavand  ");
			_listbox5.Items.Add("Loot Plain, Zahedan  ");
			_listbox5.Items.Add("Moor Zard Zilaei Lake, Yasooj (Boyer Ahmad)  ");
			_listbox5.Items.Add("Neor Lake, Ardabil ");
			_listbox5.Items.Add("Orumieh Lake, West Azarbayjan  ");
			_listbox5.Items.Add("Oshtoran kooh Mountain, Aligoodarz  ");
			_listbox5.Items.Add("Parishan (Famoor) Lake, Kazeroon  ");
			_listbox5.Items.Add("Persian Gulf and Oman Sea Coasts, Chabahar  ");
			_listbox5.Items.Add("Qeshm Island, Qeshm  ");
			_listbox5.Items.Add("Qoori Qaleh Cave, Paveh  ");
			_listbox5.Items.Add("Sabalan Mountains, Ardabil  ");
			_listbox5.Items.Add("Sahand Mountain, Tabiz  ");
			_listbox5.Items.Add("Salt Lake, Qom  ");
			_listbox5.Items.Add("Sefid Rood River, Gilan  ");
			_listbox5.Items.Add("Taftan Summit, Khash  ");
			_listbox5.Items.Add("Valasht Lake, Chaloos  ");
			_listbox5.Items.Add("Zarivar Lake, Marivan ");
			_listbox5.Items.Add("Zayandeh Rood River, Esfahan");
		_nature.Controls.Add(_listbox5);
		htControls.Add("_listbox5",_listbox5);
		_listbox5.AddEvents();
		_aboutp = new Dbasic.EnhancedControls.CEnhancedForm(this);
		_aboutp.name ="_aboutp";
		_aboutp.Text =	"Persia";
		_aboutp.BackColor = System.Drawing.Color.FromArgb(-2302756);
		_aboutp.graphics.FillRectangle(new System.Drawing.SolidBrush(_aboutp.BackColor), 0, 0,_aboutp.Width,_aboutp.Height);
		_aboutp.AddEvents();
		htControls.Add ("_aboutp", _aboutp);
		_label5 = new Dbasic.EnhancedControls.CEnhancedLabel(this);
		_label5.name = "_label5";
		_label5.Left =75;
		_label5.Top =296;
		_label5.Width =170;
		_label5.Height =20;
		_label5.Text ="Created by Renlato Selrarex";
		_label5.BackColor = System.Drawing.Color.FromArgb(-16777216);
		_label5.ForeColor = System.Drawing.Color.FromArgb(-200232);
		_label5.Enabled = false;
		_label5.Visible =  true;
		_label5.Font =  new System.Drawing.Font(_label5.Font.Name, 7, _label5.Font.Style);
		_aboutp.Controls.Add(_label5);
		htControls.Add ("_label5", _label5);
		_image29 = new Dbasic.EnhancedControls.CEnhancedImage(this);
		_image29.name = "_image29";
		_image29.Left = 8;
		_image29.Top = 296;
		_image29.Width = 61;
		_image29.Height = 27;
		_image29.BackColor = System.Drawing.Color.FromArgb(-657956);
		_image29.Enabled = true;
		_image29.Visible =  true;
		_image29.MyImageMode ="cCenterImage";
		_image29.MyBitmap =Other.GetBitmapFromString("data\\bac.tga");
		_image29.AddEvents();
		_aboutp.Controls.Add(_image29);
		htControls.Add ("_image29", _image29);
		_image28 = new Dbasic.EnhancedControls.CEnhancedImage(this);
		_image28.name = "_image28";
		_image28.Left = 0;
		_image28.Top = 0;
		_image28.Width = 240;
		_image28.Height = 320;
		_image28.BackColor = System.Drawing.Color.FromArgb(-657956);
		_image28.Enabled = false;
		_image28.Visible =  true;
		_image28.MyImageMode ="cCenterImage";
		_image28.MyBitmap =Other.GetBitmapFromString("data\\wall.tga");
		_image28.AddEvents();
		_aboutp.Controls.Add(_image28);
		htControls.Add ("_image28", _image28);
		// Intro form. _app_start shows it last, and it is dismissed by _image1_click.
		_form1 = new Dbasic.EnhancedControls.CEnhancedForm(this);
		_form1.name ="_form1";
		_form1.Text =	"Persia";
		_form1.BackColor = System.Drawing.Color.FromArgb(-2302756);
		_form1.graphics.FillRectangle(new System.Drawing.SolidBrush(_form1.BackColor), 0, 0,_form1.Width,_form1.Height);
		_form1.AddEvents();
		htControls.Add ("_form1", _form1);
		_image1 = new Dbasic.EnhancedControls.CEnhancedImage(this);
		_image1.name = "_image1";
		_image1.Left = 0;
		_image1.Top = 0;
		_image1.Width = 240;
		_image1.Height = 320;
		_image1.BackColor = System.Drawing.Color.FromArgb(-657956);
		_image1.Enabled = true;
		_image1.Visible =  true;
		_image1.MyImageMode ="cCenterImage";
		_image1.MyBitmap =Other.GetBitmapFromString("data\\in.tga");
		_image1.AddEvents();
		_form1.Controls.Add(_image1);
		htControls.Add ("_image1", _image1);
}
}
}
