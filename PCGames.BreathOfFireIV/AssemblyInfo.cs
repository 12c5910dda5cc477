using System.Reflection;
using System.Runtime.CompilerServices;
using NorroTor.GenEdit;

[assembly: ComponentName("PC Games: Breath of Fire IV")]
[assembly: ComponentVersion(1,0,ReleaseState.Beta)]
[assembly: AssemblyTitle("PCGames.BreathOfFireIV")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("GenEdit.Tests")]
