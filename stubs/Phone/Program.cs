// Stand-in for the phone: starts the backend stand-in, launches the app's launcher activity as
// Android's launcher would (with --notification N: by a tap on a notification kept from an earlier
// run), then takes one command a line from standard input and prints the screen as text after each
// one, once the app is idle.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Host;

namespace Phone
{
    /// <summary>
    /// Each input line is split on spaces: the first word picks a Device call and the following
    /// words are its arguments, and text commands take all the remaining words. A failing command,
    /// such as one with a missing or non-numeric argument, is printed after "!" and the loop goes
    /// on. The loop ends on quit, at end of input, or once Device reports the app closed, and the
    /// program then returns 0.
    /// </summary>
    public static class Program
    {
        private const string Ayuda = "commands: screen | tap ID [N] | item ID POS | select ID POS | group ID G | child ID G C | type ID TEXT | rate ID N | menu ID|home | drawer open|close | button positive|negative|neutral|TEXT | back | background | foreground | network on|off | push TEXT | notification N | quit";

        public static int Main(string[] args)
        {
            string Opcion(string nombre) { int i = Array.IndexOf(args, nombre); return i >= 0 && i + 1 < args.Length ? args[i + 1] : null; }

            string datos = Opcion("--data") ?? Path.Combine(Path.GetTempPath(), "inhotel-phone-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(datos);
            // The app's personal folder (Environment.SpecialFolder.Personal, which .NET reads from
            // XDG_DOCUMENTS_DIR first) is the data folder, whatever the home folder holds.
            Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", Path.GetFullPath(datos));
            Directory.SetCurrentDirectory(datos);

            string puerto = Opcion("--port");
            string backend = puerto != null ? "http://127.0.0.1:" + puerto : HotelBackend.BackendServer.Start(0).Urls.First();
            Environment.SetEnvironmentVariable("BINARYINHOTEL_BACKEND_URL", backend);
            Environment.SetEnvironmentVariable("BINARYINHOTEL_WEATHER_URL", backend + "/weather");
            Console.WriteLine("data folder: " + datos);
            Console.WriteLine(Ayuda);

            Device.LogWriter = Console.Error;
            Device.SetLocale(Opcion("--locale") ?? "es-ES");
            Device.SetNetwork(!args.Contains("--offline"));
            AppDomain.CurrentDomain.ProcessExit += (s, e) => Console.WriteLine("(app closed)");

            Device.Launch(typeof(Binary.InHotel.UI.Droid.Inicio).Assembly, Opcion("--notification"));
            Console.WriteLine(Device.Screen());

            string linea;
            while ((linea = Console.ReadLine()) != null)
            {
                var p = linea.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (p.Length == 0) continue;
                string resto = string.Join(' ', p.Skip(2));
                Console.WriteLine("> " + linea.Trim());
                try
                {
                    switch (p[0])
                    {
                        case "screen": break;
                        case "tap": Device.Tap(p[1], p.Length > 2 ? int.Parse(p[2]) : 0); break;
                        case "item": Device.ClickItem(p[1], int.Parse(p[2])); break;
                        case "select": Device.SelectItem(p[1], int.Parse(p[2])); break;
                        case "group": Device.ClickGroup(p[1], int.Parse(p[2])); break;
                        case "child": Device.ClickChild(p[1], int.Parse(p[2]), int.Parse(p[3])); break;
                        case "type": Device.TypeText(p[1], resto); break;
                        case "rate": Device.SetRating(p[1], float.Parse(p[2], System.Globalization.CultureInfo.InvariantCulture)); break;
                        case "menu": Device.ChooseMenuItem(p[1]); break;
                        case "drawer": Device.Drawer(p[1] == "open"); break;
                        case "button": Device.PressDialogButton(string.Join(' ', p.Skip(1))); break;
                        case "back": Device.Back(); break;
                        case "background": Device.ToBackground(); break;
                        case "foreground": Device.ToForeground(); break;
                        case "network": Device.SetNetwork(p[1] == "on"); break;
                        case "push":
                            if (!Device.DeliverPush(new Dictionary<string, string> { { "message", string.Join(' ', p.Skip(1)) } }))
                                Console.WriteLine("! the app has not registered for push messages");
                            break;
                        case "notification": Device.TapNotification(int.Parse(p[1])); break;
                        case "quit": return 0;
                        default: Console.WriteLine(Ayuda); break;
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("! " + e.Message);
                }
                Console.WriteLine(Device.Screen());
                if (Device.AppClosed) return 0;
            }
            return 0;
        }
    }
}
