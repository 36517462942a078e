/*
 * Drives abletInkEdit through the stub's Write, pumping the message loop with Application.DoEvents
 * so each posted recognition callback runs, then checks the resulting Text and caret for word-list
 * correction, list-file loading, Coerce mode and disposal.
 */
using System.IO;
using System.Windows.Forms;
using abletInkEd;
using Microsoft.Ink;
using Xunit;

public class abletInkEditTests
{
	static string Write(abletInkEdit box, params string[] words)
	{
		foreach (string w in words)
		{
			box.Write(w);
			Application.DoEvents();
		}
		return box.Text;
	}

	[Fact]
	public void SPIDList()
	{
		Assert.Equal("hellp", Write(new abletInkEdit(), "hellp"));
		abletInkEdit box = new abletInkEdit { SPIDList = new[] { "hello", "world" } };
		// "worle" differs from "world" by one character (score 1), so it is replaced, while " xyz"
		// is kept.
		Assert.Equal("world xyz", Write(box, "worle", " xyz"));
		box.Text = "aabb";
		box.Select(2, 0);
		Assert.Equal("aaworldccbb", Write(box, "worle", "cc"));
		// The caret ends after the inserted text: 2 + "world" (5) + "cc" (2) = 9.
		Assert.Equal(9, box.SelectionStart);
		Assert.Equal(0, box.SelectionLength);
	}

	[Fact]
	public void ReadSPIDList()
	{
		File.WriteAllLines("list", new[] { "alpha", "", "beta", " ", "gamma" });
		abletInkEdit box = new abletInkEdit();
		box.ReadSPIDList("list");
		Assert.Equal(new[] { "alpha", "beta", "gamma" }, box.SPIDList);
		Assert.Equal("gamma", Write(box, "gamna"));
	}

	[Fact]
	public void RecognitionMode()
	{
		abletInkEdit box = new abletInkEdit { SPIDList = new[] { "hello" } };
		box.RecognitionMode = RecognitionModes.Coerce;
		Assert.Equal("hello", Write(box, "qqqqq"));
	}

	[Fact]
	public void Dispose()
	{
		abletInkEdit box = new abletInkEdit { SPIDList = new[] { "hello" } };
		box.Write("hellp");
		box.Dispose();
		Application.DoEvents();
		Assert.Equal("hellp", box.Text);
	}
}
