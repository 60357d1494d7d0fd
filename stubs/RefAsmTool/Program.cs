// Build tool, not part of the program: copies a reference System.Data.dll with the types of the
// System.Data.OleDb namespace made non-public, so that the MS Access stand-in (OleDbStandIn)
// alone serves those names to the parts that reference both.
using System;
using System.IO;
using Mono.Cecil;

namespace RefAsmTool
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: RefAsmTool <System.Data.dll> <output System.Data.dll>");
                return 1;
            }
            using (AssemblyDefinition assembly = AssemblyDefinition.ReadAssembly(args[0]))
            {
                foreach (TypeDefinition type in assembly.MainModule.Types)
                {
                    if (type.Namespace == "System.Data.OleDb" && type.IsPublic)
                    {
                        type.IsPublic = false;
                    }
                }
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(args[1])));
                assembly.Write(args[1]);
            }
            return 0;
        }
    }
}
