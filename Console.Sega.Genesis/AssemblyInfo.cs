using System.Reflection;
using System.Runtime.CompilerServices;
using NorroTor.GenEdit;

[assembly: ComponentName("Console: Sega Genesis")]
[assembly: ComponentVersion(1,0,ReleaseState.Beta)]
[assembly: AssemblyTitle("Console.Sega.Genesis")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("GenEdit.Tests")]
