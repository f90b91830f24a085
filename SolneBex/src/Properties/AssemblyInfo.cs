using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

// The Burn engine's managed host creates the class named here.
[assembly: BootstrapperApplication(typeof(SolneBex.SolneBex))]
