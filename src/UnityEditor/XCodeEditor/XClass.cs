/*
 * Edits one text file in place: each call reads the whole file, changes the string, then
 * overwrites the file. WriteBelow inserts text at a line break near a marker, and Replace swaps a
 * marker everywhere; a missing marker is only logged.
 */
using System;
using System.IO;
using UnityEngine;

namespace UnityEditor.XCodeEditor
{
	public class XClass : IDisposable
	{
		private string filePath;

		/// <summary>
		/// A missing file is only logged, so the object is still built and later edits fail when
		/// StreamReader opens the path.
		/// </summary>
		public XClass(string fPath)
		{
            filePath = fPath;
            if (!File.Exists(filePath))
            {
                UnityEngine.Debug.LogError(filePath + "路径下文件不存在");
                return;
            }
		}

        public void WriteBelow(string below, string text)
        {
            StreamReader sreader = new StreamReader(filePath);
            string file = sreader.ReadToEnd();
            sreader.Close();
            int loc = file.IndexOf(below);
            if (loc == -1)
            {
                UnityEngine.Debug.LogError(filePath + "中没有找到标致" + below);
                return;
            }
            // Searches back from the marker's end; e.g. "A\nMARK\nB" with marker MARK finds the
            // newline right after it and yields "A\nMARK\ntext\n\nB".
            int posInsert = file.LastIndexOf("\n", loc + below.Length);
            file = file.Substring(0, posInsert) + "\n" + text + "\n" + file.Substring(posInsert);
            StreamWriter swrite = new StreamWriter(filePath);
            swrite.Write(file);
            swrite.Close();
        }
        public void Replace(string below, string newText)
        {
            StreamReader sreader = new StreamReader(filePath);
            string file = sreader.ReadToEnd();
            sreader.Close();
            int loc = file.IndexOf(below);
            if (loc == -1)
            {
                UnityEngine.Debug.LogError(filePath + "中没有找到标致" + below);
                return;
            }
            // Replaces every occurrence, not only the one found by IndexOf.
            file = file.Replace(below, newText);
            StreamWriter swrite = new StreamWriter(filePath);
            swrite.Write(file);
            swrite.Close();
        }

        /// <summary>
        /// Nothing to release, because each method closes its own reader and writer.
        /// </summary>
        public void Dispose() { }
    }
}
