using System;
using System.Drawing;

namespace Dbasic
{
/// <summary>
/// Runtime helpers that the script calls by name.
/// </summary>
public class Other
{
private b4p _b4p;

public Other(b4p b4pObject)
{
	_b4p = b4pObject;
}

/// <summary>
/// Loads the image file at file, a path under b4pdir written with backslashes. "" means no
/// picture and gives null.
/// </summary>
public Bitmap GetBitmapFromString(string file)
{
	if (file == "")
		return null;
	return new Bitmap(System.IO.Path.Combine(_b4p.b4pdir, file.Replace('\\', System.IO.Path.DirectorySeparatorChar)));
}
}

/// <summary>
/// The type of b4p.numbersCompare, which this program never sets.
/// </summary>
public class CCompareNumbers
{
}

/// <summary>
/// A stream that b4p.htStreams holds, closed by the script or by CloseProgram.
/// </summary>
public interface IStream
{
	void Close();
}

/// <summary>
/// A text reader on a file whose path may be written with backslashes.
/// </summary>
public class CStreamReader : System.IO.StreamReader, IStream
{
public CStreamReader(string path, System.Text.Encoding encoding) : base(path.Replace('\\', System.IO.Path.DirectorySeparatorChar), encoding)
{
}
}
}
