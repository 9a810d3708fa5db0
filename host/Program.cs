// The short example that does Unity's part: it builds the scene, starts it, and reads typed lines
// (see README.md). Usage: dotnet run --project host [level folder]
using System;
using System.IO;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string levels = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "levels");
            Scene scene = new Scene(levels);
            scene.start();
            Console.Write(scene.changes());
            string typed;
            while ((typed = Console.ReadLine()) != null)
            {
                try
                {
                    if (!scene.line(typed)) break;
                }
                catch (Exception e)
                {
                    Exception inner = e.InnerException ?? e;
                    Console.WriteLine("! " + inner.GetType().Name + ": " + inner.Message);
                }
                Console.Write(scene.changes());
            }
            return 0;
        }
    }
}
