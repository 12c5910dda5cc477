using System;
using System.Reflection;
using System.Windows.Forms;
using System.Collections;

namespace NorroTor.GenEdit
{
	/// <summary>
	/// A loaded assembly and the Elements it provides.
	/// </summary>
	public class Component
	{
		/// <summary>
		/// The collection of Elements in this component.
		/// </summary>
		public Element [] Elements
		{
			get
			{
				// Returns a fresh array, so callers cannot change the stored list.
				return (Element[]) Elements_.ToArray(typeof(Element));
			}
		}

		ArrayList Elements_ = new ArrayList();

		/// <summary>
		/// The assembly that this component loaded from.
		/// </summary>
		public Assembly Assembly;

		/// <summary>
		/// The name of this component.
		/// </summary>
		public string Name;

		/// <summary>
		/// The version information for this component.
		/// </summary>
		public ComponentVersionAttribute Version;

		/// <summary>
		/// Creates a new component that hashes out all of the types given in the assembly A that inherit from Element.
		/// </summary>
		/// <param name="A">The assembly to use.</param>
		public Component(Assembly A)
		{
			Assembly=A;

			// If any type in the assembly fails to load, this throws and no component is built.
			Type [] Types=A.GetTypes();

			// Get the name of the Component.
			Attribute [] Attributes=(Attribute[]) A.GetCustomAttributes(typeof(ComponentNameAttribute),false);
			// The assembly must carry both ComponentName and ComponentVersion. Without either,
			// indexing the empty array throws and the component is rejected.
			Name=(Attributes[0] as ComponentNameAttribute).Name;
			Attributes=(Attribute[]) A.GetCustomAttributes(typeof(ComponentVersionAttribute),false);
			Version=(Attributes[0] as ComponentVersionAttribute);

			foreach(Type T in Types)
			{
				if(T.IsPublic && !T.IsAbstract) // See if this type could be an Element Inheritor.
				{
					bool ElementInheritor=false;

					Type Base=T.BaseType;
					while(Base!=null)
					{
						// Matches by full name rather than type identity, so Element from another
						// loaded copy of this library still counts.
						if(Base.FullName==typeof(Element).FullName)
						{
							ElementInheritor=true; // We have found an Element Inheritor!
							break;
						}
						Base=Base.BaseType; // Check the base type.
					}

					// If we identified that this type inherited from Element, try to load it.
					// Otherwise, hope that we've loaded it in another type.
					if(ElementInheritor && !T.IsAbstract)
					{
						try
						{
							// Needs a public parameterless constructor. A failing type is reported
							// and skipped, and the rest still load.
							Element E=(Element)A.CreateInstance(T.FullName);
							Elements_.Add(E);
						}
						catch(Exception e)
						{
							MessageBox.Show(null,
								string.Format("Could not load type '{0}' from {1}.\nReason: {2}",T.FullName,new System.Uri(A.CodeBase).LocalPath,e.Message),
								"Component Load Problem",MessageBoxButtons.OK,MessageBoxIcon.Error);
						}
					}
				}
			}
		}
	}
}
