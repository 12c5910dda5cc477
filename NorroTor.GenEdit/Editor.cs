using System;
using System.Windows.Forms;

namespace NorroTor.GenEdit
{
	/// <summary>
	/// GenEdit's Editor Engine format.  All GenEdit Editors should inherit from this class.
	/// </summary>
	[ComponentName("GenEdit Data Editing Engine")]
	public abstract class Editor : Element
	{
		/// <summary>
		/// The Default Icon that all editors use.
		/// </summary>
		public static System.Drawing.Icon Icon = null;

		/// <summary>
		/// Creates an Element Identifier.
		/// </summary>
		/// <param name="ComponentID">The ID of the component.</param>
		public static uint MakeID(ushort ComponentID)
		{
			// Editor is 2 in the high 16 bits, so MakeID(5) gives 0x00020005. It never matches a
			// FileType or Configurator built from the same number.
			return ((uint) ElementType.Editor << 16) | ComponentID;
		}

		/// <summary>
		/// Send this object a FileType interface to interact with.
		/// </summary>
		/// <param name="FT">A FileType instance.</param>
		/// <returns>If this function returns true, this object started normally.  If this function returns false, this object could not start interacting with the target file.</returns>
		public abstract bool Connect(FileType FT);

		/// <summary>
		/// This informs the Editor that it will no longer need to use the FileType instance.
		/// </summary>
		public abstract void Disconnect();

		/// <summary>
		/// Shows the editor dialog box.
		/// </summary>
		/// <remarks>Inheritors of this class should not overload this function.</remarks>
		public void ShowDialog()
		{
			// Passes null, so the dialog opens without an owner window.
			ShowDialog(null);
		}

		/// <summary>
		/// Shows the editor dialog box.
		/// </summary>
		/// <param name="Owner">The owner window, if one exists. (NULL otherwise.)</param>
		public abstract void ShowDialog(IWin32Window Owner);

		/// <summary>
		/// This is always ElementType.Editor.
		/// </summary>
		public sealed override ElementType Type
		{
			get
			{
				// Sealed so the type tag always agrees with the class that Repository.Editors
				// filters on.
				return ElementType.Editor;
			}
		}
	}
}
