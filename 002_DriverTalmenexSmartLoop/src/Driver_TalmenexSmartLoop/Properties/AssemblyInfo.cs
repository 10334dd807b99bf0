using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("SmartLook.Tests")]
[assembly: InternalsVisibleTo("LorvaRa")]
