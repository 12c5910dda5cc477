/*
 * Drives the main program's wizard, options, recent-file list, element manager and about box. It
 * reaches private controls and handlers by name through Host.Get and Host.Call, and answers modal
 * windows inside Host.Dialogs callbacks. Several tests change the shared static Options, and those
 * that change themes put the defaults back before they end. The expected name lists are in load
 * order, so they change whenever a component, file type or editor is added.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NorroTor.GenEdit;
using NorroTor.GenEdit.FileTypes;
using Xunit;

namespace GenEdit.Tests
{
	public class GenEditTests
	{
		public GenEditTests()
		{
			// xUnit builds a new instance for each test, so every test begins after Host.Start.
			Host.Start();
		}

		/// <summary>
		/// Single throws unless exactly one entry has that Name.
		/// </summary>
		private static T Item<T>(ListBox List, string Name) where T : Element
		{
			return List.Items.Cast<T>().Single(E => E.Name == Name);
		}

		[Fact]
		public void StartupLoadsEveryComponentAndListsTheConfigurators()
		{
			Assert.Equal(new[] { "GenEdit", "GenEdit Standard File Types", "GenEdit Hex Editor", "PC Games: Breath of Fire IV", "Console: Sega Genesis", "Console: Nintendo Game Boy Advance" },
				Repository.Components.Select(C => C.Name));
			Assert.Equal(new[] { "Breath of Fire IV (PC) SaveGame", "Gens SaveGame", "Genecyst/KGen SaveGame", "GenEm SaveGame", "Kega Fusion Genesis/Megadrive/32X SaveGame",
				"Generic SRAM Dump", "Generic SRAM Dump (Odd Addresses Only)", "Generic SRAM Dump (Even Addresses Only)", "Generic File" },
				Repository.FileTypes.Select(F => F.Name));
			Assert.Equal(new[] { "SaveGame Editor: Breath Of Fire IV (PC)", "SaveGame Editor: Shining Force I", "SaveGame Editor: Starflight", "SaveGame Editor: Landstalker", "SaveGame Editor: D&D - Warriors Of The Eternal Sun",
				"SaveGame Editor: Final Fantasy Tactics Advance", "SaveGame Editor: Mario & Luigi", "Hex Editor" },
				Repository.Editors.Select(E => E.Name));
			Assert.True(File.Exists(Host.ConfigFile));

			NorroTor.GenEdit.GenEdit G = new NorroTor.GenEdit.GenEdit();
			MenuItem Configs = Host.Get<MenuItem>(G, "mnuOptionConfigs");
			Assert.Equal("Main Program Configuration", Configs.MenuItems[1].Text);
			Assert.False(Host.Get<MenuItem>(G, "mnuOptionConfigDummy").Visible);
			G.Dispose();
		}

		[Fact]
		public void ComponentRejectsAnAssemblyWithoutComponentAttributes()
		{
			// Element's assembly lacks the component attributes, so building a Component from it
			// must throw.
			Assert.ThrowsAny<Exception>(() => new Component(typeof(Element).Assembly));
		}

		[Fact]
		public void VersionsCompareInOrderAndAgainstNull()
		{
			ComponentVersionAttribute Beta = new ComponentVersionAttribute(1, ReleaseState.Beta);
			ComponentVersionAttribute Release = Repository.Components[0].Version;
			ComponentVersionAttribute None = null;
			// Version 1 beta sorts below 1.0 release, and 1 equals 1.0.0. The operators must
			// handle a null operand without throwing, with null equal only to null.
			Assert.True(Beta < Release && Release > Beta && Beta != Release);
			Assert.True(Release == new ComponentVersionAttribute(1, 0, 0));
			Assert.True(Repository.Editors[0].Version != null);
			Assert.False(Release == null);
			Assert.True(None == null);
			Assert.False(None != null);
		}

		[Fact]
		public void WizardLaunchesTheHexEditorAndYesSavesTheEdit()
		{
			string Name = Host.TempFile(2048);
			NorroTor.GenEdit.GenEdit G = new NorroTor.GenEdit.GenEdit();
			Host.Get<RadioButton>(G, "optNewFile").Checked = true;
			Host.Get<TextBox>(G, "txtNewFile").Text = Name;
			Host.Call(G, "NextWizardPage");
			ListBox Types = Host.Get<ListBox>(G, "lstValidFileTypes");
			// Four file types accept a 2048-byte file; the 6272-byte file of the next test gets
			// only two.
			Assert.Equal(4, Types.Items.Count);
			Types.SelectedItem = Item<FileType>(Types, "Generic File");
			Host.Call(G, "NextWizardPage");
			ListBox Editors = Host.Get<ListBox>(G, "lstValidEditors");
			Editors.SelectedItem = Item<Editor>(Editors, "Hex Editor");

			// The editor window opens modally during the third Next, so the callback types into it
			// and closes it.
			Host.Dialogs(() => Host.Call(G, "NextWizardPage"), F =>
			{
				Host.Call(F, "EditorUI_KeyPress", F, new KeyPressEventArgs('7'));
				F.Close();
			});
			Assert.Equal("Editing Complete", Host.Get<Label>(G, "lblTitle").Text);
			// Closing the editor leaves the file untouched; it is already first on the recent
			// list.
			Assert.Equal(0, File.ReadAllBytes(Name)[0]);
			Assert.Equal(Name, Options.RecentFiles[0]);

			Host.Call(G, "NextWizardPage");
			// Next on the save question, with its default answer, writes the edit. Byte 0 holds
			// the typed 7 in its high nibble, 0x70, and the wizard is back on the first page.
			Assert.Equal(0x70, File.ReadAllBytes(Name)[0]);
			Assert.Equal("Select File To Edit", Host.Get<Label>(G, "lblTitle").Text);
			G.Dispose();
		}

		[Fact]
		public void WizardNoLeavesTheFileAndBackReturnsToTheFirstPage()
		{
			string Name = Host.TempFile(6272);
			NorroTor.GenEdit.GenEdit G = new NorroTor.GenEdit.GenEdit();
			Host.Get<RadioButton>(G, "optNewFile").Checked = true;
			Host.Get<TextBox>(G, "txtNewFile").Text = Name;
			Host.Call(G, "NextWizardPage");
			ListBox Types = Host.Get<ListBox>(G, "lstValidFileTypes");
			Assert.Equal(new[] { "Breath of Fire IV (PC) SaveGame", "Generic File" }, Types.Items.Cast<FileType>().Select(F => F.Name));
			Host.Call(G, "NextWizardPage");
			// The Breath of Fire IV editor refuses the save, so only the hex editor is offered.
			Assert.Equal(new[] { "Hex Editor" }, Host.Get<ListBox>(G, "lstValidEditors").Items.Cast<Editor>().Select(E => E.Name));
			Host.Call(G, "PreviousWizardPage");
			Host.Call(G, "PreviousWizardPage");
			Assert.Equal("Select File To Edit", Host.Get<Label>(G, "lblTitle").Text);
			Assert.Equal(Name, Host.Get<TextBox>(G, "txtNewFile").Text);
			// Going back keeps the name, and no file type tried on the second page stays
			// connected.
			Assert.All(Types.Items.Cast<FileType>(), F => Assert.False(F.OK));

			Host.Call(G, "NextWizardPage");
			Host.Call(G, "NextWizardPage");
			Host.Dialogs(() => Host.Call(G, "NextWizardPage"), F =>
			{
				Host.Call(F, "EditorUI_KeyPress", F, new KeyPressEventArgs('F'));
				F.Close();
			});
			Host.Get<RadioButton>(G, "optNo").Checked = true;
			// Answering No discards the typed F, so byte 0 stays 0.
			Host.Call(G, "NextWizardPage");
			Assert.Equal(0, File.ReadAllBytes(Name)[0]);
			G.Dispose();
		}

		[Fact]
		public void WizardRefusesAnEmptyNameAndAFileNoTypeAccepts()
		{
			NorroTor.GenEdit.GenEdit G = new NorroTor.GenEdit.GenEdit();
			Host.Get<RadioButton>(G, "optNewFile").Checked = true;
			// Host.Dialogs returns the texts of the message boxes shown; an empty name raises
			// exactly one, and the page stays.
			Assert.Equal(new[] { "File name missing" }, Host.Dialogs(() => Host.Call(G, "NextWizardPage")));
			Assert.Equal("Select File To Edit", Host.Get<Label>(G, "lblTitle").Text);

			Host.Get<TextBox>(G, "txtNewFile").Text = Path.Combine(Path.GetTempPath(), "no such file");
			Host.Call(G, "NextWizardPage");
			Assert.Equal("Unfortunately, there are no file types registered that support this file.", Host.Get<Label>(G, "lblValidFileTypes").Text);
			// A missing file matches no file type, so the page says so and Forward stays disabled.
			Assert.False(Host.Get<Button>(G, "btnForward").Enabled);
			G.Dispose();
		}

		[Fact]
		public void DeletingARecentFileKeepsTheWizardGoing()
		{
			Options.RecentFiles = new[] { "a", "b", "c", null };
			NorroTor.GenEdit.GenEdit G = new NorroTor.GenEdit.GenEdit();
			ListBox Recent = Host.Get<ListBox>(G, "lstRecentFiles");
			Assert.Equal("a", Recent.SelectedItem);
			// Deleting the selected entry, confirmed with Yes, shifts the rest up and pads the end
			// with null, keeping the list's length. The selection then moves to the next name.
			Host.Dialogs(() => Host.Call(G, "lstRecentFiles_KeyDown", Recent, new KeyEventArgs(Keys.Delete)), F => F.DialogResult = DialogResult.Yes);
			Assert.Equal(new[] { "b", "c", null, null }, Options.RecentFiles);
			Assert.Equal("b", Recent.SelectedItem);
			Assert.True(Host.Get<Button>(G, "btnForward").Enabled);
			G.Dispose();
		}

		[Fact]
		public void RecentFilesPutTheNewestFirstWithinTheSize()
		{
			Options.RecentFiles = new[] { "a", "b", "c" };
			Options.AddRecentFile("d");
			// With a size of 3, adding d pushes c off the end.
			Assert.Equal(new[] { "d", "a", "b" }, Options.RecentFiles);
			Options.AddRecentFile("b");
			// Adding a name already listed moves it to the front instead of adding it again.
			Assert.Equal(new[] { "b", "d", "a" }, Options.RecentFiles);
		}

		[Fact]
		public void SettingsSurviveARestart()
		{
			Configurator Config = Repository.Configurators.OfType<MainConfigurator>().Single();
			Options.RecentFiles = new[] { "x", "y", null };
			Options.PlugInDir = Path.GetTempPath();
			Options.Themes.Add(new ColorTheme("Mine", Color.FromArgb(0x11, 0x22, 0x33), Color.Red, Color.Blue));
			Options.CurrentTheme = Options.Themes.Count - 1;
			Config.Save();

			Options.RecentFiles = null;
			Options.PlugInDir = null;
			Options.Themes = null;
			// The values are cleared first, so only Load can bring them back.
			Config.Load();
			Assert.Equal(new[] { "x", "y", null }, Options.RecentFiles);
			Assert.Equal(Path.GetTempPath(), Options.PlugInDir);
			ColorTheme Mine = (ColorTheme)Options.Themes[Options.CurrentTheme];
			Assert.Equal("Mine", Mine.Name);
			// BackColor is compared by ToArgb because Color equality also weighs how the color was
			// made, not just its ARGB value.
			Assert.Equal(Color.FromArgb(0x11, 0x22, 0x33).ToArgb(), Mine.BackColor.ToArgb());
			Assert.Equal(Color.Red, Mine.BlockColor);

			// The defaults go back into the saved configuration for later runs.
			Options.PlugInDir = null;
			Options.Themes = Options.CreateDefaultThemes();
			Options.CurrentTheme = 0;
			Config.Save();
		}

		[Fact]
		public void OptionsOkAppliesTheThemeAndCancelDiscardsIt()
		{
			Configurator Config = Repository.Configurators.OfType<MainConfigurator>().Single();
			Options.Themes = Options.CreateDefaultThemes();
			Options.CurrentTheme = 0;
			NorroTor.GenEdit.GenEdit G = new NorroTor.GenEdit.GenEdit();
			Host.Dialogs(() => Config.ShowDialog(G), F =>
			{
				Host.Get<ListBox>(F, "lstThemes").SelectedIndex = 3;
				F.DialogResult = DialogResult.Cancel;
			});
			// Cancel drops the theme chosen in the dialog.
			Assert.Equal(0, Options.CurrentTheme);
			Host.Dialogs(() => Config.ShowDialog(G), F =>
			{
				Host.Get<ListBox>(F, "lstThemes").SelectedIndex = 3;
				F.DialogResult = DialogResult.OK;
			});
			Assert.Equal(3, Options.CurrentTheme);
			// OK makes theme 3 current and recolors the open main window.
			Assert.Equal(Color.AliceBlue, G.BackColor);
			// Edits after Apply stay in the dialog until OK, so Cancel drops them.
			Host.Dialogs(() => Config.ShowDialog(G), F =>
			{
				Host.Call(F, "btnApply_Click", F, EventArgs.Empty);
				((ColorTheme)Host.Get<ListBox>(F, "lstThemes").SelectedItem).BackColor = Color.Red;
				F.DialogResult = DialogResult.Cancel;
			});
			Assert.Equal(Color.AliceBlue, ((ColorTheme)Options.Themes[3]).BackColor);
			Options.CurrentTheme = 0;
			G.Dispose();
		}

		[Fact]
		public void OptionsResetListsTheDefaultThemes()
		{
			Options.Themes = Options.CreateDefaultThemes();
			Options.Themes.RemoveAt(3);
			MainConfigWindow W = new MainConfigWindow();
			Host.Call(W, "btnResetThemes_Click", W, EventArgs.Empty);
			W.ApplySettings();
			// Reset followed by ApplySettings restores all four default themes in order, including
			// the one removed.
			Assert.Equal(new[] { "Windows", "Peach", "Lily The Pink", "Blues" }, Options.Themes.Cast<ColorTheme>().Select(T => T.Name));
			W.Dispose();
		}

		[Fact]
		public void ClearingTheRecentListWorksWhenItsSizeAlsoChanges()
		{
			Options.RecentFiles = new[] { "a", "b", "c" };
			MainConfigWindow W = new MainConfigWindow();
			Host.Get<NumericUpDown>(W, "numRecentSize").Value = 5;
			Host.Call(W, "btnClearRecent_Click", W, EventArgs.Empty);
			W.ApplySettings();
			// The clear and the size change both take effect: five empty entries.
			Assert.Equal(new string[5], Options.RecentFiles);
			W.Dispose();
		}

		[Fact]
		public void ElementManagerShowsEachAssemblyWithItsElements()
		{
			ElementManager M = new ElementManager();
			TreeView Tree = Host.Get<TreeView>(M, "tvElements");
			Assert.True(Tree.Scrollable);
			TreeNode Hex = Tree.Nodes.Cast<TreeNode>().Single(N => N.Text == "GenEdit Hex Editor");
			Assert.Equal(new[] { "Editors" }, Hex.Nodes.Cast<TreeNode>().Select(N => N.Text));
			TreeNode Element = Hex.Nodes[0].Nodes[0];
			Assert.Equal("Hex Editor", Element.Text);
			// AfterSelect is called by hand with the hex editor's node to fill the info group.
			Host.Call(M, "tvElements_AfterSelect", Tree, new TreeViewEventArgs(Element));
			Assert.Contains("0x0002FFF0", Host.Get<GroupBox>(M, "grpInfo").Controls.Cast<Control>().Select(C => C.Text));
			M.Dispose();
		}

		[Fact]
		public void AboutShowsNameVersionAndIcon()
		{
			AboutBox A = new AboutBox();
			// The label starts with the product name and the assembly version.
			Assert.StartsWith("GenEdit 1.0.0.0", Host.Get<Label>(A, "lblAbout").Text);
			Assert.NotNull(Host.Get<PictureBox>(A, "picAbout").Image);
			A.Dispose();
		}
	}
}
