using System.Reflection;

[assembly: AssemblyVersion("6.2.3.0")]
