using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;

using NorroTor.GenEdit;

namespace PCGames.BreathOfFireIV
{
	#region GameData class



	/// <summary>Utility class that reads and writes a game format to disk</summary>
	/// <remarks>This is hidden</remarks>
	sealed class GameData
	{
		#region Instance Variables
		
		// Holds data from disk file
		// We deal with the save game format by making an in-memory copy (file size is known)
		private byte[]		DataBytes;

		#endregion	
		#region Methods for reading and writing file data
		
		/// <summary>Load data from a FileType</summary>
		public bool LoadFrom (FileType FT)
		{
			// File-size check
			if (FT.Size != SaveGame.FileSize) return false;

			// Allocate buffer for file data
			DataBytes = new byte[SaveGame.FileSize];
		
			// Try to read the game data
			if ((FT.Read (DataBytes) && GetGameInfo()) == false) {
				// Drop the buffer on any failure so no partly loaded data survives. The &&
				// short-circuits, so GetGameInfo runs only after a successful Read.
				DataBytes = null;
					return false;
				}
			// If we get here shake hands and say everything is OK
			return true;
			}

		/// <summary>Save game info to disk</summary>
		/// <remarks>This handles the checksum.  It assumes that FT is already open and has write access</remarks>
		public void SaveTo (FileType FT)
		{
			// Make sure the file is the class length, so we overwrite it rather than just updating
			FT.Size = SaveGame.FileSize;
			// Copy game data back to format...
			PutGameInfo ();
			// Compute checksum
			UpdateCheckSum();
			// Write data to file
			FT.Write (DataBytes);
			}
		
		#endregion
		#region Methods that operate on info

		/// <summary>
		/// LoadFrom succeeds only when this returns true.
		/// </summary>
		bool GetGameInfo () { return false; }
		/// <summary>
		/// SaveTo calls this after PutGameInfo, so the checksum is computed over the edited bytes
		/// just before they are written.
		/// </summary>
		void UpdateCheckSum() {}
		void PutGameInfo () {}
		
		#endregion
	}

	#endregion
	#region Editor class
	
	/// <summary>Handles viewing/editing the game data</summary>
	[ComponentName ("SaveGame Editor: Breath Of Fire IV (PC)")]
	[ComponentVersion (0, ReleaseState.Alpha)]
	public class SaveGameEditor : Editor
		{
		#region Instance Variables

		// Open file
		private FileType		FT = null;
		// Data
		private GameData		GameData = null;

		#endregion

		#region IElement Interface Properties

		/// <summary>Unique identifier</summary>
		public override uint		ID { get { return Editor.MakeID (0x1000); } }
		/// <summary>Return TRUE if editor object is initialised and OK to go</summary>
		public override bool		OK { get { return FT != null && GameData != null; } }

		#endregion
		#region IEditor Interface

		/// <summary>Connect editor to a file</summary>
		public override bool Connect (FileType FT)
		{
			// Create a new GameData
			GameData = new GameData ();

			// Get the data and cross check it in one step
			if (GameData.LoadFrom (FT) == false) {
				// Reset so OK stays false; FT is stored only after a successful load.
				GameData = null;
				return false;
			}
			// If we get here everything is loaded and cross-checked
			this.FT = FT;
			return true;
		}

		/// <summary>Disconnect from a file</summary>
		public override void Disconnect ()
		{
			// Only the references are dropped; the FileType itself is not disconnected here.
			FT = null;
			// Trash the data
			GameData = null;
			}

		/// <summary>Show the main dialog box</summary>
		public override void ShowDialog (IWin32Window Owner)
		{
			// Do nothing if not OK
			if (OK == false) return;

			// Create in-line dialog box to edit data
			EditorUI UI = new EditorUI (GameData);
			
			// Set initial control focus and show the dialog modally
			UI.Select ();
			// This blocks until the form closes; the dialog result is not checked, so SaveTo runs
			// on every close.
			UI.ShowDialog (Owner);
			UI.Dispose ();
			
			// On exit from try to update the game data to disk
			GameData.SaveTo (FT);
			}
			
		#endregion
	}
	
	#endregion
	#region UI Class
	
	// Class for our user interface
	internal sealed class EditorUI : Form
	{
		#region Layout

		private RichTextBox rtfInfo;
		private System.ComponentModel.Container components;
		
		#endregion
		#region Housekeeping methods
		
		/// <summary>Clean up any resources being used.</summary>
		protected override void Dispose(bool disposing)
		{
			// components is never given a container in this class, so disposal here falls through
			// to the base form.
			if (disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>Required method for Designer support</summary>
		private void InitializeComponent ()
		{
			// Layout is suspended while anchors and sizes are set, and ResumeLayout(false) ends it
			// without forcing an immediate layout pass.
			this.rtfInfo = new System.Windows.Forms.RichTextBox();
			this.SuspendLayout();
			// 
			// rtfInfo
			// 
			this.rtfInfo.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.rtfInfo.BackColor = System.Drawing.SystemColors.Control;
			this.rtfInfo.Font = new System.Drawing.Font("Lucida Console", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rtfInfo.Location = new System.Drawing.Point(8, 8);
			this.rtfInfo.Name = "rtfInfo";
			this.rtfInfo.ReadOnly = true;
			this.rtfInfo.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
			this.rtfInfo.Size = new System.Drawing.Size(454, 300);
			this.rtfInfo.TabIndex = 0;
			this.rtfInfo.Text = "";
			// 
			// EditorUI
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			// With the box at (8,8) sized 454x300, this leaves 8 px left, 10 px right and 7 px
			// bottom; the four-side anchor keeps those margins when the form is resized.
			this.ClientSize = new System.Drawing.Size(472, 315);
			this.Controls.Add(this.rtfInfo);
			this.Name = "EditorUI";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "GenEdit - Breath Of Fire IV (PC)";
			this.ResumeLayout(false);
		}
		#endregion
		#endregion
		#region Constructor
		
		public EditorUI (GameData GameData)
		{
			components = null;
			
			// Required for Windows Form Designer support
			InitializeComponent ();
			// additional initialization
			// Set window icon
			this.Icon = Editor.Icon;
			string S = "<No info has been discovered so far>";
			// Put the text into the RTF box
			rtfInfo.Text = S;
			}

		#endregion
	}
	
	#endregion
}
