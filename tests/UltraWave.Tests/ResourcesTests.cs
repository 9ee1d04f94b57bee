/*
 * Checks that the resources compiled into the suite match what its source code asks for.
 * ReadsInSource scans the source tree with regular expressions: it ties each resource manager
 * construction to the variable it is assigned to, then files every literal key read through that
 * variable under the manager's resource set. The test loads each set's invariant resources from
 * the suite assembly and collects any set or key that is absent. It then spot-checks one form's
 * ApplyResources result, one bitmap and one embedded stream.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;
using Xunit;

namespace UltraWave.Tests
{
    public class ResourcesTests
    {
        static readonly Assembly Suite = typeof(UltraWave_Suite.MainForm).Assembly;

        // Reads 005's sources the way the code uses its resources: the sets named in
        // new ResourceManager("...") and ComponentResourceManager(typeof(...)), and the literal keys
        // read through each manager (the typed *Strings classes included). A manager field is found
        // in the file that reads it or in another part of the same class.
        static Dictionary<string, HashSet<string>> ReadsInSource(string src)
        {
            // Strings and comments are matched in one pass so that a comment marker inside a
            // string is left alone; comments become spaces of equal length, so later match indexes
            // still line up with the file text, while strings stay readable for the name patterns.
            var code = Directory.GetFiles(src, "*.cs", SearchOption.AllDirectories).OrderBy(f => f).ToDictionary(f => f,
                f => Regex.Replace(File.ReadAllText(f), @"@""(?:""""|[^""])*""|""(?:\\.|[^""\\\n])*""|//[^\n]*|/\*[\s\S]*?\*/",
                    m => m.Value.StartsWith("/") ? new string(' ', m.Length) : m.Value));
            // For "rm = new ResourceManager(", with pos at "new", this yields "rm"; for
            // "res.GetString(", with pos at the dot, it yields "res".
            Func<string, int, string> before = (text, pos) =>    // the name that ends just before pos
                Regex.Match(text.Substring(Math.Max(0, pos - 120), Math.Min(pos, 120)), @"(?<![\w.])(?:this\s*\.\s*)?(\w+)\s*[=.]?\s*$").Groups[1].Value;
            // Class names are prefixed with their directory, so partial classes in one folder
            // overlap while same-named classes in different folders do not.
            var classes = code.ToDictionary(kv => kv.Key, kv => new HashSet<string>(
                Regex.Matches(kv.Value, @"\bclass\s+(\w+)").Cast<Match>().Select(m => Path.GetDirectoryName(kv.Key) + "/" + m.Groups[1].Value)));
            var binds = new List<(string File, int Pos, string Var, string Name)>();
            foreach (var kv in code)
            {
                foreach (Match m in Regex.Matches(kv.Value, @"new\s+(?:global::)?(?:System\.Resources\.)?ResourceManager\(\s*""([^""]+)"""))
                    binds.Add((kv.Key, m.Index, before(kv.Value, m.Index), m.Groups[1].Value));
                foreach (Match m in Regex.Matches(kv.Value, @"new\s+(?:System\.ComponentModel\.)?ComponentResourceManager\(\s*typeof\(\s*([\w.]+)\s*\)"))
                {
                    string type = m.Groups[1].Value;
                    // A short type name is qualified with the last namespace declared before it.
                    string ns = Regex.Matches(kv.Value.Substring(0, m.Index), @"\bnamespace\s+([\w.]+)").Cast<Match>().Last().Groups[1].Value;
                    binds.Add((kv.Key, m.Index, before(kv.Value, m.Index), type.StartsWith("UltraWave_Suite.") ? type : ns + "." + type));
                }
            }
            var sets = binds.Select(b => b.Name).Distinct().ToDictionary(n => n, n => new HashSet<string>());
            foreach (var kv in code)
                foreach (Match m in Regex.Matches(kv.Value, @"\.\s*Get(?:String|Object|Stream)\s*\(\s*\$?""((?:[^""\\{]|\\.)*)"""))
                {
                    string var = before(kv.Value, m.Index);
                    // Preference order: the nearest earlier binding of the same variable in this
                    // file, then any binding of it in this file, then one in another file that
                    // shares a class.
                    var mine = binds.Where(b => b.Var == var && b.File == kv.Key).ToList();
                    var bind = mine.LastOrDefault(b => b.Pos < m.Index).Name ?? mine.FirstOrDefault().Name
                        ?? binds.FirstOrDefault(b => b.Var == var && classes[b.File].Overlaps(classes[kv.Key])).Name;
                    if (bind == null && var == "ResourceManager")   // inside a typed *Strings class
                        bind = binds.LastOrDefault(b => b.Var == "temp" && b.File == kv.Key).Name;
                    // Reads whose variable matches no binding are dropped; Unescape turns C#
                    // escapes into the actual key text.
                    if (bind != null) sets[bind].Add(Regex.Unescape(m.Groups[1].Value));
                }
            return sets;
        }

        [Fact]
        public void EveryResourceSetTheCodeNamesLoadsWithEveryKeyTheCodeReads()
        {
            // Walks up from the test binaries until a folder holding UltraWave_Suite/src is found.
            string dir = Path.GetDirectoryName(typeof(ResourcesTests).Assembly.Location);
            while (!Directory.Exists(Path.Combine(dir, "UltraWave_Suite", "src"))) dir = Path.GetDirectoryName(dir);
            var sets = ReadsInSource(Path.Combine(dir, "UltraWave_Suite", "src"));
            var missing = new List<string>();
            foreach (var set in sets)
            {
                ResourceSet rs = null;
                // With tryParents false every key must exist in the neutral resources; a missing
                // manifest leaves rs null, so the whole set is reported.
                try { rs = new ResourceManager(set.Key, Suite).GetResourceSet(CultureInfo.InvariantCulture, true, false); }
                catch (MissingManifestResourceException) { }
                if (rs == null) { missing.Add(set.Key); continue; }
                missing.AddRange(set.Value.Where(k => rs.GetObject(k) == null).Select(k => set.Key + ": " + k));
            }
            // Guards against the scanner finding too little, which would let the empty check pass
            // trivially.
            Assert.True(sets.Count > 90, "found " + sets.Count + " resource sets");
            Assert.Empty(missing);

            // a form's resources reach its controls through ApplyResources; the start reads Auth.xml
            var form = new System.Windows.Forms.Form();
            // The "$this" prefix selects the form's own properties, such as its Text.
            new ComponentResourceManager(Suite.GetType("UltraWave_Suite.Node.frmSchema", true)).ApplyResources(form, "$this");
            Assert.Equal("Data Folder", form.Text);
            Assert.IsType<System.Drawing.Bitmap>(new ResourceManager("UltraWave_Suite.Properties.Resources", Suite).GetObject("accelerometer"));
            Assert.NotNull(Suite.GetManifestResourceStream("UltraWave_Suite.Resources.Auth.xml"));
        }
    }
}
