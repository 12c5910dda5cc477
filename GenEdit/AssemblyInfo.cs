using System.Reflection;
using System.Runtime.CompilerServices;
using NorroTor.GenEdit;

// Main loads the exe itself as a component, so it carries both component attributes.
[assembly: ComponentName("GenEdit")]
[assembly: ComponentVersion(1)]

// AboutBox shows the product name and version.
[assembly: AssemblyTitle("GenEdit")]
[assembly: AssemblyProduct("GenEdit")]
[assembly: AssemblyCopyright("Copyright (c) 2003, 2004 Alex Sample")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("GenEdit.Tests")]
