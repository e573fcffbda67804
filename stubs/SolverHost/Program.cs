// Stand-in for the solver host program (the host application is absent): creates the platform,
// loads the solvers of a folder and lists them, or gets one by its id.
using System;
using System.Diagnostics;
using PriveRo.Syvotro.Common.SolverAPI;

namespace SolverHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: SolverHost.exe <solvers folder> [solver id]");
                return 2;
            }

            // Plug-in loading reports its errors and warnings through the trace log.
            Trace.Listeners.Add(new ConsoleTraceListener(true));
            using (CorePlatform platform = new CorePlatform(args[0]))
            {
                SolverLoader loader = new SolverLoader();
                platform.AddComponent(loader);
                loader.SolversLoaded += (sender, descriptors) =>
                {
                    foreach (ISolverDescriptor descriptor in descriptors)
                        Console.WriteLine("{0}\t{1}", descriptor.SolverID, descriptor.SolverType.FullName);
                };
                platform.GetComponent<ISolverLoader>().LoadSolvers(platform);
                Console.WriteLine("{0} solver(s) loaded", loader.SolversCount);

                if (args.Length > 1)
                {
                    ISolver solver = loader.GetSolver<ISolver>(args[1]);
                    Console.WriteLine(solver == null ? "solver " + args[1] + " not found" : "solver " + args[1] + ": " + solver.GetType().FullName);
                    return solver == null ? 1 : 0;
                }
            }

            return 0;
        }
    }
}
