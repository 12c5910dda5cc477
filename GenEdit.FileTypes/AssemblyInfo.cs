using System.Reflection;
using NorroTor.GenEdit;

[assembly: ComponentName("GenEdit Standard File Types")]
[assembly: ComponentVersion(1)]
[assembly: AssemblyTitle("GenEdit.FileTypes")]
[assembly: AssemblyVersion("1.0.0.0")]
