/*
 * Runs a four-step wizard: pick a file, pick a file type that accepts it, pick an editor that
 * accepts that file type, then choose whether to save. Main loads components into Repository from
 * the executable, the core file-type assembly and the plug-in directory, and runs the
 * configurators. It then shows the form and saves the configurators once the form closes.
 * EnterState and LeaveState each show or hide one panel and set the title and buttons;
 * NextWizardPage and PreviousWizardPage pair them and dispatch on WizardState. Every FileType and
 * Editor whose Connect succeeds is kept in a list and must be disconnected when the wizard moves
 * past it. The theme colours and the recent-file list are refreshed through Options change events.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace NorroTor.GenEdit
{
  /// <summary>
  /// Summary description for GenEdit.
  /// </summary>
	public class GenEdit : System.Windows.Forms.Form
	{
    private System.Windows.Forms.MainMenu mnuGenEdit;
    private System.Windows.Forms.MenuItem mnuOptions;
    private System.Windows.Forms.MenuItem mnuOptionsElements;
    private System.Windows.Forms.Panel pnlTop;
    private System.Windows.Forms.Panel pnlChooseFile;
    private System.Windows.Forms.Panel pnlChooseFileType;
    private System.Windows.Forms.Panel pnlChooseEditor;
    private System.Windows.Forms.Panel pnlEditingDone;
    private System.Windows.Forms.Panel pnlBottom;
    private System.Windows.Forms.Button btnForward;
    private System.Windows.Forms.Button btnBack;
    private System.Windows.Forms.RadioButton optNewFile;
    private System.Windows.Forms.RadioButton optRecentFile;
    private System.Windows.Forms.ListBox lstRecentFiles;
    private System.Windows.Forms.TextBox txtNewFile;
    private System.Windows.Forms.Button btnBrowseFile;
    private System.Windows.Forms.OpenFileDialog dlgOpenFile;
    private System.Windows.Forms.Label lblTitle;
    private System.Windows.Forms.CheckBox chkReadOnly;
    private System.Windows.Forms.MenuItem mnuHelp;
    private System.Windows.Forms.MenuItem mnuHelpAbout;
    private System.Windows.Forms.MenuItem mnuOptionConfigs;
    private System.Windows.Forms.MenuItem mnuOptionConfigDummy;
    private System.Windows.Forms.Label lblValidFileTypes;
    private System.Windows.Forms.ListBox lstValidFileTypes;
    private System.Windows.Forms.ListBox lstValidEditors;
    private System.Windows.Forms.Label lblValidEditors;
    private System.Windows.Forms.Label lblEditingDone;
    private System.Windows.Forms.RadioButton optYes;
    private System.Windows.Forms.RadioButton optNo;
		/// <summary>
		/// Stays null until AdjustColors finds Options.Themes; both paint handlers draw nothing
		/// while it is null.
		/// </summary>
		private ColorTheme Theme;
    /// <summary>
    /// Set only at the end of EnterState, so it always names the panel that is currently shown.
    /// </summary>
    private WizardStates WizardState;

    private System.ComponentModel.Container components = null;

		public GenEdit()
		{
      InitializeComponent();

      // Fill in the menu items for the configurators
      foreach (Configurator c in Repository.Configurators)
      {
        // Each item is appended after the "(None Loaded)" stub, so its index in this menu is its
        // position in Repository.Configurators plus one; ConfiguratorMenuClick relies on that
        // offset.
        mnuOptionConfigs.MenuItems.Add(new MenuItem(c.Name, new System.EventHandler(ConfiguratorMenuClick)));
      }

      // Hide the stub item if we have at least one configurator
      if (this.mnuOptionConfigs.MenuItems.Count > 1)
      {
        // The stub still counts in MenuItems, so a count above one means at least one configurator
        // was added.
        this.mnuOptionConfigDummy.Visible = false;
      }

      Options.CurrentThemeChanged += new Options.SettingChangedHandler(AdjustColors);
      Options.RecentFilesChanged += new Options.SettingChangedHandler(LoadRecentFiles);

      // Applies the current theme once now; later changes arrive through the CurrentThemeChanged
      // handler above.
      this.AdjustColors();

      // Reset true fills the recent-file list and selects the default source.
      this.EnterState(WizardStates.ChooseFile, true);
		}

    /// <summary>
    /// Recolours only the direct children of the four wizard panels, skipping the top and bottom
    /// bars and every button, then repaints so the gradient bars pick up the new theme.
    /// </summary>
    private void AdjustColors()
    {
      // Options not done, yet!
      if (Options.Themes == null)
      {
        return;
      }

      // Theme is looked up by the current theme key, and the controls are recoloured from it.
      this.Theme = Options.Themes[Options.CurrentTheme] as ColorTheme;

      this.BackColor = this.Theme.BackColor;

      foreach (Control c in this.Controls)
      {
        // Don't set the colors on the main panes
        if (c is Panel && c != this.pnlTop && c != this.pnlBottom)
        {
          foreach (Control cc in c.Controls)
          {
            // Skip the buttons
            if (cc is Button)
            {
              continue;
            }

            cc.BackColor = this.Theme.BackColor;
          }
        }
      }

      this.Refresh();
    }

    /// <summary>
    /// Rebuilds the list from Options.RecentFiles and skips null entries. When the list ends up
    /// empty, the Recent File option is disabled and the check moves to New File, so the wizard
    /// never reads a path from an empty list.
    /// </summary>
    private void LoadRecentFiles()
    {
      this.lstRecentFiles.Items.Clear();

      if (Options.RecentFiles != null)
      {
        foreach (string s in Options.RecentFiles)
        {
          if (s != null)
          {
            this.lstRecentFiles.Items.Add(s);
          }
        }
      }

      this.optRecentFile.Enabled = !(this.lstRecentFiles.Items.Count == 0);

      if (!this.optRecentFile.Enabled && this.optRecentFile.Checked)
      {
        this.optNewFile.Checked = true;
        this.optRecentFile.Checked = false;
      }
    }

    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    public static int Main(string[] Args)
    {
      // Set up the main executable's icon
      Icon MainIcon = new Icon(typeof(GenEdit), "GenEdit.ico");

      // One icon instance is shared by the main form, every Editor and every Configurator window.
      Editor.Icon = MainIcon;
      Configurator.Icon = MainIcon;

      // The main executable is also a component
      Repository.LoadComponent(Application.ExecutablePath);

      // Load the core FileType PlugIn
      string CorePlugIn = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "GenEdit.FileTypes.dll");
      // A missing core assembly only produces a warning, and start-up goes on with whatever else
      // loads.
      if (File.Exists(CorePlugIn))
      {
        Repository.LoadComponent(CorePlugIn);
      }
      else
      {
        MessageBox.Show(null, "Could not find the standard file type handlers - this may prevent some plugins from functioning.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }

      // Collect all of the elements out of the assemblies
      Repository.GatherElements();

      // Initialize the configurators
      foreach (Configurator c in Repository.Configurators)
      {
        // After each GatherElements pass, every configurator in Repository is loaded and then
        // saved straight away. Those found in the first pass therefore go through this cycle
        // twice.
        c.Load();
        c.Save();
      }

      // Now load the DLL PlugIns
      string PlugInDir = Options.PlugInDir;

      // Load the default location if no value is in the config file
      if (PlugInDir == null)
      {
        // With no configured directory, the fallback is a PlugIns folder next to the executable.
        PlugInDir = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "PlugIns");
      }
      
      if (Directory.Exists(PlugInDir))
      {
        // Only files with the .element extension are loaded; a missing directory simply loads no
        // plug-ins.
        foreach (string s in Directory.GetFiles(PlugInDir, "*.element"))
        {
          Repository.LoadComponent(s);
        }
      }

      // Collect all of the elements out of the plugins
      Repository.GatherElements();

      // Initialize the configurators
      foreach (Configurator c in Repository.Configurators)
      {
        c.Load();
        c.Save();
      }


      // The form is created only after all components are gathered, because its constructor builds
      // the configurator menu from Repository.
      GenEdit g = new GenEdit();

      g.Icon = MainIcon;

      // Run the actual program.
      Application.Run(g);

      // Make all Configurators flush their settings.
      foreach (Configurator c in Repository.Configurators)
      {
        // Application.Run returns once the main form closes; only then are the settings written
        // back.
        c.Save();
      }

      return 0;
    }

    /// <summary>
    /// Listed in forward order: Next moves ChooseFile to ChooseFileType to ChooseEditor to
    /// EditingDone, and from there back to ChooseFile.
    /// </summary>
    private enum WizardStates
    {
      ChooseFile,
      ChooseFileType,
      ChooseEditor,
      EditingDone
    };

    /// <summary>
    /// Hides and disables the panel for State. The two states that relabel the forward button
    /// restore its "Next" text here, so the next state starts from the default.
    /// </summary>
    private void LeaveState(WizardStates State)
    {
      switch (State)
      {
          default:
          {
            // Do nothing.
            break;
          }

          case WizardStates.ChooseFile:
          {
            this.pnlChooseFile.Visible = false;
            this.pnlChooseFile.Enabled = false;
            break;
          }

          case WizardStates.ChooseFileType:
          {
            this.pnlChooseFileType.Visible = false;
            this.pnlChooseFileType.Enabled = false;
            break;
          }

          case WizardStates.ChooseEditor:
          {
            this.pnlChooseEditor.Visible = false;
            this.pnlChooseEditor.Enabled = false;

            // Reset the forward button to the default.
            this.btnForward.Text = "&Next >>";
            break;
          }

          case WizardStates.EditingDone:
          {
            this.pnlEditingDone.Visible = false;
            this.pnlEditingDone.Enabled = false;

            // Reset the forward button to the default.
            this.btnForward.Text = "&Next >>";
            break;
          }
      }
    }

    /// <summary>
    /// Reset true rebuilds the state's contents (defaults, probed lists, prompts). Reset false only
    /// shows the panel again with what it held before; Back and a failed save use that.
    /// </summary>
    private void EnterState(WizardStates State, bool Reset)
    {
      switch (State)
      {
          default:
          {
            // Do nothing!
            break;
          }

      
          case WizardStates.ChooseFile:
          {
            this.lblTitle.Text = "Select File To Edit";

            this.btnBack.Enabled = false;
            this.btnForward.Enabled = true;

            if (Reset)
            {
              // Unchecking and then rechecking makes CheckedChanged fire even when New File is
              // already checked, so the browse button and the recent list get their enabled states
              // synced.
              this.optNewFile.Checked = false;
              this.optNewFile.Checked = true;

              this.txtNewFile.Clear();

              this.chkReadOnly.Checked = false;

              LoadRecentFiles();

              // Make sure the correct list item is selected
              if (this.lstRecentFiles.Items.Count > 0)
              {
                this.optRecentFile.Checked = true;
                this.lstRecentFiles.SelectedIndex = 0;
              }
            }


            this.pnlChooseFile.Visible = true;
            this.pnlChooseFile.Enabled = true;

            break;
          }

          case WizardStates.ChooseFileType:
          {
            this.lblTitle.Text = "Select File Format";

            this.btnBack.Enabled = true;
            this.btnForward.Enabled = true;

            // Figure out what file extensions are valid for each FileType.
            if (Reset)
            {
              // Forward stays off until at least one file type accepts the file.
              this.btnForward.Enabled = false;

              this.lstValidFileTypes.Visible = false;
              this.lstValidFileTypes.Items.Clear();
              this.lblValidFileTypes.Text = "Determining applicable file types - please wait...";
            }

            this.pnlChooseFileType.Visible = true;
            this.pnlChooseFileType.Enabled = true;

            if (Reset)
            {
              // This should enable the forward button if appropriate or
              //  set the OK, Unsupported label if not.
              string ResourceName = this.txtNewFile.Text;

              // The path comes from the text box when New File is checked, otherwise from the
              // selected recent entry.
              if (!this.optNewFile.Checked)
              {
                ResourceName = this.lstRecentFiles.SelectedItem as string;
              }

              // Each FileType's Connect gets the path and the read-only flag. Types that return
              // true are listed and stay connected until NextWizardPage or PreviousWizardPage
              // disconnects them.
              foreach (FileType f in Repository.FileTypes)
              {
                if (f.Connect(ResourceName, this.chkReadOnly.Checked))
                {
                  this.lstValidFileTypes.Items.Add(f);
                }
              }

              if (this.lstValidFileTypes.Items.Count == 0)
              {
                this.lblValidFileTypes.Text = "Unfortunately, there are no file types registered that support this file.";
              }
              else
              {
                this.lblValidFileTypes.Text = "The following file types support this file:";
                this.lstValidFileTypes.Visible = true;
                // Preselecting the first match guarantees that ChooseEditor has a SelectedItem to
                // probe editors with.
                this.lstValidFileTypes.SelectedIndex = 0;
                this.btnForward.Enabled = true;
              }
            }

            break;
          }

          case WizardStates.ChooseEditor:
          {
            this.lblTitle.Text = "Select Editing Engine";

            this.btnBack.Enabled = true;
            this.btnForward.Enabled = true;
            // The label becomes "Launch" because the next forward step opens the editor;
            // LeaveState puts "Next" back.
            this.btnForward.Text = "&Launch";

            // Figure out what editors are valid for the selected FileType.
            if (Reset)
            {
              this.btnForward.Enabled = false;

              this.lstValidEditors.Visible = false;
              this.lstValidEditors.Items.Clear();
              this.lblValidEditors.Text = "Determining applicable editors - please wait...";
            }


            this.pnlChooseEditor.Visible = true;
            this.pnlChooseEditor.Enabled = true;

            if (Reset)
            {
              // This should enable the forward button if appropriate or
              //  set the OK, Unsupported label if not.
              FileType f = this.lstValidFileTypes.SelectedItem as FileType;

              foreach (Editor e in Repository.Editors)
              {
                if (e.Connect(f))
                {
                  this.lstValidEditors.Items.Add(e);
                }
              }

              if (this.lstValidEditors.Items.Count == 0)
              {
                this.lblValidEditors.Text = "Unfortunately, there are no editors registered that support this file using the given file type.";
              }
              else
              {
                this.lblValidEditors.Text = "The following editors support this file using the given file type:";

                this.lstValidEditors.Visible = true;
                this.lstValidEditors.SelectedIndex = 0;

                this.btnForward.Enabled = true;
              }
            }

            break;
          }

          case WizardStates.EditingDone:
          {
            this.lblTitle.Text = "Editing Complete";

            // Back is off because the editor has already closed; this state can only go forward.
            this.btnBack.Enabled = false;
            this.btnForward.Enabled = true;
            this.btnForward.Text = "&Done";

            if (Reset)
            {
              this.lblEditingDone.Text = "Editing is complete.";

              // A read-only session hides the save choice, and NextWizardPage checks chkReadOnly
              // before it reads optYes.
              if (this.chkReadOnly.Checked)
              {
                this.optYes.Visible = false;
                this.optNo.Visible = false;
              }
              else
              {
                this.lblEditingDone.Text += " Do you want to save changes (if any)?";

                this.optYes.Visible = true;
                this.optYes.Checked = true;

                this.optNo.Visible = true;
                this.optNo.Checked = false;
              }
            }

            this.pnlEditingDone.Visible = true;
            this.pnlEditingDone.Enabled = true;

            break;
          }
      }

      this.WizardState = State;
    }


    /// <summary>
    /// Each forward step leaves the current state and enters the next one with Reset true, so every
    /// page is rebuilt from the latest choices.
    /// </summary>
    private void NextWizardPage()
    {
      switch (this.WizardState)
      {
          default:
          {
            break;
          }

          case WizardStates.ChooseFile:
          {
            // Stupid special cases such as having the New text box blank and it being selected as the source of the file.
            if (this.optNewFile.Checked && this.txtNewFile.Text == string.Empty)
            {
              MessageBox.Show(this, "Please enter a file name.", "File name missing", MessageBoxButtons.OK, MessageBoxIcon.Warning);
              return;
            }

            this.LeaveState(WizardStates.ChooseFile);
            this.EnterState(WizardStates.ChooseFileType, true);
            break;
          }

          case WizardStates.ChooseFileType:
          {
            this.LeaveState(WizardStates.ChooseFileType);
            this.EnterState(WizardStates.ChooseEditor, true);
            break;
          }

          case WizardStates.ChooseEditor:
          {
            // From here on, only the selected editor and the selected file type stay connected;
            // every other listed item is disconnected.
            this.LeaveState(WizardStates.ChooseEditor);

            //
            // Disconnect all but the selected items!
            //
            for (int i = 0; i < this.lstValidEditors.Items.Count; i++)
            {
              if (i != this.lstValidEditors.SelectedIndex)
              {
                Editor editor = this.lstValidEditors.Items[i] as Editor;
                editor.Disconnect();
              }
             }

            for (int i = 0; i < this.lstValidFileTypes.Items.Count; i++)
            {
              if (i != this.lstValidFileTypes.SelectedIndex)
              {
                FileType fileType = this.lstValidFileTypes.Items[i] as FileType;
                fileType.Disconnect();
              }
            }

            // The wizard hides while the editor runs modally with this form as owner. The editor
            // is disconnected as soon as its dialog returns.
            this.Hide();

            // All set - save off the source info and get out of here!
            Editor SelectedEditor = this.lstValidEditors.SelectedItem as Editor;
            SelectedEditor.ShowDialog(this);
            SelectedEditor.Disconnect();

            // The EditingDone panel is built before the form reappears, so it never shows the old
            // page.
            this.EnterState(WizardStates.EditingDone, true);
            this.Show();
            this.Select();

            // Add the filename to the recent file option
            if (this.optNewFile.Checked)
            {
              // The path is added to the history only after editing finishes, whichever source
              // supplied it.
              Options.AddRecentFile(this.txtNewFile.Text);
            }
            else
            {
              Options.AddRecentFile(this.lstRecentFiles.SelectedItem as string);
            }

            break;
          }

          case WizardStates.EditingDone:
          {
            this.LeaveState(WizardStates.EditingDone);

            // Update the FileType if necessary and get out of here!
            FileType f = this.lstValidFileTypes.SelectedItem as FileType;
            // A save runs only when a file type is selected, the file was not opened read-only,
            // and Yes is chosen.
            if (f != null && this.chkReadOnly.Checked == false && this.optYes.Checked)
            {
              if (!f.Update())
              {
                MessageBox.Show(this, "Updating the datafile failed.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // After a failed save the panel comes back with Reset false, so the Yes/No choice
                // is kept and the user can retry or pick No.
                this.EnterState(WizardStates.EditingDone, false);
                return;
              }
            }

            f.Disconnect();
            // The cycle restarts with a fresh first page.
            this.EnterState(WizardStates.ChooseFile, true);
            break;
          }
      }
    }

    /// <summary>
    /// ChooseFile and EditingDone have no case because Back is disabled in both, so the call does
    /// nothing there.
    /// </summary>
    private void PreviousWizardPage()
    {
      switch (this.WizardState)
      {
          default:
          {
            break;
          }


          case WizardStates.ChooseFileType:
          {
            // Disconnect all of the FileTypes
            this.LeaveState(WizardStates.ChooseFileType);

            // Every listed file type was connected while probing, so all of them are released
            // before returning to the file page. Reset false keeps the user's file choice.
            foreach (FileType f in this.lstValidFileTypes.Items)
            {
              f.Disconnect();
            }

            this.EnterState(WizardStates.ChooseFile, false);
            break;
          }

          case WizardStates.ChooseEditor:
          {
            this.LeaveState(WizardStates.ChooseEditor);

            // Disconnect all of the Editors
            foreach (Editor e in this.lstValidEditors.Items)
            {
              e.Disconnect();
            }

            this.EnterState(WizardStates.ChooseFileType, false);
            break;
          }
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if ( disposing )
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Windows Form Designer supports.
    /// </summary>
    private void InitializeComponent()
    {
      this.mnuGenEdit = new System.Windows.Forms.MainMenu();
      this.mnuOptions = new System.Windows.Forms.MenuItem();
      this.mnuOptionConfigs = new System.Windows.Forms.MenuItem();
      this.mnuOptionConfigDummy = new System.Windows.Forms.MenuItem();
      this.mnuOptionsElements = new System.Windows.Forms.MenuItem();
      this.mnuHelp = new System.Windows.Forms.MenuItem();
      this.mnuHelpAbout = new System.Windows.Forms.MenuItem();
      this.lblTitle = new System.Windows.Forms.Label();
      this.chkReadOnly = new System.Windows.Forms.CheckBox();
      this.btnBrowseFile = new System.Windows.Forms.Button();
      this.txtNewFile = new System.Windows.Forms.TextBox();
      this.lstRecentFiles = new System.Windows.Forms.ListBox();
      this.optRecentFile = new System.Windows.Forms.RadioButton();
      this.optNewFile = new System.Windows.Forms.RadioButton();
      this.lstValidFileTypes = new System.Windows.Forms.ListBox();
      this.lblValidFileTypes = new System.Windows.Forms.Label();
      this.lstValidEditors = new System.Windows.Forms.ListBox();
      this.lblValidEditors = new System.Windows.Forms.Label();
      this.btnBack = new System.Windows.Forms.Button();
      this.btnForward = new System.Windows.Forms.Button();
      this.dlgOpenFile = new System.Windows.Forms.OpenFileDialog();
      this.pnlTop = new System.Windows.Forms.Panel();
      this.pnlChooseFile = new System.Windows.Forms.Panel();
      this.pnlChooseFileType = new System.Windows.Forms.Panel();
      this.pnlChooseEditor = new System.Windows.Forms.Panel();
      this.pnlEditingDone = new System.Windows.Forms.Panel();
      this.optNo = new System.Windows.Forms.RadioButton();
      this.optYes = new System.Windows.Forms.RadioButton();
      this.lblEditingDone = new System.Windows.Forms.Label();
      this.pnlBottom = new System.Windows.Forms.Panel();
      this.pnlTop.SuspendLayout();
      this.pnlChooseFile.SuspendLayout();
      this.pnlChooseFileType.SuspendLayout();
      this.pnlChooseEditor.SuspendLayout();
      this.pnlEditingDone.SuspendLayout();
      this.pnlBottom.SuspendLayout();
      this.SuspendLayout();
      // 
      // mnuGenEdit
      // 
      this.mnuGenEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                               this.mnuOptions,
                                                                               this.mnuHelp});
      // 
      // mnuOptions
      // 
      this.mnuOptions.Index = 0;
      this.mnuOptions.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                               this.mnuOptionConfigs,
                                                                               this.mnuOptionsElements});
      this.mnuOptions.Text = "&Options";
      // 
      // mnuOptionConfigs
      // 
      this.mnuOptionConfigs.Index = 0;
      this.mnuOptionConfigs.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                     this.mnuOptionConfigDummy});
      this.mnuOptionConfigs.Text = "&Configurators";
      // 
      // mnuOptionConfigDummy
      // 
      this.mnuOptionConfigDummy.Enabled = false;
      this.mnuOptionConfigDummy.Index = 0;
      this.mnuOptionConfigDummy.Text = "(None Loaded)";
      // 
      // mnuOptionsElements
      // 
      this.mnuOptionsElements.Index = 1;
      this.mnuOptionsElements.Text = "&Elements...";
      this.mnuOptionsElements.Click += new System.EventHandler(this.mnuOptionsElements_Click);
      // 
      // mnuHelp
      // 
      this.mnuHelp.Index = 1;
      this.mnuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                            this.mnuHelpAbout});
      this.mnuHelp.Text = "&Help";
      // 
      // mnuHelpAbout
      // 
      this.mnuHelpAbout.Index = 0;
      this.mnuHelpAbout.Text = "&About GenEdit...";
      this.mnuHelpAbout.Click += new System.EventHandler(this.mnuHelpAbout_Click);
      // 
      // lblTitle
      // 
      this.lblTitle.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
      this.lblTitle.BackColor = System.Drawing.Color.Transparent;
      this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
      this.lblTitle.Location = new System.Drawing.Point(16, 4);
      this.lblTitle.Name = "lblTitle";
      this.lblTitle.Size = new System.Drawing.Size(560, 40);
      this.lblTitle.TabIndex = 0;
      // 
      // chkReadOnly
      // 
      this.chkReadOnly.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
      this.chkReadOnly.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.chkReadOnly.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.chkReadOnly.Location = new System.Drawing.Point(448, 192);
      this.chkReadOnly.Name = "chkReadOnly";
      this.chkReadOnly.Size = new System.Drawing.Size(120, 24);
      this.chkReadOnly.TabIndex = 5;
      this.chkReadOnly.Text = "Open File Read-Only";
      // 
      // btnBrowseFile
      // 
      this.btnBrowseFile.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
      this.btnBrowseFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnBrowseFile.Location = new System.Drawing.Point(544, 80);
      this.btnBrowseFile.Name = "btnBrowseFile";
      this.btnBrowseFile.Size = new System.Drawing.Size(24, 21);
      this.btnBrowseFile.TabIndex = 3;
      this.btnBrowseFile.Text = "...";
      this.btnBrowseFile.Click += new System.EventHandler(this.btnBrowseFile_Click);
      // 
      // txtNewFile
      // 
      this.txtNewFile.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
      this.txtNewFile.Location = new System.Drawing.Point(120, 80);
      this.txtNewFile.Name = "txtNewFile";
      this.txtNewFile.Size = new System.Drawing.Size(424, 20);
      this.txtNewFile.TabIndex = 2;
      this.txtNewFile.Text = "";
      // 
      // lstRecentFiles
      // 
      this.lstRecentFiles.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
      this.lstRecentFiles.Location = new System.Drawing.Point(120, 112);
      this.lstRecentFiles.Name = "lstRecentFiles";
      this.lstRecentFiles.Size = new System.Drawing.Size(448, 69);
      this.lstRecentFiles.TabIndex = 4;
      this.lstRecentFiles.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstRecentFiles_KeyDown);
      // 
      // optRecentFile
      // 
      this.optRecentFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.optRecentFile.Location = new System.Drawing.Point(24, 112);
      this.optRecentFile.Name = "optRecentFile";
      this.optRecentFile.Size = new System.Drawing.Size(96, 16);
      this.optRecentFile.TabIndex = 1;
      this.optRecentFile.Text = "Recent File:";
      // 
      // optNewFile
      // 
      this.optNewFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.optNewFile.Location = new System.Drawing.Point(24, 80);
      this.optNewFile.Name = "optNewFile";
      this.optNewFile.Size = new System.Drawing.Size(96, 24);
      this.optNewFile.TabIndex = 1;
      this.optNewFile.Text = "New File:";
      this.optNewFile.CheckedChanged += new System.EventHandler(this.optNewFile_CheckedChanged);
      // 
      // lstValidFileTypes
      // 
      this.lstValidFileTypes.DisplayMember = "NameAndVersion";
      this.lstValidFileTypes.Location = new System.Drawing.Point(152, 88);
      this.lstValidFileTypes.Name = "lstValidFileTypes";
      this.lstValidFileTypes.Size = new System.Drawing.Size(280, 121);
      this.lstValidFileTypes.TabIndex = 1;
      // 
      // lblValidFileTypes
      // 
      this.lblValidFileTypes.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.lblValidFileTypes.Location = new System.Drawing.Point(24, 64);
      this.lblValidFileTypes.Name = "lblValidFileTypes";
      this.lblValidFileTypes.Size = new System.Drawing.Size(536, 24);
      this.lblValidFileTypes.TabIndex = 0;
      // 
      // lstValidEditors
      // 
      this.lstValidEditors.DisplayMember = "NameAndVersion";
      this.lstValidEditors.Location = new System.Drawing.Point(152, 88);
      this.lstValidEditors.Name = "lstValidEditors";
      this.lstValidEditors.Size = new System.Drawing.Size(280, 121);
      this.lstValidEditors.TabIndex = 1;
      // 
      // lblValidEditors
      // 
      this.lblValidEditors.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.lblValidEditors.Location = new System.Drawing.Point(24, 64);
      this.lblValidEditors.Name = "lblValidEditors";
      this.lblValidEditors.Size = new System.Drawing.Size(536, 24);
      this.lblValidEditors.TabIndex = 0;
      // 
      // btnBack
      // 
      this.btnBack.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
      this.btnBack.BackColor = System.Drawing.SystemColors.Control;
      this.btnBack.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnBack.Location = new System.Drawing.Point(428, 4);
      this.btnBack.Name = "btnBack";
      this.btnBack.Size = new System.Drawing.Size(72, 24);
      this.btnBack.TabIndex = 100;
      this.btnBack.Text = "<< &Back";
      this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
      // 
      // btnForward
      // 
      this.btnForward.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
      this.btnForward.BackColor = System.Drawing.SystemColors.Control;
      this.btnForward.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnForward.Location = new System.Drawing.Point(504, 4);
      this.btnForward.Name = "btnForward";
      this.btnForward.Size = new System.Drawing.Size(72, 24);
      this.btnForward.TabIndex = 101;
      this.btnForward.Text = "&Next >>";
      this.btnForward.Click += new System.EventHandler(this.btnForward_Click);
      // 
      // dlgOpenFile
      // 
      this.dlgOpenFile.AddExtension = false;
      this.dlgOpenFile.Filter = "All Files (*.*)|*.*";
      this.dlgOpenFile.ShowReadOnly = true;
      // 
      // pnlTop
      // 
      this.pnlTop.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.lblTitle});
      this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlTop.Location = new System.Drawing.Point(0, 0);
      this.pnlTop.Name = "pnlTop";
      this.pnlTop.Size = new System.Drawing.Size(584, 48);
      this.pnlTop.TabIndex = 2;
      this.pnlTop.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlTop_Paint);
      // 
      // pnlChooseFile
      // 
      this.pnlChooseFile.BackColor = System.Drawing.Color.Transparent;
      this.pnlChooseFile.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                this.chkReadOnly,
                                                                                this.btnBrowseFile,
                                                                                this.txtNewFile,
                                                                                this.lstRecentFiles,
                                                                                this.optRecentFile,
                                                                                this.optNewFile});
      this.pnlChooseFile.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlChooseFile.Enabled = false;
      this.pnlChooseFile.Location = new System.Drawing.Point(0, 0);
      this.pnlChooseFile.Name = "pnlChooseFile";
      this.pnlChooseFile.Size = new System.Drawing.Size(584, 267);
      this.pnlChooseFile.TabIndex = 1;
      this.pnlChooseFile.Visible = false;
      // 
      // pnlChooseFileType
      // 
      this.pnlChooseFileType.BackColor = System.Drawing.Color.Transparent;
      this.pnlChooseFileType.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.lblValidFileTypes,
                                                                                    this.lstValidFileTypes});
      this.pnlChooseFileType.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlChooseFileType.Enabled = false;
      this.pnlChooseFileType.Location = new System.Drawing.Point(0, 0);
      this.pnlChooseFileType.Name = "pnlChooseFileType";
      this.pnlChooseFileType.Size = new System.Drawing.Size(584, 267);
      this.pnlChooseFileType.TabIndex = 1;
      this.pnlChooseFileType.Visible = false;
      // 
      // pnlChooseEditor
      // 
      this.pnlChooseEditor.BackColor = System.Drawing.Color.Transparent;
      this.pnlChooseEditor.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                  this.lstValidEditors,
                                                                                  this.lblValidEditors});
      this.pnlChooseEditor.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlChooseEditor.Enabled = false;
      this.pnlChooseEditor.Location = new System.Drawing.Point(0, 0);
      this.pnlChooseEditor.Name = "pnlChooseEditor";
      this.pnlChooseEditor.Size = new System.Drawing.Size(584, 267);
      this.pnlChooseEditor.TabIndex = 1;
      this.pnlChooseEditor.Visible = false;
      // 
      // pnlEditingDone
      // 
      this.pnlEditingDone.BackColor = System.Drawing.Color.Transparent;
      this.pnlEditingDone.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                 this.optNo,
                                                                                 this.optYes,
                                                                                 this.lblEditingDone});
      this.pnlEditingDone.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlEditingDone.Enabled = false;
      this.pnlEditingDone.Location = new System.Drawing.Point(0, 0);
      this.pnlEditingDone.Name = "pnlEditingDone";
      this.pnlEditingDone.Size = new System.Drawing.Size(584, 267);
      this.pnlEditingDone.TabIndex = 1;
      this.pnlEditingDone.Visible = false;
      // 
      // optNo
      // 
      this.optNo.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.optNo.Location = new System.Drawing.Point(136, 144);
      this.optNo.Name = "optNo";
      this.optNo.Size = new System.Drawing.Size(128, 16);
      this.optNo.TabIndex = 2;
      this.optNo.Text = "No";
      // 
      // optYes
      // 
      this.optYes.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.optYes.Location = new System.Drawing.Point(136, 120);
      this.optYes.Name = "optYes";
      this.optYes.Size = new System.Drawing.Size(128, 16);
      this.optYes.TabIndex = 1;
      this.optYes.Text = "Yes";
      // 
      // lblEditingDone
      // 
      this.lblEditingDone.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.lblEditingDone.Location = new System.Drawing.Point(40, 96);
      this.lblEditingDone.Name = "lblEditingDone";
      this.lblEditingDone.Size = new System.Drawing.Size(496, 16);
      this.lblEditingDone.TabIndex = 0;
      // 
      // pnlBottom
      // 
      this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
      this.pnlBottom.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                            this.btnBack,
                                                                            this.btnForward});
      this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlBottom.Location = new System.Drawing.Point(0, 235);
      this.pnlBottom.Name = "pnlBottom";
      this.pnlBottom.Size = new System.Drawing.Size(584, 32);
      this.pnlBottom.TabIndex = 0;
      this.pnlBottom.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlBottom_Paint);
      // 
      // GenEdit
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.BackColor = System.Drawing.SystemColors.Control;
      this.ClientSize = new System.Drawing.Size(584, 267);
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                  this.pnlTop,
                                                                  this.pnlBottom,
                                                                  this.pnlChooseFile,
                                                                  this.pnlChooseEditor,
                                                                  this.pnlChooseFileType,
                                                                  this.pnlEditingDone});
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.Menu = this.mnuGenEdit;
      this.Name = "GenEdit";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "GenEdit";
      this.pnlTop.ResumeLayout(false);
      this.pnlChooseFile.ResumeLayout(false);
      this.pnlChooseFileType.ResumeLayout(false);
      this.pnlChooseEditor.ResumeLayout(false);
      this.pnlEditingDone.ResumeLayout(false);
      this.pnlBottom.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Paints two horizontal gradients across the form width. The 1-pixel-high brush rectangle
    /// makes the colour vary along x only. The body runs from BlockColor to BackColor, followed by
    /// a 2-pixel line from BlockColor to LineColor. With the 48-pixel bar, the body covers rows 0
    /// to 45 and the line covers rows 46 and 47.
    /// </summary>
    private void pnlTop_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
    {
      if (this.Theme == null)
      {
        return;
      }

      LinearGradientBrush lgb = new LinearGradientBrush(new Rectangle(0, 0, this.Width, 1), this.Theme.BlockColor, this.Theme.BackColor, LinearGradientMode.Horizontal);
      e.Graphics.FillRectangle(lgb, new Rectangle(0, 0, this.Width, this.pnlTop.Height - 2));
      lgb.Dispose();

      lgb = new LinearGradientBrush(new Rectangle(0, 0, this.Width, 1), this.Theme.BlockColor, this.Theme.LineColor, LinearGradientMode.Horizontal);
      e.Graphics.FillRectangle(lgb, new Rectangle(0, this.pnlTop.Height - 2, this.Width, 2));
      lgb.Dispose();
    }

    /// <summary>
    /// Mirrors the top bar: a 2-pixel LineColor-to-BlockColor line along the top edge, then a
    /// BackColor-to-BlockColor body. With the 32-pixel bar, the body fills rows 2 to 31.
    /// </summary>
    private void pnlBottom_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
    {
      if (this.Theme == null)
      {
        return;
      }

      LinearGradientBrush lgb = new LinearGradientBrush(new Rectangle(0, 0, this.Width, 1), this.Theme.LineColor, this.Theme.BlockColor, LinearGradientMode.Horizontal);
      e.Graphics.FillRectangle(lgb, new Rectangle(0, 0, this.Width, 2));
      lgb.Dispose();

      lgb = new LinearGradientBrush(new Rectangle(0, 0, this.Width, 1), this.Theme.BackColor, this.Theme.BlockColor, LinearGradientMode.Horizontal);
      e.Graphics.FillRectangle(lgb, new Rectangle(0, 2, this.Width, this.pnlBottom.Height - 2));
      lgb.Dispose();

    }


    private void btnForward_Click(object sender, System.EventArgs e)
    {
      this.NextWizardPage();
    }

    private void btnBack_Click(object sender, System.EventArgs e)
    {
      this.PreviousWizardPage();
    }

    private void ConfiguratorMenuClick(object sender, System.EventArgs e)
    {
      MenuItem m = sender as MenuItem;

      try
      {
        // Index minus one skips the stub item. For example, the third configurator item sits at
        // index 3 and maps to Repository.Configurators[2]. The dialog opens only if that entry
        // reports OK and its Name matches the item text.
        Configurator c = Repository.Configurators[m.Index - 1];
        if (c.OK && c.Name == m.Text)
        {
          c.ShowDialog();
        }
      }
      catch (Exception ex)
      {
        // Any exception from the lookup or the dialog is shown as source and message, and the form
        // stays up.
        MessageBox.Show(this, ex.Source + ": " + ex.Message);
      }
    }

    private void mnuOptionsElements_Click(object sender, System.EventArgs e)
    {
      // Both menu dialogs are modal and are disposed as soon as they close.
      ElementManager em = new ElementManager();
      em.ShowDialog(this);
      em.Dispose();
    }

    private void mnuHelpAbout_Click(object sender, System.EventArgs e)
    {
      AboutBox ab = new AboutBox();
      ab.ShowDialog(this);
      ab.Dispose();
    }

    private void optNewFile_CheckedChanged(object sender, System.EventArgs e)
    {
      // Keeps the two sources mutually exclusive: browsing works only for New File, and picking
      // from the list only for Recent File.
      this.btnBrowseFile.Enabled = this.optNewFile.Checked;
      this.lstRecentFiles.Enabled = !this.optNewFile.Checked;
    }

    private void btnBrowseFile_Click(object sender, System.EventArgs e)
    {
      if (this.dlgOpenFile.ShowDialog() == DialogResult.OK)
      {
        this.txtNewFile.Text = this.dlgOpenFile.FileName;
        // The dialog's own read-only tick carries over to the wizard's read-only checkbox.
        this.chkReadOnly.Checked = this.dlgOpenFile.ReadOnlyChecked;
      }
    }

    private void lstRecentFiles_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      // The Delete key removes the selected history entry, but only after a Yes in the
      // confirmation box.
      if (e.KeyData == Keys.Delete && this.lstRecentFiles.SelectedItem != null && MessageBox.Show(this, string.Format("Are you sure you want to remove '{0}' from the file history?", this.lstRecentFiles.SelectedItem), "Confirmation Required", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
      {
        Options.RemoveRecentFile(this.lstRecentFiles.SelectedItem as string);
        // The list reloads via RecentFilesChanged and loses its selection, so the first entry is
        // selected again and Next stays usable.
        if (this.lstRecentFiles.Items.Count > 0)
        {
          this.lstRecentFiles.SelectedIndex = 0;
        }
      }
    }
	}
}
