using System.Reflection;
using System.Runtime.CompilerServices;
using NorroTor.GenEdit;

[assembly: ComponentName("Console: Nintendo Game Boy Advance")]
[assembly: ComponentVersion(1,0,ReleaseState.Beta)]
[assembly: AssemblyTitle("Console.Nintendo.GameBoyAdvance")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("GenEdit.Tests")]
