using System;
using System.Reflection;

namespace TestAgent
{
    /// <summary>
    /// Runs one test body of REALShufflePlayer.Tests in a process of its own, so that the player
    /// started in it has this program's folder (with the themes) and command line, as when it is
    /// started itself. RSP_TEST names the body as "Class.Method"; the exit code tells the result.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main()
        {
            string[] name = Environment.GetEnvironmentVariable("RSP_TEST").Split('.');
            Type type = Assembly.Load("REALShufflePlayer.Tests").GetType("REALShufflePlayer.Tests." + name[0], true);
            int result = 0;
            try
            {
                type.GetMethod(name[1]).Invoke(null, null);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
                result = 1;
            }
            // The player's threads would keep the process alive.
            Console.Out.Flush();
            Environment.Exit(result);
            return result;
        }
    }
}
