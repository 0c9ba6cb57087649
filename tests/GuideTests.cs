/*
 * Each test starts the program through Program.Run, which runs the lambda on the UI thread once
 * the message loop is idle and then closes the main form. The lambda presses buttons by calling
 * their OnClick. It then checks which forms are visible. Any form other than the main one only
 * hides when closed, so Shown reads Visible on forms that still exist. The exit test reads the
 * instance only after Run has returned.
 */
using System.Drawing;
using System.Windows.Forms;
using Dbasic;
using Dbasic.EnhancedControls;
using Xunit;

namespace Persia.Tests
{
public class GuideTests
{
[Fact]
public void Start_ShowsMenuUnderSplash_AndClickingSplashLeavesMenu()
{
	Program.Run(p =>
	{
		// show() makes the first form it shows the main form, so this passes only if form2 was
		// shown before the splash form1.
		Assert.Same(p.htControls["_form2"], p.mainForm);
		Assert.True(Program.Shown(p, "_form1"));
		// The CEnhancedForm constructor sets this 240x320 client size.
		Assert.Equal(new Size(240, 320), Program.Get<Form>(p, "_form2").ClientSize);
		Program.Click(p, "_image1");
		Assert.False(Program.Shown(p, "_form1"));
		Assert.True(Program.Shown(p, "_form2"));
	});
}

[Fact]
public void HistoricalList_ShowsItsPlacesWithFirstSelected_AndBackReturnsToMenu()
{
	Program.Run(p =>
	{
		Program.Click(p, "_historical");
		Assert.True(Program.Shown(p, "_form3"));
		ListBox list = Program.Get<ListBox>(p, "_listbox4");
		// The list holds 78 places, and the first one is selected.
		Assert.Equal(78, list.Items.Count);
		Assert.Equal(0, list.SelectedIndex);
		Program.Click(p, "_image11");
		Assert.False(Program.Shown(p, "_form3"));
		Assert.True(Program.Shown(p, "_form2"));
	});
}

[Fact]
public void NaturalList_ShowsItsPlacesWithFirstSelected_AndBackReturnsToMenu()
{
	Program.Run(p =>
	{
		Program.Click(p, "_natural");
		Assert.True(Program.Shown(p, "_nature"));
		ListBox list = Program.Get<ListBox>(p, "_listbox5");
		Assert.Equal(37, list.Items.Count);
		Assert.Equal(0, list.SelectedIndex);
		Program.Click(p, "_image14");
		Assert.False(Program.Shown(p, "_nature"));
		Assert.True(Program.Shown(p, "_form2"));
	});
}

[Fact]
public void About_OpensAndBackReturnsToMenu()
{
	Program.Run(p =>
	{
		Program.Click(p, "_about");
		Assert.True(Program.Shown(p, "_aboutp"));
		Program.Click(p, "_image29");
		Assert.False(Program.Shown(p, "_aboutp"));
		Assert.True(Program.Shown(p, "_form2"));
	});
}

[Fact]
public void Map_OpensResetOnEveryShow_AndBackReturnsToMenu()
{
	Program.Run(p =>
	{
		// The map is fetched once, before any show, and its Bounds are read again after the second
		// show.
		Control map = Program.Get<Control>(p, "_image16");
		Program.Click(p, "_mapshow");
		Assert.True(Program.Shown(p, "_map"));
		Program.Click(p, "_zoomin");
		Program.Click(p, "_right");
		Program.Click(p, "_image20");
		Assert.False(Program.Shown(p, "_map"));
		Assert.True(Program.Shown(p, "_form2"));
		Program.Click(p, "_mapshow");
		Assert.True(Program.Shown(p, "_map"));
		// The zoom and pan before leaving are undone, so each show resets the map to the viewport
		// rectangle.
		Assert.Equal(new Rectangle(0, 35, 240, 220), map.Bounds);
	});
}

[Fact]
public void Exit_ClosesMainFormAndTearsProgramDown()
{
	// The instance is kept outside the lambda so the asserts can run after teardown. Run skips its
	// own Close when the main form is already disposed.
	b4p program = null;
	Program.Run(p =>
	{
		program = p;
		Program.Click(p, "_exitt");
	});
	Assert.True(program.quitFlag);
	Assert.True(program.mainForm.IsDisposed);
	// Teardown leaves htControls empty.
	Assert.Empty(program.htControls);
}

[Fact]
public void HistoricalDetails_ShowTheSelectedPlace_AndBackReturnsToTheList()
{
	Program.Run(p =>
	{
		Program.Click(p, "_historical");
		ListBox list = Program.Get<ListBox>(p, "_listbox4");
		// The index is set directly, so no click on the list itself is needed.
		list.SelectedIndex = 40;
		Program.Click(p, "_image12");
		Assert.True(Program.Shown(p, "_form4"));
		Assert.False(Program.Shown(p, "_form3"));
		Assert.Equal(((string)list.Items[40]).Trim(), Program.Get<TextBox>(p, "_textbox1").Text);
		Assert.NotNull(Program.Get<CEnhancedImage>(p, "_image10").MyBitmap);
		// Loading the details leaves no stream open in htStreams.
		Assert.Empty(p.htStreams);
		Program.Click(p, "_image13");
		Assert.True(Program.Shown(p, "_form3"));
		Assert.False(Program.Shown(p, "_form4"));
	});
}

[Fact]
public void NaturalDetails_ShowTheSelectedPlace_AndBackReturnsToTheList()
{
	Program.Run(p =>
	{
		Program.Click(p, "_natural");
		ListBox list = Program.Get<ListBox>(p, "_listbox5");
		list.SelectedIndex = 36;
		Program.Click(p, "_image15");
		Assert.True(Program.Shown(p, "_form4"));
		Assert.Equal(((string)list.Items[36]).Trim(), Program.Get<TextBox>(p, "_textbox1").Text);
		Program.Click(p, "_image13");
		Assert.True(Program.Shown(p, "_nature"));
		// The back button returns to the list that opened the details, here nature rather than
		// form3.
		Assert.False(Program.Shown(p, "_form3"));
	});
}

[Fact]
public void Description_IgnoresTypedKeys()
{
	Program.Run(p =>
	{
		Program.Click(p, "_historical");
		Program.Click(p, "_image12");
		TextBox text = Program.Get<TextBox>(p, "_textbox1");
		string before = text.Text;
		// The caret sits at the end, so a key that was not swallowed would be appended.
		text.SelectionStart = before.Length;
		// A WM_CHAR message of 'x' through WndProc makes OnKeyPress run as for a typed key. The
		// text stays unchanged only if the keypress sub sets handled.
		Program.Raise(text, "WndProc", Message.Create(text.Handle, 0x0102, (System.IntPtr)'x', System.IntPtr.Zero));
		Assert.Equal(before, text.Text);
	});
}
}
}
