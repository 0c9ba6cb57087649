// Stand-in for the FormLib form library, which cannot be had here. It does only what this program
// calls: it makes a form take the whole screen, or gives the form back its window frame.
using System.Windows.Forms;

namespace FormLib
{
public class FormLib
{
private Form _form;

public FormLib(Form form, object b4pObject)
{
	_form = form;
}

/// <summary>
/// True: the whole screen, without title bar or border. False: the window frame, at the form's own
/// size.
/// </summary>
public void FullScreen(bool full)
{
	_form.FormBorderStyle = full ? FormBorderStyle.None : FormBorderStyle.Sizable;
	_form.WindowState = full ? FormWindowState.Maximized : FormWindowState.Normal;
}
}
}
