using System.Reflection;
using System.Runtime.CompilerServices;
using NorroTor.GenEdit;

[assembly: ComponentName("GenEdit Hex Editor")]
[assembly: ComponentVersion(0,5,ReleaseState.Beta)]
[assembly: AssemblyTitle("GenEdit.HexEditor")]
[assembly: AssemblyVersion("0.5.0.0")]
[assembly: InternalsVisibleTo("GenEdit.Tests")]
