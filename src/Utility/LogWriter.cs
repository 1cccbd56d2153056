/*
 * Writes log lines to the console, one per call, each holding the local time, a level word and the
 * text. The four public methods differ only in the level word they pass to Write. DetailLogManager
 * hands out a new LogWriter each time, but every method is static, so that instance carries no
 * state and the assembly and name given are not used.
 */
using System;
using System.Reflection;

namespace Norsafen.Utility
{
    /// <summary>
    /// Writes one line per call on standard output: the time, the level and the text.
    /// </summary>
    public class LogWriter
    {
        public static void Always(string text)
        {
            Write("ALWAYS", text);
        }

        public static void Debug(string text)
        {
            Write("DEBUG", text);
        }

        public static void Warn(string text)
        {
            Write("WARN", text);
        }

        public static void Error(string text)
        {
            Write("ERROR", text);
        }

        private static void Write(string level, string text)
        {
            // The time has millisecond precision, so a warning prints as, for example,
            // "14:03:07.250 WARN text". Lines from different threads are not ordered by any lock
            // here.
            Console.WriteLine("{0:HH:mm:ss.fff} {1} {2}", DateTime.Now, level, text);
        }
    }

    public static class DetailLogManager
    {
        public static LogWriter GetLogger(Assembly assembly, string name)
        {
            return new LogWriter();
        }
    }
}
