/*
 * Runs the example host as a separate dotnet process on a fresh temporary plugins folder holding
 * empty track files and, if asked, Spookbox.dll, then compares its whole standard output with the
 * expected lines. Track builds the files, Start launches the host, and Lines joins the expected
 * lines.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace MixtapeFix.Tests
{
    public class MixtapeFixTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own empty folder.
        /// </summary>
        private readonly string plugins = Directory.CreateTempSubdirectory().FullName;

        private string Track(string path)
        {
            string full = Path.Combine(plugins, path);
            Directory.CreateDirectory(Path.GetDirectoryName(full));
            File.Create(full).Dispose();
            return full;
        }

        private string Start(bool withSpookbox)
        {
            if (withSpookbox)
            {
                Directory.CreateDirectory(Path.Combine(plugins, "Spookbox"));
                // The host loads every DLL under the plugins folder, so this copy is what makes
                // Spookbox present.
                File.Copy(Path.Combine(AppContext.BaseDirectory, "Spookbox.dll"), Path.Combine(plugins, "Spookbox", "Spookbox.dll"));
            }
            using Process host = Process.Start(new ProcessStartInfo("dotnet", [Path.Combine(AppContext.BaseDirectory, "example.dll"), plugins]) { RedirectStandardOutput = true });
            // Reading all output before waiting keeps a full pipe from blocking the host.
            string output = host.StandardOutput.ReadToEnd();
            host.WaitForExit();
            return output;
        }

        private static string Lines(params string[] lines) => string.Join("", Array.ConvertAll(lines, line => line + "\n"));

        [Fact]
        public void WithoutSpookboxOnlyWarns()
        {
            Track("A/SpookboxMixtape/b.ogg");
            Track("B/C/SpookboxMixtape/a.ogg");
            Assert.Equal(Lines("[Warning:MixtapeFix] Spöökbox not found, nothing to fix"), Start(false));
        }

        [Fact]
        public void AddsNestedTracksDropsRepeatsSortsAndReloads()
        {
            string b = Track("A/SpookboxMixtape/b.ogg"), d = Track("A/SpookboxMixtape/d.ogg");
            string a = Track("B/C/SpookboxMixtape/a.ogg"), c = Track("B/C/D/SpookboxMixtape/c.ogg");
            // B.OGG counts as a repeat of b.ogg, so five files give 4 tracks: 2 from A plus a and
            // c from the nested folders.
            Track("B/C/D/SpookboxMixtape/B.OGG");
            string info = "[Info:MixtapeFix] Track list: 2 found by Spöökbox -> 4 after adding nested folders and removing duplicates";
            Assert.Equal(Lines(info, info, "Loaded " + a, "Loaded " + b, "Loaded " + c, "Loaded " + d, info, a, b, c, d), Start(true));
        }

        [Fact]
        public void NothingToAddNeitherLogsNorReloads()
        {
            string a = Track("A/SpookboxMixtape/a.ogg");
            Assert.Equal(Lines(a), Start(true));
        }
    }
}
