// Stand-in for Mono.Android (the packaged app's resources): the app's Resource class, Resources/values*/strings.xml,
// Resources/layout and menu files, Assets/ and Properties/AndroidManifest.xml, read from the app assembly's folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Android.Content.Res
{
    /// <summary>
    /// Maps resource ids to field names by reflecting on the app assembly's Resource class, and
    /// reads layout XML, strings.xml values and the manifest from files under the assembly's
    /// folder, caching each table by class or folder. Setting App to another assembly clears every
    /// cache, so later lookups read the new app.
    /// </summary>
    internal static class AppFiles
    {
        internal static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
        static Assembly app;
        static Type resource;
        static readonly Dictionary<string, Dictionary<int, string>> nombres = new Dictionary<string, Dictionary<int, string>>();
        static readonly Dictionary<string, Dictionary<string, string>> cadenas = new Dictionary<string, Dictionary<string, string>>();
        static XElement manifest;

        internal static string Dir { get; private set; }

        internal static Assembly App
        {
            get { return app; }
            set
            {
                if (app == value) return;
                app = value;
                Dir = Path.GetDirectoryName(value.Location);
                resource = value.GetTypes().FirstOrDefault(t => t.Name == "Resource" && t.GetNestedType("Layout") != null);
                nombres.Clear();
                cadenas.Clear();
                manifest = null;
            }
        }

        // Seen from an activity/service type when the host has not named the app.
        internal static void From(Type type)
        {
            if (app == null) App = type.Assembly;
        }

        static Dictionary<int, string> Tabla(string clase)
        {
            if (!nombres.TryGetValue(clase, out var tabla))
            {
                tabla = new Dictionary<int, string>();
                var tipo = resource?.GetNestedType(clase);
                if (tipo != null)
                    foreach (var f in tipo.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                        tabla.TryAdd((int)f.GetValue(null), f.Name);
                nombres[clase] = tabla;
            }
            return tabla;
        }

        internal static string Name(string clase, int id) => Tabla(clase).TryGetValue(id, out var n) ? n : null;

        internal static int Id(string clase, string name)
        {
            foreach (var p in Tabla(clase)) if (p.Value == name) return p.Key;
            return 0;
        }

        internal static string File(string relative) => Path.Combine(Dir ?? AppContext.BaseDirectory, relative);

        internal static XElement Xml(string folder, string clase, int id)
        {
            string name = Name(clase, id);
            if (name != null)
                foreach (var ext in new[] { ".xml", ".axml" })
                {
                    string path = File(Path.Combine("Resources", folder, name + ext));
                    if (System.IO.File.Exists(path)) return XElement.Load(path);
                }
            throw new Resources.NotFoundException("Resource ID #0x" + id.ToString("x") + (name != null ? " (" + folder + "/" + name + ")" : ""));
        }

        static Dictionary<string, string> Valores(string carpeta)
        {
            if (!cadenas.TryGetValue(carpeta, out var tabla))
            {
                tabla = new Dictionary<string, string>();
                string path = File(Path.Combine("Resources", carpeta, "strings.xml"));
                if (System.IO.File.Exists(path))
                    foreach (var s in XElement.Load(path).Elements("string"))
                        tabla[(string)s.Attribute("name")] = Unescape(s.Value);
                cadenas[carpeta] = tabla;
            }
            return tabla;
        }

        static string Unescape(string s)
        {
            s = s.Trim();
            if (s.Length > 1 && s[0] == '"' && s[s.Length - 1] == '"') s = s.Substring(1, s.Length - 2);
            return s.Replace("\\n", "\n").Replace("\\'", "'").Replace("\\\"", "\"").Replace("\\t", "\t");
        }

        // values-<lang>-r<COUNTRY>, values-<lang>, then values/.
        internal static string String(string name, Java.Util.Locale locale)
        {
            var carpetas = new List<string>();
            if (locale != null && locale.Country.Length > 0) carpetas.Add("values-" + locale.Language + "-r" + locale.Country);
            if (locale != null) carpetas.Add("values-" + locale.Language);
            carpetas.Add("values");
            foreach (var c in carpetas)
                if (Valores(c).TryGetValue(name, out var v)) return v;
            return null;
        }

        // "@string/x" → the string; other values as written.
        internal static string Text(string value)
        {
            if (value != null && value.StartsWith("@string/"))
                return String(value.Substring(8), Resources.App.Locale) ?? value;
            return value;
        }

        internal static XElement Manifest
        {
            get
            {
                if (manifest == null)
                {
                    string path = File(Path.Combine("Properties", "AndroidManifest.xml"));
                    manifest = System.IO.File.Exists(path) ? XElement.Load(path) : new XElement("manifest");
                }
                return manifest;
            }
        }

        internal static string PackageName => (string)Manifest.Attribute("package") ?? app?.GetName().Name;
    }
}
