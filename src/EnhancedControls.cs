using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Dbasic.EnhancedControls
{
/// <summary>
/// A control whose events the script hooks to its subs by name.
/// </summary>
public interface IEnhancedControl
{
	void AddRunTimeEvent(string eventName, string subName);
}

/// <summary>
/// Keeps the script names of runtime objects and finds controls by the names the script gives them.
/// </summary>
public class CEnhancedObject
{
private b4p _b4p;
public Hashtable htShemotAzamim = new Hashtable();

public CEnhancedObject(b4p b4pObject)
{
	_b4p = b4pObject;
}

/// <summary>
/// Returns the control that the script calls name ("Form4"). htControls holds it under the
/// lower-case name with a leading underscore ("_form4").
/// </summary>
public object GetControlStringOrRef(string name)
{
	return _b4p.htControls["_" + name.ToLower(b4p.cul)];
}

/// <summary>
/// Hooks the .NET event of o named eventName, in any case ("click" is Click), to the del0 sub that
/// htSubs holds under subName.
/// </summary>
public void AddRunTimeEvent(object o, string name, string eventName, string subName)
{
	System.Reflection.EventInfo ei = o.GetType().GetEvent(eventName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
	b4p.del0 sub = (b4p.del0)_b4p.htSubs[subName];
	EventHandler handler = delegate { sub(); };
	ei.AddEventHandler(o, Delegate.CreateDelegate(ei.EventHandlerType, handler.Target, handler.Method));
}

/// <summary>
/// Hooks eventName of the control called name to the sub name_eventName, when the script has one.
/// </summary>
public void AddEvents(IEnhancedControl control, string name, string eventName)
{
	if (_b4p.htSubs.Contains(name + "_" + eventName))
		control.AddRunTimeEvent(eventName, name + "_" + eventName);
}
}

/// <summary>
/// A form whose client area is the 240x320 screen. The first form shown is the main form: closing
/// it tears the program down and ends the message loop. Any other form only hides when closed, so
/// a later show() brings it back.
/// </summary>
public class CEnhancedForm : Form, IEnhancedControl
{
private b4p _b4p;
private b4p.del0 _show = null;
public string name;
public Graphics graphics;

public CEnhancedForm(b4p b4pObject)
{
	_b4p = b4pObject;
	ClientSize = new Size(240, 320);
	BackgroundImage = new Bitmap(ClientSize.Width, ClientSize.Height);
	graphics = Graphics.FromImage(BackgroundImage);
}

public void AddEvents()
{
	_b4p.CEnhancedObject.AddEvents(this, name, "show");
}

/// <summary>
/// The "show" sub runs on every show(); any other name is a .NET event of the form.
/// </summary>
public void AddRunTimeEvent(string eventName, string subName)
{
	if (eventName.ToLower(b4p.cul) == "show")
		_show = (b4p.del0)_b4p.htSubs[subName];
	else
		_b4p.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName);
}

public void show()
{
	if (_b4p.mainForm == null)
	{
		_b4p.mainForm = this;
		_b4p.shownForm = this;
	}
	Show();
	BringToFront();
	if (_show != null)
		_show();
}

public void close()
{
	Close();
}

protected override void OnFormClosing(FormClosingEventArgs e)
{
	base.OnFormClosing(e);
	if (this != _b4p.mainForm)
	{
		e.Cancel = true;
		Hide();
	}
}

protected override void OnFormClosed(FormClosedEventArgs e)
{
	base.OnFormClosed(e);
	_b4p.CloseProgram();
}
}

/// <summary>
/// A picture. "cCenterImage" draws the bitmap at its own size in the middle, "cStretchImage"
/// stretches it over the control's bounds.
/// </summary>
public class CEnhancedImage : Control, IEnhancedControl
{
protected b4p _b4p;
private Bitmap _bitmap = null;
public string name;
public string MyImageMode = "cCenterImage";

public CEnhancedImage(b4p b4pObject)
{
	_b4p = b4pObject;
	ResizeRedraw = true;
}

public virtual Bitmap MyBitmap
{
	get { return _bitmap; }
	set
	{
		_bitmap = value;
		Invalidate();
	}
}

public void AddEvents()
{
	_b4p.CEnhancedObject.AddEvents(this, name, "click");
}

public void AddRunTimeEvent(string eventName, string subName)
{
	_b4p.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName);
}

protected override void OnPaint(PaintEventArgs e)
{
	base.OnPaint(e);
	if (_bitmap == null)
		return;
	if (MyImageMode == "cStretchImage")
		e.Graphics.DrawImage(_bitmap, ClientRectangle);
	else
		e.Graphics.DrawImage(_bitmap, (Width - _bitmap.Width) / 2, (Height - _bitmap.Height) / 2, _bitmap.Width, _bitmap.Height);
}
}

/// <summary>
/// A picture on a button. When Transparent is set before MyBitmap, the bitmap's pixels of
/// b4p.transColor are not drawn.
/// </summary>
public class CEnhancedImageButton : CEnhancedImage
{
public bool Transparent = false;

public CEnhancedImageButton(b4p b4pObject) : base(b4pObject)
{
}

public string imageMode
{
	get { return MyImageMode; }
	set { MyImageMode = value; }
}

public override Bitmap MyBitmap
{
	get { return base.MyBitmap; }
	set
	{
		if (Transparent && value != null)
			value.MakeTransparent(_b4p.transColor);
		base.MyBitmap = value;
	}
}
}

public class CEnhancedLabel : Label
{
public string name;

public CEnhancedLabel(b4p b4pObject)
{
}
}

public class CEnhancedListBox : ListBox, IEnhancedControl
{
private b4p _b4p;
public string name;

public CEnhancedListBox(b4p b4pObject)
{
	_b4p = b4pObject;
}

public void AddEvents()
{
	_b4p.CEnhancedObject.AddEvents(this, name, "click");
}

public void AddRunTimeEvent(string eventName, string subName)
{
	_b4p.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName);
}
}

/// <summary>
/// A text box whose keypress sub gets each typed key as a one-character string. handled is reset
/// before each key; when the sub sets it, the key is swallowed.
/// </summary>
public class CEnhancedTextBox : TextBox, IEnhancedControl
{
private b4p _b4p;
private b4p.del1 _keypress = null;
public string name;
public bool handled = false;

public CEnhancedTextBox(b4p b4pObject)
{
	_b4p = b4pObject;
}

public bool multiline
{
	get { return Multiline; }
	set { Multiline = value; }
}

public void AddEvents()
{
	_b4p.CEnhancedObject.AddEvents(this, name, "keypress");
}

/// <summary>
/// "keypress" takes a del1 sub; any other name is a .NET event of the text box.
/// </summary>
public void AddRunTimeEvent(string eventName, string subName)
{
	if (eventName.ToLower(b4p.cul) == "keypress")
		_keypress = (b4p.del1)_b4p.htSubs[subName];
	else
		_b4p.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName);
}

protected override void OnKeyPress(KeyPressEventArgs e)
{
	base.OnKeyPress(e);
	if (_keypress == null)
		return;
	handled = false;
	_keypress(e.KeyChar.ToString());
	if (handled)
		e.Handled = true;
}
}
}
