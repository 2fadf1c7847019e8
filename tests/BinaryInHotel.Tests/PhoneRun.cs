using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace BinaryInHotel.Tests
{
    /// <summary>
    /// Runs the start program (stubs/Phone) as a process of its own, with a fresh data folder
    /// unless one is given, types the commands and returns what it printed: the first screen,
    /// then "> command" and the screen after each command.
    /// </summary>
    public static class PhoneRun
    {
        public static string Run(string opciones, params string[] comandos)
        {
            // A home folder that holds Documents/, as on most desktop machines: the app keeps to the data folder.
            string casa = Path.Combine(Path.GetTempPath(), "inhotel-home");
            Directory.CreateDirectory(Path.Combine(casa, "Documents"));
            var inicio = new ProcessStartInfo("dotnet", $"\"{Path.Combine(AppContext.BaseDirectory, "Phone.dll")}\" {opciones}")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                Environment = { ["HOME"] = casa },
            };
            using (var proceso = Process.Start(inicio))
            {
                proceso.ErrorDataReceived += (s, e) => { };
                proceso.BeginErrorReadLine();
                var salida = proceso.StandardOutput.ReadToEndAsync();
                foreach (var comando in comandos.Concat(new[] { "quit" }))
                    proceso.StandardInput.WriteLine(comando);
                proceso.StandardInput.Close();
                if (!proceso.WaitForExit(180000))
                    proceso.Kill(true);
                return salida.Result;
            }
        }

        /// <summary>
        /// The screen printed after the given command (its last run), up to the next command.
        /// </summary>
        public static string After(this string salida, string comando)
        {
            int i = salida.LastIndexOf("> " + comando + "\n", StringComparison.Ordinal);
            if (i < 0) throw new ArgumentException("command not run: " + comando);
            int fin = salida.IndexOf("\n> ", i + 1, StringComparison.Ordinal);
            return fin < 0 ? salida.Substring(i) : salida.Substring(i, fin - i);
        }
    }
}
