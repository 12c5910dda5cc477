using System;
using System.Windows.Forms;

namespace NorroTor.GenEdit
{
	/// <summary>
	/// Gives the element type.
	/// </summary>
	public enum ElementType
	{
		/// <summary>
		/// This element is not valid.
		/// </summary>
		Nothing,
		/// <summary>
		/// Element type is FileType.
		/// </summary>
		FileType,
		/// <summary>
		/// Element type is Editor.
		/// </summary>
		Editor,
		/// <summary>
		/// Element type is Configurator.
		/// </summary>
		Configurator,
		/// <summary>
		/// Element type is none of the above.
		/// </summary>
		Other
	}

	/// <summary>
	/// Used to denote the state of a component.
	/// </summary>
	public enum ReleaseState
	{
		/// <summary>
		/// This is a prototype; may or may not work.
		/// </summary>
		Prototype,
		/// <summary>
		/// This is alpha software; it is incomplete, and contains bugs.
		/// </summary>
		Alpha,
		/// <summary>
		/// This is beta software; it is complete but still has bugs.
		/// </summary>
		Beta,
		/// <summary>
		/// This is released software; all major bugs are believed to be fixed.
		/// </summary>
		Release
	}

	/// <summary>
	/// Represents the name of a component.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class)]
	public class ComponentNameAttribute : System.Attribute
	{
		/// <summary>
		/// Initializes the ComponentName attribute of a component.
		/// </summary>
		/// <param name="Name">The name of the component.</param>
		public ComponentNameAttribute(string Name)
		{
			// Stored as given; a null or empty name is accepted.
			this.Name=Name;
		}
		/// <summary>
		/// The name of the component.
		/// </summary>
		public string Name;
	}

	/// <summary>
	/// Represents the version of a component.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class)]
	public class ComponentVersionAttribute : System.Attribute
	{
		/// <summary>
		/// Build Version 1.0.0 (Release)
		/// </summary>
		public ComponentVersionAttribute() : this(1) { }
		/// <summary>
		/// Build Version Major.0.0 (Release)
		/// </summary>
		public ComponentVersionAttribute(int major) : this(major,0) { }
		/// <summary>
		/// Build Version Major.0.0 (state)
		/// </summary>
		public ComponentVersionAttribute(int major, ReleaseState state) : this(major,0,state) { }
		/// <summary>
		/// Build Version Major.minor.0 (Release)
		/// </summary>
		public ComponentVersionAttribute(int major, int minor) : this(major,minor,0) { }
		/// <summary>
		/// Build Version Major.minor.0 (state)
		/// </summary>
		public ComponentVersionAttribute(int major, int minor, ReleaseState state) : this(major,minor,0,state) { }
		/// <summary>
		/// Build Version Major.minor.revision (Release)
		/// </summary>
		public ComponentVersionAttribute(int major, int minor, int revision) : this(major,minor,revision,ReleaseState.Release) {}
		/// <summary>
		/// Build Version Major.minor.revision (state)
		/// </summary>
		public ComponentVersionAttribute(int major, int minor, int revision, ReleaseState state)
		{
			// Every shorter constructor chains here. Omitted parts default to 0 and the state to
			// Release, so [ComponentVersion(2, ReleaseState.Beta)] gives 2.0.0 (Beta).
			Major=major;
			Minor=minor;
			Revision=revision;
			State=state;
		}
		/// <summary>
		/// Major: This is incremented when a build is a new major release.
		/// </summary>
		public int Major;
		/// <summary>
		/// Minor: This is incremented when there are significant changes made, or when a lot of bugs have been found and fixed after release.
		/// </summary>
		public int Minor;
		/// <summary>
		/// Revision: This is incremented when a new build is released.
		/// </summary>
		public int Revision;
		/// <summary>
		/// State: This is the release state for the component.
		/// </summary>
		public ReleaseState State;

		/// <summary>
		/// Converts this ComponentVersionAttribute into a string.
		/// </summary>
		/// <returns>Returns a string representation of the version attribute.</returns>
		public override string ToString()
		{
			// Prints the state by its enum name, e.g. 1.0.0 (Release).
			return string.Format("{0}.{1}.{2} ({3})",Major,Minor,Revision,State);
		}

		/// <summary>
		/// Determines if one version number is before another.
		/// </summary>
		/// <param name="CVA1">The 'known' version number.</param>
		/// <param name="CVA2">The version number to compare to the 'known' number.</param>
		/// <returns>Returns true if CVA2 is newer than CVA1.</returns>
		public static bool operator < (ComponentVersionAttribute CVA1, ComponentVersionAttribute CVA2)
		{
			// Compares Major, then Minor, then Revision, then State, stopping at the first field
			// that differs. States rank in declaration order, Prototype < Alpha < Beta < Release.
			// So 1.2.0 (Beta) < 1.2.0 (Release), and 1.2.0 (Release) < 1.3.0 (Prototype). Both
			// operands must be non-null, since their fields are read directly.
			if(
				CVA1.Major<CVA2.Major ||
				(CVA1.Major==CVA2.Major && CVA1.Minor<CVA2.Minor) ||
				(CVA1.Major==CVA2.Major && CVA1.Minor==CVA2.Minor && CVA1.Revision<CVA2.Revision) ||
				(CVA1.Major==CVA2.Major && CVA1.Minor==CVA2.Minor && CVA1.Revision==CVA2.Revision && CVA1.State<CVA2.State))
				return true;
			else
				return false;
		}

		/// <summary>
		/// Determines if one version number is after another.
		/// </summary>
		/// <param name="CVA1">The 'known' version number.</param>
		/// <param name="CVA2">The version number to compare to the 'known' number.</param>
		/// <returns>Returns true if CVA1 is newer than CVA2.</returns>
		public static bool operator > (ComponentVersionAttribute CVA1, ComponentVersionAttribute CVA2)
		{
			// Mirror of the < operator, so x > y holds exactly when y < x.
			if(
				CVA1.Major>CVA2.Major ||
				(CVA1.Major==CVA2.Major && CVA1.Minor>CVA2.Minor) ||
				(CVA1.Major==CVA2.Major && CVA1.Minor==CVA2.Minor && CVA1.Revision>CVA2.Revision) ||
				(CVA1.Major==CVA2.Major && CVA1.Minor==CVA2.Minor && CVA1.Revision==CVA2.Revision && CVA1.State>CVA2.State))
				return true;
			else
				return false;
		}

		/// <summary>
		/// Determines if one version number is equal to another.
		/// </summary>
		/// <param name="CVA1">The 'known' version number.</param>
		/// <param name="CVA2">The version number to compare to the 'known' number.</param>
		/// <returns>Returns true if CVA2 is the same as CVA1.</returns>
		public static bool operator == (ComponentVersionAttribute CVA1, ComponentVersionAttribute CVA2)
		{
			// Two nulls are equal and a null never equals a version; otherwise Equals decides.
			// Inside this class a test against null needs a cast to object, or it lands here.
			if((object)CVA1==null) return((object)CVA2==null);
			return(CVA1.Equals(CVA2));
		}

		/// <summary>
		/// Determines if one version number is not equal to another.
		/// </summary>
		/// <param name="CVA1">The 'known' version number.</param>
		/// <param name="CVA2">The version number to compare to the 'known' number.</param>
		/// <returns>Returns true if CVA2 differs from CVA1.</returns>
		public static bool operator != (ComponentVersionAttribute CVA1, ComponentVersionAttribute CVA2)
		{
			// The exact negation of ==, so a test against null works here too.
			return(!(CVA1==CVA2));
		}

		/// <summary>
		/// Returns if this version is the same as the version passed into the function.
		/// </summary>
		/// <param name="o">The object to compare against.</param>
		/// <returns>Returns true when 'o' is the same as this attribute.</returns>
		public override bool Equals(object o)
		{
			// Null and objects of any other type compare unequal.
			if(!(o is ComponentVersionAttribute)) return false;

			ComponentVersionAttribute CVA=o as ComponentVersionAttribute;

			// Equal when neither order holds, which happens only when all four fields match.
			return (!(this>CVA) && !(this<CVA));
		}

		/// <summary>
		/// Gets the hash code of this object.
		/// </summary>
		/// <returns>Always returns 0.</returns>
		public override int GetHashCode()
		{
			// A constant hash never contradicts Equals, since any two equal versions hash alike.
			// Hashed collections then compare every entry with Equals.
			return(0);
		}
	}

	/// <summary>
	/// GenEdit Element interface. All GenEdit Elements inherit from this base class.
	/// </summary>
	[ComponentVersion(1)]
	[ComponentName("GenEdit Element")]
	public abstract class Element
	{
		/// <summary>
		/// Gets the Version of the component.
		/// </summary>
		public virtual ComponentVersionAttribute Version
		{
			get
			{
				try
				{
					// With inherit true and no multiples allowed, only the nearest declaration
					// comes back. A subclass without its own ComponentVersion reports its nearest
					// ancestor's, at least Element's 1.0.0 (Release).
					ComponentVersionAttribute[] v=(ComponentVersionAttribute[])this.GetType().GetCustomAttributes(typeof(ComponentVersionAttribute),true);
					return(v[0]);
				}
				catch
				{
					// Callers may get null here; < and > read fields, so check with == or !=
					// before ordering.
					return(null);
				}
			}
		}

		/// <summary>
		/// Gets the Name of the component.
		/// </summary>
		public string Name
		{
			get
			{
				try
				{
					// Stays empty if no name attribute is found. Since Element itself is named, an
					// Editor subclass without its own ComponentName reads "GenEdit Data Editing
					// Engine".
					string n="";

					ComponentNameAttribute[] comp=(ComponentNameAttribute[])this.GetType().GetCustomAttributes(typeof(ComponentNameAttribute),true);
					foreach(ComponentNameAttribute c in comp)
					{
						if(n!=string.Empty)
							n+=" ::: ";
						n+=c.Name;
					}
					return(n);
				}
				catch
				{
					return(null);
				}
			}
		}

		/// <summary>
		/// Gets the Name and Version of the component.
		/// </summary>
		public string NameAndVersion
		{
			get
			{
				// A null Name or Version concatenates as empty text, giving "Hex View []" instead
				// of "Hex View [1.0.0 (Release)]".
				return(Name+" ["+Version+"]");
			}
		}

		/// <summary>
		/// This item must be overloaded by a derived class.
		/// </summary>
		public abstract ElementType Type { get; }

		/// <summary>
		/// This item must be overloaded by a derived class.
		/// </summary>
		public abstract uint ID { get; }

		/// <summary>
		/// This item must be overloaded by a derived class.
		/// </summary>
		public abstract bool OK { get; }


		/// <summary>
		/// Determines if one component is before another.
		/// </summary>
		/// <param name="E1">The 'known' component.</param>
		/// <param name="E2">The component to compare to the 'known' component.</param>
		/// <returns>Returns true if E2 is newer than E1.</returns>
		public static bool operator < (Element E1, Element E2)
		{
			// Orders by ID first; Version only breaks ties between equal IDs, and then must be
			// non-null on both sides.
			if(E1.ID<E2.ID || ((E1.ID==E2.ID) && (E1.Version<E2.Version)))
				return true;
			else
				return false;
		}

		/// <summary>
		/// Determines if one component is after another.
		/// </summary>
		/// <param name="E1">The 'known' component.</param>
		/// <param name="E2">The component to compare to the 'known' component.</param>
		/// <returns>Returns true if E1 is newer than E2.</returns>
		public static bool operator > (Element E1, Element E2)
		{
			if(E1.ID>E2.ID || ((E1.ID==E2.ID) && (E1.Version>E2.Version)))
				return true;
			else
				return false;
		}
	}
}
