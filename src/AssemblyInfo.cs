using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Information about this assembly is defined by the following attributes. 
// Change them to the values specific to your project.

#if IS_DEV_BUILD
[assembly: AssemblyTitle("GarsaTia.API (Dev)")]
#else
[assembly: AssemblyTitle("GarsaTia.API")]
#endif
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Example Studios Inc.")]
[assembly: AssemblyProduct("API for GarsaTia's Rewards SDK for Unity")]
[assembly: AssemblyCopyright("© 2020 Example Studios, Inc. All rights reserved.")]
[assembly: AssemblyTrademark("")]

[assembly: AssemblyVersion("1.0.*")]

// Setting ComVisible to false makes the types in this assembly not visible 
// to COM components.  If you need to access a type in this assembly from 
// COM, set the ComVisible attribute to true on that type.
[assembly: ComVisible(false)]
