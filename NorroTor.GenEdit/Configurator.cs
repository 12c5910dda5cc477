using System;
using System.Windows.Forms;

namespace NorroTor.GenEdit
{
	/// <summary>
	/// GenEdit's Configurator Engine format.  All GenEdit Configurators should inherit from this class.
	/// </summary>
	[ComponentName("GenEdit Configuration Engine")]
	public abstract class Configurator : Element
	{
		/// <summary>
		/// The Default Icon that all configs use.
		/// </summary>
		public static System.Drawing.Icon Icon = null;

		/// <summary>
		/// Creates an Element Identifier.
		/// </summary>
		/// <param name="ComponentID">The ID of the component.</param>
		public static uint MakeID(ushort ComponentID)
		{
			// The high 16 bits hold the element type and the low 16 bits the component's own
			// number. Configurator is 3, so MakeID(5) gives 0x00030005, and different kinds never
			// share an ID.
			return ((uint) ElementType.Configurator << 16) | ComponentID;
		}


		/// <summary>
		/// Loads the configuration file.
		/// </summary>
		public abstract void Load();

		/// <summary>
		/// Saves the configuration file.
		/// </summary>
		public abstract void Save();

		/// <summary>
		/// Shows the configuration dialog box.
		/// </summary>
		/// <remarks>Inheritors of this class should not overload this function.</remarks>
		public void ShowDialog()
		{
			// Passes null, so the dialog opens without an owner window.
			ShowDialog(null);
		}

		/// <summary>
		/// Shows the configuration dialog box.
		/// </summary>
		/// <param name="Owner">The owner window, if one exists. (NULL otherwise.)</param>
		/// <remarks>Inheritors of this class should overload this function.</remarks>
		public abstract void ShowDialog(IWin32Window Owner);

		/// <summary>
		/// This is always ElementType.Configurator.
		/// </summary>
		public sealed override ElementType Type
		{
			get
			{
				return ElementType.Configurator;
			}
		}

		/// <summary>
		/// This is always true.
		/// </summary>
		public sealed override bool OK
		{
			get
			{
				// Configurators always report themselves usable.
				return true;
			}
		}
	}
}
