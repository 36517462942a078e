// Stand-in for the Tablet PC SDK's Microsoft.Ink: the ink is the text the pen wrote (InkEdit.Write).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace Microsoft.Ink
{
	public class InkEdit : RichTextBox
	{
		public void Write(string text)
		{
			RecognitionResult r = new RecognitionResult { TopString = text, Strokes = new Ink(text).Strokes };
			OnRecognition(new InkEditRecognitionEventArgs { RecognitionResult = r });
		}

		protected virtual void OnRecognition(InkEditRecognitionEventArgs e)
		{
			SelectedText = e.RecognitionResult.TopString;
		}
	}

	public class Ink
	{
		public string Text;
		public Strokes Strokes;

		public Ink(string text)
		{
			Text = text;
			Strokes = new Strokes { Ink = this };
		}

		public Ink Clone()
		{
			return new Ink(Text);
		}
	}

	public class Strokes
	{
		public Ink Ink;
	}

	public class RecognitionResult
	{
		public string TopString;
		public Strokes Strokes;
	}

	public class InkEditRecognitionEventArgs : EventArgs
	{
		public RecognitionResult RecognitionResult;
	}

	public class RecognizerContextRecognitionWithAlternatesEventArgs : EventArgs
	{
		public RecognitionResult Result;
	}

	public delegate void RecognizerContextRecognitionWithAlternatesEventHandler(object sender, RecognizerContextRecognitionWithAlternatesEventArgs e);

	public class WordList : List<string>
	{
	}

	public static class Factoid
	{
		public const string WordList = "WORDLIST";
	}

	[Flags]
	public enum RecognitionModes
	{
		None = 0,
		Coerce = 1
	}

	public class RecognizerContext : IDisposable
	{
		public Strokes Strokes;
		public string Factoid;
		public WordList WordList;
		public RecognitionModes RecognitionFlags;
		public event RecognizerContextRecognitionWithAlternatesEventHandler RecognitionWithAlternates;
		private bool disposed;

		/// <summary>
		/// Scores each word-list entry by length difference plus mismatched leading characters, not
		/// by stroke shape as the real recognizer does; without Coerce, a best score above 1 keeps
		/// the written text.
		/// </summary>
		public void BackgroundRecognizeWithAlternates()
		{
			string text = Strokes.Ink.Text, best = text;
			int least = int.MaxValue;
			foreach (string w in WordList)
			{
				int d = Math.Abs(w.Length - text.Length);
				for (int i = Math.Min(w.Length, text.Length) - 1; i >= 0; i--)
				{
					if (w[i] != text[i]) d++;
				}
				if (d < least)
				{
					least = d;
					best = w;
				}
			}
			if (least > 1 && (RecognitionFlags & RecognitionModes.Coerce) == 0) best = text;
			RecognitionResult r = new RecognitionResult { TopString = best, Strokes = Strokes };
			SynchronizationContext.Current.Post(delegate
			{
				if (!disposed && RecognitionWithAlternates != null)
				{
					RecognitionWithAlternates(this, new RecognizerContextRecognitionWithAlternatesEventArgs { Result = r });
				}
			}, null);
		}

		public void Dispose()
		{
			disposed = true;
		}
	}
}
