using System.Reflection;

// The add-in carries the product's version: CsMphModels compares a model's version with it.
[assembly: AssemblyVersion(RallaVik.RennetorVersion.FullVersion)]
