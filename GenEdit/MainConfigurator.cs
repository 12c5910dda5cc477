/*
 * Reads and writes the program's settings as an XML file in the executable's directory, copying
 * them into and out of the static Options class. The constructor fixes the file path once. Load
 * fills PlugInDir, RecentFiles, Themes and CurrentTheme from that file, falling back to defaults
 * when elements are missing or values don't parse. Save rebuilds a document from the same fields
 * under the same element and attribute names that Load queries, then overwrites the file.
 * ShowDialog opens the settings window and applies its changes only when the user confirms.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;

using System.Windows.Forms;
using System.Drawing;

namespace NorroTor.GenEdit
{
	/// <summary>
	/// Base configurator for GenEdit
	/// </summary>
	[ComponentName("Main Program Configuration")]
	public class MainConfigurator : Configurator
	{
		/// <summary>
		/// Full path of the settings file, set by the constructor and shared by Load and Save.
		/// </summary>
		private string ConfigFile;

		/// <summary>
		/// Default constructor
		/// </summary>
		public MainConfigurator() : base()
		{
			// Get the executable directory - the config should be here
			string ExeDir = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
			// The file is named after the assembly, so an assembly named GenEdit reads and writes
			// GenEdit.config beside the executable.
			ConfigFile = Path.Combine(ExeDir, GetType().Assembly.GetName().Name + ".config");
		}

		#region Overrides of Configurator base class
		/// <summary>
		/// Returns the component ID for the configurator
		/// </summary>
		public override uint ID 
		{
			get { return MakeID(0xfff0); }
		}

		/// <summary>
		/// Shows the configuration dialog
		/// </summary>
		/// <param name="Owner">Owner window of dialog</param>
		public override void ShowDialog(IWin32Window Owner) 
		{
			MainConfigWindow ConfigWin = new MainConfigWindow();
			// Settings are applied only on OK; the window is disposed whether or not the dialog
			// was confirmed.
			if (ConfigWin.ShowDialog(Owner) == DialogResult.OK)
				ConfigWin.ApplySettings();
			ConfigWin.Dispose();
		}

		/// <summary>
		/// Loads the configuration from disk
		/// </summary>
		public override void Load()
		{
			XmlDocument ConfigDoc = new XmlDocument();
			// With no resolver, loading does not fetch external resources such as DTDs that the
			// file refers to.
			ConfigDoc.XmlResolver = null;
			// A missing file leaves the document empty, so every query below returns null and each
			// setting takes its default.
			if (File.Exists(ConfigFile)) ConfigDoc.Load(ConfigFile);

			// Get the plugin path
			XmlElement tmpelem = ConfigDoc.SelectSingleNode("/options/plugin-path") as XmlElement;
			// Reset first so that a value from an earlier Load does not survive when the element
			// is missing or names a directory that no longer exists.
			Options.PlugInDir = null;
			if (tmpelem != null)
			{
				if (Directory.Exists(tmpelem.InnerText))
					Options.PlugInDir = tmpelem.InnerText;
				else
					MessageBox.Show(null, string.Format(
						"Configured plug-in directory ({0}) does not exist.\n" +
						"Reverting to the default setting.", tmpelem.InnerText),
						"Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			// Get the recent file list
			int maxsize = 5;
			XmlElement recentfiles = ConfigDoc.SelectSingleNode("/options/recent-files") as XmlElement;
			if (recentfiles != null) 
			{
				XmlAttribute attrib = recentfiles.Attributes.GetNamedItem("max-size") as XmlAttribute;
				if (attrib != null)
				{
					// An unparsable max-size keeps the default of 5.
					try { maxsize = int.Parse(attrib.Value); }
					catch { }
				} // if
			} // if
			// A max-size of zero or less leaves Options.RecentFiles unassigned, so it keeps
			// whatever it held before.
			if (maxsize > 0)
			{
				Options.RecentFiles = new string[maxsize];
				if (recentfiles != null)
				{
					XmlNodeList files = recentfiles.SelectNodes("recent-file");
					int counter = 0;
					foreach (XmlElement File in files) 
					{
						Options.RecentFiles[counter++] = File.InnerText;
						// Entries past the capacity are dropped: with max-size 3 and five
						// recent-file elements only the first three are kept. With fewer elements,
						// the remaining slots stay null.
						if (counter >= maxsize)
							break;
					} // foreach
				} // if
			} // if

			// Get the theme definitions
			XmlElement themelist = ConfigDoc.SelectSingleNode("/options/themes") as XmlElement;
			int ActiveTheme = 0;
			Options.Themes = new System.Collections.ArrayList();
			if (themelist != null)
			{
				XmlAttribute tmpattrib = themelist.Attributes.GetNamedItem("active") as XmlAttribute;
				if (tmpattrib != null)
				{
					// An unparsable active index stays at 0.
					try { ActiveTheme = int.Parse(tmpattrib.Value); }
					catch { }
				}

				XmlNodeList themes = themelist.SelectNodes("theme");
				foreach (XmlElement theme in themes) 
				{
					ColorTheme newtheme = new ColorTheme();
					XmlElement tmptheme;

					tmptheme = theme.SelectSingleNode("name") as XmlElement;
					if (tmptheme != null) newtheme.Name = tmptheme.InnerText;

					tmptheme = theme.SelectSingleNode("background-color") as XmlElement;
					if (tmptheme != null) 
					{
						Color newcolor = Color.Empty;
						// A value prefixed "N:" is a color name. Anything else is read as hex
						// ARGB, so "ff0000ff" parses to an opaque blue. Unparsable hex leaves
						// Color.Empty, and the theme keeps its own default color.
						if (tmptheme.InnerText.StartsWith("N:"))
							newcolor = Color.FromName(tmptheme.InnerText.Substring(2));
						else
						{
							try 
							{
								int tmp = int.Parse(tmptheme.InnerText, 
									System.Globalization.NumberStyles.HexNumber);
								newcolor = Color.FromArgb(tmp);
							}
							catch { }
						}
						if (newcolor != Color.Empty) newtheme.BackColor = newcolor;
					}

					tmptheme = theme.SelectSingleNode("block-color") as XmlElement;
					if (tmptheme != null)
					{
						Color newcolor = Color.Empty;
						if (tmptheme.InnerText.StartsWith("N:"))
							newcolor = Color.FromName(tmptheme.InnerText.Substring(2));
						else 
						{
							try 
							{
								int tmp = int.Parse(tmptheme.InnerText, 
									System.Globalization.NumberStyles.HexNumber);
								newcolor = Color.FromArgb(tmp);
							}
							catch { }
						}
						if (newcolor != Color.Empty) newtheme.BlockColor = newcolor;
					}

					tmptheme = theme.SelectSingleNode("line-color") as XmlElement;
					if (tmptheme != null)
					{
						Color newcolor = Color.Empty;
						if (tmptheme.InnerText.StartsWith("N:"))
							newcolor = Color.FromName(tmptheme.InnerText.Substring(2));
						else 
						{
							try 
							{
								int tmp = int.Parse(tmptheme.InnerText, 
									System.Globalization.NumberStyles.HexNumber);
								newcolor = Color.FromArgb(tmp);
							}
							catch { }
						}
						if (newcolor != Color.Empty) newtheme.LineColor = newcolor;
					}

					Options.Themes.Add(newtheme);
				}
			}
			// An index outside the loaded list falls back to 0; for example, active="7" with two
			// themes selects theme 0.
			if (ActiveTheme < 0 || ActiveTheme >= Options.Themes.Count) ActiveTheme = 0;
			// With no usable themes the built-in defaults replace the empty list, and the first of
			// them becomes current.
			if (Options.Themes.Count == 0)
			{
				Options.Themes = Options.CreateDefaultThemes();
				Options.CurrentTheme = 0;
			}
			else
				Options.CurrentTheme = ActiveTheme;
		}

		/// <summary>
		/// Saves the configuration to disk
		/// </summary>
		public override void Save()
		{
			XmlDocument ConfigDoc = new XmlDocument();
			// This local shadows the static Options, which is why the settings below are reached
			// through NorroTor.GenEdit.Options.
			XmlElement Options = ConfigDoc.CreateElement("options");

			// Save the plugin directory
			if (NorroTor.GenEdit.Options.PlugInDir != null)
			{
				XmlElement PlugInDir = ConfigDoc.CreateElement("plugin-path");
				PlugInDir.InnerText = NorroTor.GenEdit.Options.PlugInDir;
				Options.AppendChild(PlugInDir);
			}

			// Save recent file list
			XmlElement recentFiles = ConfigDoc.CreateElement("recent-files");
			// The array length is written as max-size so that Load recreates the same capacity. A
			// null list writes 0, which Load treats as leaving RecentFiles unassigned.
			int maxsize = 0;
			if (NorroTor.GenEdit.Options.RecentFiles != null) 
				maxsize = NorroTor.GenEdit.Options.RecentFiles.Length;
			XmlAttribute attrib = ConfigDoc.CreateAttribute("max-size");
			attrib.Value = maxsize.ToString();
			recentFiles.Attributes.Append(attrib);

			if (NorroTor.GenEdit.Options.RecentFiles != null)
			{
				// Null slots in the array are skipped, so only filled entries are written.
				foreach (string s in NorroTor.GenEdit.Options.RecentFiles) 
					if (s != null)
					{
						XmlElement recentFile = ConfigDoc.CreateElement("recent-file");
						recentFile.InnerText = s;
						recentFiles.AppendChild(recentFile);
					} // if
			} // if
			Options.AppendChild(recentFiles);

			// Save the themes
			XmlElement themelist = ConfigDoc.CreateElement("themes");
			foreach (ColorTheme t in NorroTor.GenEdit.Options.Themes)
			{
				XmlElement theme = ConfigDoc.CreateElement("theme");
				
				// Store name
				XmlElement tmp = ConfigDoc.CreateElement("name");
				tmp.InnerText = t.Name;
				theme.AppendChild(tmp);

				// Store background color
				tmp = ConfigDoc.CreateElement("background-color");
				// Known colors are stored as "N:" plus their name. Other colors are stored by Name
				// alone, which for a color built from ARGB is its hex value, the form Load parses
				// back.
				if (t.BackColor.IsKnownColor) tmp.InnerText = "N:";
				tmp.InnerText += t.BackColor.Name;
				theme.AppendChild(tmp);

				// Store block color
				tmp = ConfigDoc.CreateElement("block-color");
				if (t.BlockColor.IsKnownColor) tmp.InnerText = "N:";
				tmp.InnerText += t.BlockColor.Name;
				theme.AppendChild(tmp);

				// Store line color
				tmp = ConfigDoc.CreateElement("line-color");
				if (t.LineColor.IsKnownColor) tmp.InnerText = "N:";
				tmp.InnerText += t.LineColor.Name;
				theme.AppendChild(tmp);

				themelist.AppendChild(theme);
			}
			// The current theme index is stored as the themes element's active attribute, which
			// Load range-checks on the next start.
			attrib = ConfigDoc.CreateAttribute("active");
			attrib.Value = NorroTor.GenEdit.Options.CurrentTheme.ToString();
			themelist.Attributes.Append(attrib);
			Options.AppendChild(themelist);


			// Save everything
			ConfigDoc.AppendChild(Options);
			// The existing file is overwritten with indented UTF-8, and Close flushes the writer.
			XmlTextWriter writer = new XmlTextWriter(ConfigFile, Encoding.UTF8);
			writer.Formatting = Formatting.Indented;
			ConfigDoc.WriteTo(writer);
			writer.Close();
		}
		#endregion
	}
}
