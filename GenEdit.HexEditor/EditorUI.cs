/*
 * Shows a file as a scrolling hex and ASCII grid of 24 rows of 16 bytes and lets the user edit it
 * from the keyboard. Seek is the hub: it writes the shown page back to the file, reads the new
 * page into CurrentData and repaints through RefreshData. CurrentOffset, CurrentPos, CurrentNibble
 * and CurrentSide together place the cursor, and MarkCurrent must clear the old cell before they
 * change and highlight the new one after. Key presses edit only the buffer, which reaches the file
 * on the next Seek or when the form closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;


namespace NorroTor.GenEdit.HexEditor
{
	internal sealed partial class EditorUI : System.Windows.Forms.Form
	{
		private FileType FT;

		/// <summary>
		/// CurrentOffset is the file offset of the first shown byte, and CurrentPos is the cursor's
		/// index in the page, from 0 to 383.
		/// </summary>
		private long CurrentOffset = 0;
		private long CurrentPos = 0;
		/// <summary>
		/// CurrentNibble is 0 for the high hex digit and 1 for the low one, and CurrentSide is 0
		/// for the hex grid and 1 for the ASCII grid.
		/// </summary>
		private byte CurrentNibble = 0;
		private byte CurrentSide = 0;
		private byte[] CurrentData = null;

		private Control[] AddressControls;
		/// <summary>
		/// Holds 32 cells per row, one for each hex digit, so byte k of a row uses columns 2k and
		/// 2k+1.
		/// </summary>
		private Control[,] ByteControls;
		private Control[,] ASCIIControls;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Drops the reference to the file once the form is disposed.
			FT = null;
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(560, 356);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.KeyPreview = true;
			this.Name = "EditorUI";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;

			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EditorUI_KeyDown);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EditorUI_KeyPress);
			this.Closed += new EventHandler(EditorUI_Closed);
		}

		private System.ComponentModel.Container components = null;
		private readonly byte RangeSize = 24;
		private bool WaitingForAnyKey = false;
		private object KeyHandlerMutEx = new object();

		public EditorUI(FileType FT)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.FT = FT;

			// The cell arrays must exist before Seek, because Seek calls MarkCurrent, which
			// indexes them.
			CreateControlLines();
			
			this.Icon = Editor.Icon;
			this.Text = string.Format("GenEdit Hex {0}",FT.ReadOnly?"Viewer":"Editor");

			this.Seek(0);
		}

		private void CreateControlLines()
		{

			this.SuspendLayout();

			// 40 + 24 * 16 gives a height of 424, enough for every row at 16 pixels apiece.
			this.Height = 40+RangeSize*16;
		
			AddressControls = new Control[RangeSize];


			for(int i=0;i<RangeSize;i++)
			{
				Label l = new Label();
				l.FlatStyle=FlatStyle.System;
				l.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
				l.Location = new System.Drawing.Point(8, 8 + 16*i);
				l.Size = new System.Drawing.Size(56, 12);
				l.ForeColor = Color.FromKnownColor(KnownColor.HotTrack);
				l.BackColor = this.BackColor;
				l.UseMnemonic = false;
				AddressControls[i] = l;
			}

			this.ByteControls = new Control[RangeSize,32];
			for(int i=0;i<RangeSize;i++)
			{
				for(int j=0;j<32;j++)
				{
					Label l = new Label();
					l.FlatStyle=FlatStyle.System;
					l.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
					// Adds 4 pixels after each byte's digit pair and one character width after the
					// eighth byte; for example, digit 0 sits at 80, digit 2 at 100 and digit 16 at
					// 248.
					l.Location = new System.Drawing.Point(8*(10+j+(j>>4))+4*(j>>1), 8 + 16*i);
					l.Size = new System.Drawing.Size(8, 12);
					l.ForeColor = this.ForeColor;
					l.BackColor = this.BackColor;
					l.UseMnemonic = false;
					ByteControls[i,j] = l;
				}
			}

			ASCIIControls = new Control[RangeSize,16];
			for(int i=0;i<RangeSize;i++)
			{
				for(int j=0;j<16;j++)
				{
					Label l = new Label();
					l.FlatStyle=FlatStyle.System;
					l.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
					l.Location = new System.Drawing.Point(420+8*j, 8 + 16*i);
					l.Size = new System.Drawing.Size(8, 12);
					l.ForeColor = this.ForeColor;
					l.BackColor = this.BackColor;
					l.Enabled = false;
					l.UseMnemonic = false;
					ASCIIControls[i,j] = l;
				}
			}

			foreach(Control c in AddressControls)
			{
				this.Controls.Add(c);
			}
			foreach(Control c in ByteControls)
			{
				this.Controls.Add(c);
			}
			foreach(Control c in ASCIIControls)
			{
				this.Controls.Add(c);
			}

			this.ResumeLayout();
		}

		private void MarkCurrent(bool Yes)
		{
			// Splits the page index into row and column; for example, pos 35 gives row 2 and
			// column 3, which is hex cell 7 when the low nibble is current.
			byte x = (byte)(CurrentPos%16);
			byte y = (byte)((CurrentPos-x)/16);
			Control[,] S = (CurrentSide==0?ByteControls:ASCIIControls);
			if(CurrentSide==0)
				x=(byte)(2*x+CurrentNibble);
			// Select gives focus to the cell whether it is being marked or cleared.
			S[y,x].Select();
			if(Yes)
			{
				S[y,x].ForeColor = Color.FromKnownColor(KnownColor.HighlightText);
				S[y,x].BackColor = Color.FromKnownColor(KnownColor.Highlight);				
			}
			else
			{
				S[y,x].ForeColor = this.ForeColor;
				S[y,x].BackColor = this.BackColor;				
			}
		}

		private void RefreshData()
		{
			for(int j=0;j<RangeSize;j++)
			{
				if((CurrentOffset+16*j)<FT.Size)
				{
					AddressControls[j].Text = string.Format("{0:X8}",CurrentOffset+16*j);
				}
				else
				{
					AddressControls[j].Text = "";
				}
				for(int k=0;k<16;k++)
				{
					if((CurrentOffset+16*j+k)<FT.Size)
					{
						ByteControls[j,2*k].Text = string.Format("{0:X1}",(CurrentData[16*j+k]>>4)&0x0F);
						ByteControls[j,2*k+1].Text = string.Format("{0:X1}",(CurrentData[16*j+k])&0x0F);
						// Bytes above 0x7F decode to '?' under the ASCII encoding.
						ASCIIControls[j,k].Text = Encoding.ASCII.GetString(new byte[]{CurrentData[16*j+k]}); 
					}
					else
					{
						ByteControls[j,2*k].Text = "";
						ByteControls[j,2*k+1].Text = "";
						ASCIIControls[j,k].Text = "";
					}
				}
			}
		}

		private void Seek(long offset)
		{
			MarkCurrent(false);
			if(this.CurrentData!=null)
			{
				// Saves edits to the shown page before it is replaced.
				FT.Write(CurrentData,PageLength(CurrentOffset),CurrentOffset);
			}
			
			if(offset>=FT.Size)
			{
				// Past the end, the offset snaps to the start of the last full-page boundary; for
				// example, with Size 1000 it becomes 999 - 999 % 384 = 768.
				offset = FT.Size-1-(FT.Size-1)%(RangeSize*16);
			}
			
			if(offset<0)
			{
				offset = 0;
			}

			// An unchanged offset with a loaded buffer skips the reread and repaint.
			if(offset!=CurrentOffset || CurrentData == null)
			{
				// The buffer always holds a whole page of 384 bytes even where the file ends
				// sooner; only the bytes in the file are read, and cells past the end stay blank.
				CurrentData = new byte[16*RangeSize];
				FT.Read(CurrentData, PageLength(offset), offset);
				CurrentOffset = offset;
				RefreshData();
			}
			// Keeps the cursor on the last byte of the file on a short last page.
			if(CurrentOffset + CurrentPos >= FT.Size)
				CurrentPos = FT.Size - 1 - CurrentOffset;
			MarkCurrent(true);
		}

		/// <summary>
		/// The number of bytes of a page at offset that lie in the file.
		/// </summary>
		private int PageLength(long offset)
		{
			// With Size 1000 and offset 768, this gives min(384, 232) = 232.
			return (int)Math.Min(16*RangeSize, FT.Size-offset);
		}


		#region Basic Main Menu
		private void mnuCalcCheckSum_Click(object sender, System.EventArgs e)
		{

		}
		#endregion

		private void EditorUI_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			lock(KeyHandlerMutEx)
			{
				if(WaitingForAnyKey)
				{
					return;
				}
				switch(e.KeyData)
				{
					case Keys.Prior:
						// Page Up and Page Down move the view by a whole page and leave the cursor
						// cell in place.
						Seek(CurrentOffset-16*RangeSize);
						break;
					case Keys.Next:
						Seek(CurrentOffset+16*RangeSize);
						break;
					case Keys.Control | Keys.Home:
						MarkCurrent(false);
						CurrentPos = 0;
						CurrentNibble = 0;
						Seek(0);
						break;
					case Keys.Control | Keys.End:
						MarkCurrent(false);
						// Seek(FT.Size) snaps to the last page and then pulls the cursor back to
						// the last byte; for example, with Size 1000 it gives offset 768 and pos
						// 231.
						CurrentPos = 16*RangeSize-1;
						if(CurrentSide==0)
							CurrentNibble = 1;
						Seek(FT.Size);
						break;
					case Keys.End:
						MarkCurrent(false);
						// Moves to the last column of the row; for example, pos 35 becomes 47.
						CurrentPos += 15-CurrentPos%16;
						if(CurrentSide==0)
							CurrentNibble = 1;
						MarkCurrent(true);
						break;
					case Keys.Home:
						MarkCurrent(false);
						CurrentPos -= CurrentPos%16;
						CurrentNibble = 0;
						MarkCurrent(true);
						break;
					case Keys.Shift | Keys.Tab:
					case Keys.Tab:
						MarkCurrent(false);
						CurrentSide = (byte)(1-CurrentSide);
						MarkCurrent(true);
						break;
					case Keys.Up:
						if(CurrentPos<16)
						{
							// On the top row, the view scrolls one line while CurrentPos stays
							// put, so the cursor lands on the byte above.
							Seek(CurrentOffset-16);
							break;
						}
						MarkCurrent(false);
						CurrentPos-=16;
						MarkCurrent(true);
						break;
					case Keys.Down:
						if(CurrentPos+16>=(16*RangeSize))
						{
							Seek(CurrentOffset+16);
							break;
						}
						MarkCurrent(false);
						CurrentPos+=16;
						MarkCurrent(true);
						break;
					case Keys.Left:
						if(CurrentSide==0 && CurrentNibble==1)
						{
							MarkCurrent(false);
							CurrentNibble=0;
							MarkCurrent(true);
							break;
						}
						if(this.CurrentOffset+this.CurrentPos==0)
						{
							break;
						}
						if(CurrentPos==0)
						{
							MarkCurrent(false);
							// At the first cell, the cursor jumps to the end of the top row and
							// the view scrolls up one line, which leaves it on the previous byte.
							CurrentPos = 15;
							if(CurrentSide==0)
								CurrentNibble = 1;
							Seek(CurrentOffset-16);
							break;
						}
						MarkCurrent(false);
						CurrentPos--;
						if(CurrentSide==0)
							CurrentNibble = 1;
						MarkCurrent(true);
						break;
					case Keys.Right:
						if(CurrentSide==0 && CurrentNibble==0)
						{
							MarkCurrent(false);
							CurrentNibble=1;
							MarkCurrent(true);
							break;
						}
						// The cursor never moves past the file's last byte.
						if((CurrentOffset+CurrentPos+1)>=FT.Size)
						{
							break;
						}
						if((CurrentPos+1)==16*RangeSize)
						{
							MarkCurrent(false);
							// At the last cell, the cursor goes to the start of the bottom row and
							// the view scrolls down one line, which puts it on the next byte.
							CurrentPos-=CurrentPos%16;
							if(CurrentSide==0)
								CurrentNibble=0;
							Seek(CurrentOffset+16);
							break;
						}
						MarkCurrent(false);
						CurrentPos++;
						if(CurrentSide==0)
							CurrentNibble=0;
						MarkCurrent(true);
						break;
					default:
						break;
				}
				// Marks every key as handled, including the ones the switch ignores.
				e.Handled = true;
			}
		}

		private void EditorUI_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Shares the lock with KeyDown, which this method calls again on the same thread.
			lock(KeyHandlerMutEx)
			{
				// A read-only file is only viewed.
				if(WaitingForAnyKey || FT.ReadOnly)
				{
					return;
				}
				if(CurrentSide==0)
				{
					// A hex digit sets the nibble under the cursor.
					int Digit = "0123456789ABCDEF".IndexOf(char.ToUpper(e.KeyChar));
					if(Digit<0)
					{
						return;
					}
					// Shift is 4 for the high nibble and 0 for the low one; for example, 0x3C with
					// digit A on the high nibble becomes 0xAC.
					int Shift = 4*(1-CurrentNibble);
					CurrentData[CurrentPos] = (byte)((CurrentData[CurrentPos]&~(0x0F<<Shift))|(Digit<<Shift));
				}
				else
				{
					// A character sets the whole byte.
					if(char.IsControl(e.KeyChar) || e.KeyChar>0x7F)
					{
						return;
					}
					CurrentData[CurrentPos] = (byte)e.KeyChar;
				}
				RefreshData();
				// Then the cursor moves on as Right moves it.
				EditorUI_KeyDown(sender,new KeyEventArgs(Keys.Right));
				e.Handled = true;
			}
		}

		private void EditorUI_Closed(object sender, EventArgs e)
		{
			if(this.CurrentData!=null)
			{
				// Writes the last page's edits to the file on close.
				FT.Write(CurrentData,PageLength(CurrentOffset),CurrentOffset);
			}
		}

	}
} 
