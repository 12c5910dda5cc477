using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

namespace NorroTor.GenEdit
{
	/// <summary>
	/// Process-wide static registry. Elements are keyed by ID in a sorted list, so listings come
	/// out in ascending ID: FileTypes, then Editors, then Configurators.
	/// </summary>
	public class Repository
	{
		private static ArrayList Components_ = new ArrayList();
		private static SortedList Elements_ = new SortedList();

		/// <summary>
		/// Gets the listing of all Components currently loaded.
		/// </summary>
		public static Component [] Components
		{
			get
			{
				return (Component[]) Components_.ToArray(typeof(Component));
			}
		}

		/// <summary>
		/// Gets the listing of all Elements currently loaded.
		/// </summary>
		public static Element [] Elements
		{
			get
			{
				ArrayList a=new ArrayList(Elements_.Values);
				return (Element[])a.ToArray(typeof(Element));
			}
		}

		/// <summary>
		/// Gets the listing of all FileTypes currently loaded.
		/// </summary>
		public static FileType [] FileTypes
		{
			get
			{
				ArrayList a=new ArrayList();
				foreach(Element E in Elements_.Values)
					if(E is FileType)
						a.Add(E);

				return (FileType[])a.ToArray(typeof(FileType));
			}
		}

		/// <summary>
		/// Gets the listing of all Editors currently loaded.
		/// </summary>
		public static Editor [] Editors
		{
			get
			{
				ArrayList a=new ArrayList();
				foreach(Element E in Elements_.Values)
					if(E is Editor)
						a.Add(E);
				return (Editor[])a.ToArray(typeof(Editor));
			}
		}

		/// <summary>
		/// Gets the listing of all Configurators currently loaded.
		/// </summary>
		public static Configurator [] Configurators
		{
			get
			{
				ArrayList a=new ArrayList();
				foreach(Element E in Elements_.Values)
					if(E is Configurator)
						a.Add(E);
				return (Configurator[])a.ToArray(typeof(Configurator));
			}
		}

		/// <summary>
		/// Keeps at most one component per name. A losing new component is dropped, and a losing
		/// old one is replaced.
		/// </summary>
		private static void Add(Component Component)
		{
			// Make sure we don't have a conflicting component already loaded.
			foreach(Component Inner in Components_)
			{
				if(Inner.Name==Component.Name)
				{
					Component c=ConflictResolver.ResolveConflict(Inner,Component);
					if(c==Inner) return;
					else
					{
						Components_.Remove(Inner);
						// Leaves the loop at once, since the list was just changed under its
						// enumerator.
						break;
					}
				}
			}
			Components_.Add(Component);
		}

		private static void Add(Element Element)
		{
			// Iterates the copy from Elements, so removing from Elements_ below does not disturb
			// the loop.
			foreach(Element Inner in Elements)
			{
				if(Inner.ID==Element.ID)
				{
					Element c=ConflictResolver.ResolveConflict(Inner,Element);
					// Reference comparison; the resolver returns one of its two arguments.
					if(c==Inner) return;
					else
					{
						Elements_.Remove(Inner.ID);
						break;
					}
				}
			}
			// SortedList.Add throws on a duplicate key; the loop above has already dealt with the
			// only holder of this ID.
			Elements_.Add(Element.ID,Element);
		}

		/// <summary>
		/// Repopulates the list of usable elements from the list of components.
		/// </summary>
		public static void GatherElements()
		{
			// Rebuilds from scratch, so every ID conflict is resolved again, possibly with a
			// prompt, on each call.
			Elements_=new SortedList();

			foreach(Component Inner in Components_)
			{
				// Load all new items up.
				try
				{
					// A throw here abandons the rest of this component's elements. Those already
					// added stay.
					foreach(Element E in Inner.Elements)
					{
						Add(E);
					}
				}
				catch(Exception e)
				{
					Uri uri=new Uri(Inner.Assembly.CodeBase);
					MessageBox.Show(null,
						string.Format("Could not load elements from {0}.\nReason: {1}",Path.GetFileName(uri.LocalPath),e.Message),
						"Startup Problem",MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Loads a new Element component into the collection of Elements.
		/// </summary>
		/// <param name="File">The File to load.</param>
		public static void LoadComponent(string File)
		{
			try
			{
				// Only registers the component; its elements appear after the next GatherElements
				// call.
				Component C=new Component(Assembly.LoadFrom(File));
				Add(C);
			}
			catch(Exception e)
			{
				MessageBox.Show(null,
					string.Format("Could not load elements from {0}.\nReason: {1}",File,e.Message),
					"Startup Problem",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
	}
}
