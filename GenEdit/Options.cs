/*
 * Holds application-wide settings as static state: a plug-in directory, a fixed-capacity
 * most-recent file list and color themes with a selected index. Every change to the recent list
 * raises RecentFilesChanged, and setting CurrentTheme raises CurrentThemeChanged. A null list
 * means capacity zero, so adding, removing and clearing do nothing until ResizeRecentFiles gives
 * it a length.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using NorroTor.GenEdit;

namespace NorroTor.GenEdit
{
	/// <summary>
	/// Summary description for Options.
	/// </summary>
	internal class Options
	{
		internal static string PlugInDir;
		internal static string[] RecentFiles;
		#region RecentFilesChanged
		internal delegate void SettingChangedHandler();
		internal static event SettingChangedHandler RecentFilesChanged;
		/// <summary>
		/// Puts File first, then copies older entries except any equal to File, stopping at the
		/// first null or when full, so a repeat moves to the front and the oldest drops off.
		/// Example: capacity 3, [a,b,c], adding d gives [d,a,b]; adding b to [a,b,c] gives [b,a,c].
		/// </summary>
		internal static void AddRecentFile(string File)
		{
			if (RecentFiles == null) return;
			
			string[] NewRecentFiles = new string[RecentFiles.Length];
			NewRecentFiles[0] = File;

			int ind = 1;
			foreach (string s in RecentFiles)
			{
				if (s == null || ind >= RecentFiles.Length) break;
				if (s != File)
					NewRecentFiles[ind++] = s;
			}
			RecentFiles = NewRecentFiles;

			if (RecentFilesChanged != null) RecentFilesChanged();
		}
		/// <summary>
		/// Packs the remaining entries forward, leaving null slots at the end and keeping the
		/// capacity.
		/// </summary>
		internal static void RemoveRecentFile(string File)
		{
			if (RecentFiles == null) return;
			
			string[] NewRecentFiles = new string[RecentFiles.Length];
			int ind = 0;
			foreach (string s in RecentFiles)
			{
				if(s == null || ind >= NewRecentFiles.Length) break;
				if (s != File)
					NewRecentFiles[ind++] = s;
			}
			RecentFiles = NewRecentFiles;

			if (RecentFilesChanged != null) RecentFilesChanged();
		}
		/// <summary>
		/// Keeps the leading entries that fit the new length; a length of zero stores null.
		/// </summary>
		internal static void ResizeRecentFiles(int NewLength)
		{
			if (NewLength == (RecentFiles == null ? 0 : RecentFiles.Length)) return;
			if (NewLength == 0) 
			{
				RecentFiles = null;
			} 
			else 
			{
				string[] NewRecentFiles = new string[NewLength];

				int ind = 0;
				if (RecentFiles != null)
				foreach (string s in RecentFiles)
				{
					if (s == null || ind >= NewRecentFiles.Length) break;
					NewRecentFiles[ind++] = s;
				}
				RecentFiles = NewRecentFiles;
			}
			if (RecentFilesChanged != null) RecentFilesChanged();
		}
		internal static void ClearRecentFiles()
		{
			if (RecentFiles == null) return;

			// Clears in place, so the capacity stays.
			for(int i = 0; i < RecentFiles.Length; i++)
				RecentFiles[i] = null;

			if (RecentFilesChanged != null) RecentFilesChanged();
		}
		#endregion
	
		#region Color Themes
		internal static ArrayList Themes;
		private static int CurrentTheme_;
		internal static int CurrentTheme
		{
			set 
			{ 
				CurrentTheme_ = value; 
				if (CurrentThemeChanged != null) CurrentThemeChanged();
			}

			get
			{ 
				return CurrentTheme_; 
			}
		}
		
		internal static event SettingChangedHandler CurrentThemeChanged;

		/// <summary>
		/// The first theme takes system colors; the others use fixed named colors.
		/// </summary>
		internal static ArrayList CreateDefaultThemes()
		{
			ArrayList NewArrayList = new ArrayList();
			NewArrayList.Add(new ColorTheme("Windows", Color.FromKnownColor(KnownColor.ControlLightLight), Color.FromKnownColor(KnownColor.ControlLight), Color.FromKnownColor(KnownColor.ControlDarkDark)));
			NewArrayList.Add(new ColorTheme("Peach", Color.FloralWhite, Color.NavajoWhite, Color.Brown));
			NewArrayList.Add(new ColorTheme("Lily The Pink", Color.Snow, Color.Plum, Color.DarkMagenta));
			NewArrayList.Add(new ColorTheme("Blues", Color.AliceBlue, Color.CornflowerBlue, Color.DarkSlateBlue));
			return NewArrayList;
		}
		#endregion
	}
}
