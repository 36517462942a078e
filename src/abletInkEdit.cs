/*
 * Makes this ink text box check each recognized run of ink again, in the background, against a
 * word list, and put the best match from that list into the text. Setting SPIDList or
 * RecognitionMode, or reading a list file, rebuilds the recognizer context. OnRecognition records
 * a span and starts background recognition, and the result handler later overwrites that span.
 */
using System;
using System.Collections;
using System.IO;
using Microsoft.Ink;

namespace abletInkEd
{
	public class abletInkEdit : InkEdit
	{
		/// <summary>
		/// These hold the caret position and the default result's length, both taken in
		/// OnRecognition, so the background handler can select the text to replace.
		/// </summary>
		private int wlSelStart;
		private int wlSelLen;
		private RecognitionModes recoMode;
		private RecognizerContext rc;
		private String[] spidArray;

		public abletInkEdit()
		{
		}

		public RecognitionModes RecognitionMode
		{
			get { return recoMode; }
			// Until a word list exists, the mode is only stored, and it takes effect when a list
			// is set.
			set { recoMode = value; UpdateRecoContext(); }
		}

		public String[] SPIDList
		{
			get { return spidArray; }
			set
			{
				spidArray = value;
				UpdateRecoContext();
			}
		}

		public void ReadSPIDList(string fileName)
		{
			ArrayList spidList = new ArrayList();
			String s;
			using (StreamReader sr = new StreamReader(fileName))
			{
				while ((s = sr.ReadLine()) != null)
				{
					if (!String.IsNullOrWhiteSpace(s)) spidList.Add(s);
				}
			}
	
			// Each line of the file that is not blank becomes one allowed word.
			spidArray = new String[spidList.Count];
			spidList.CopyTo(spidArray);
			UpdateRecoContext();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && (rc != null))
			{
				rc.Dispose();
			}

			base.Dispose(disposing);
		}

		protected override void OnRecognition(InkEditRecognitionEventArgs e)
		{
			if (spidArray != null)
			{
				wlSelStart = this.SelectionStart;
				wlSelLen = e.RecognitionResult.TopString.Length;

				// The strokes come from a clone of the ink, so the context works on its own copy.
				rc.Strokes = e.RecognitionResult.Strokes.Ink.Clone().Strokes;

				rc.BackgroundRecognizeWithAlternates();
			}

			base.OnRecognition(e);
		}

		private void UpdateRecoContext()
		{
			if (spidArray != null)
			{
				WordList wordList = new WordList();
				foreach (String s in spidArray)
				{
					wordList.Add(s);
				}
  

				// A new context is built on every change of the list or of the recognition mode.
				if (rc != null)
				{
					rc.Dispose();
				}
				rc = new RecognizerContext();

				rc.Factoid = Factoid.WordList;
				rc.WordList = wordList;
				rc.RecognitionFlags =  recoMode;

				rc.RecognitionWithAlternates += new RecognizerContextRecognitionWithAlternatesEventHandler(rc_backgroundRecoWithAlternates);
			}
		}
  

		/// <summary>
		/// Runs when background recognition finishes, and writes the top string for the word list
		/// over the recorded span.
		/// </summary>
		private void rc_backgroundRecoWithAlternates(object sender, Microsoft.Ink.RecognizerContextRecognitionWithAlternatesEventArgs e)
		{
			this.SelectionStart = wlSelStart;
			this.SelectionLength = wlSelLen;

			this.SelectedText = e.Result.TopString;
		}
	}
}
