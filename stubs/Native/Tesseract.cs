// Stand-in recognizer: hands page and zone images on to Debian's tesseract command-line program.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Leadtools;
using Leadtools.Codecs;

namespace Leadtools.Forms.Ocr.Professional.Internal
{
   internal static class Tesseract
   {
      /// <summary>Runs tesseract and returns its standard output; null when it cannot be run.</summary>
      internal static string Run(params string[] arguments)
      {
         ProcessStartInfo info = new ProcessStartInfo("tesseract");
         foreach (string argument in arguments)
            info.ArgumentList.Add(argument);
         info.RedirectStandardOutput = true;
         info.RedirectStandardError = true;
         info.UseShellExecute = false;
         try
         {
            using (Process process = Process.Start(info))
            {
               System.Threading.Tasks.Task<string> error = process.StandardError.ReadToEndAsync();
               string output = process.StandardOutput.ReadToEnd();
               process.WaitForExit();
               error.Wait();
               // --list-langs writes its header to either stream, depending on the version.
               return process.ExitCode == 0 ? error.Result + output : null;
            }
         }
         catch (System.ComponentModel.Win32Exception)
         {
            return null;
         }
      }

      /// <summary>
      /// Runs tesseract on the image, saved as a PNG for the run, with the given options and those
      /// of the languages the engine has, and returns its tsv table; null when it cannot be run.
      /// The table may follow tesseract's messages.
      /// </summary>
      internal static string RunTsv(RecEngine engine, RasterImage image, LANGUAGES[] languages, params string[] options)
      {
         List<string> arguments = new List<string>(options);
         arguments.Add("tsv");
         return RunOnImage(engine, image, languages, arguments.ToArray());
      }

      /// <summary>
      /// Runs tesseract on the image, saved as a PNG for the run, with the given options (the last
      /// ones may name an output configuration) and those of the languages the engine has.
      /// </summary>
      internal static string RunOnImage(RecEngine engine, RasterImage image, LANGUAGES[] languages, params string[] options)
      {
         string png = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
         try
         {
            using (RasterCodecs codecs = new RasterCodecs())
               codecs.Save(image, png, RasterImageFormat.Png, 0);

            List<string> arguments = new List<string> { "--tessdata-dir", engine.Directory, png, "stdout" };
            string codes = string.Join("+", (languages ?? new LANGUAGES[0]).Select(RecEngine.GetRecognizerLanguage).Where(code => code != null && engine.Languages.Contains(code)).Distinct());
            if (codes.Length > 0)
            {
               arguments.Add("-l");
               arguments.Add(codes);
            }
            arguments.AddRange(options);
            return Run(arguments.ToArray());
         }
         finally
         {
            File.Delete(png);
         }
      }

      /// <summary>
      /// The columns of the word rows (level 5, with text) of tesseract's tsv output: level, page,
      /// block, paragraph, line, word, left, top, width, height, confidence, text.
      /// </summary>
      internal static IEnumerable<string[]> WordRows(string tsv)
      {
         bool header = false;
         foreach (string row in tsv.Split('\n'))
         {
            // The output may begin with tesseract's messages; the table starts at its header.
            if (!header)
            {
               header = row.StartsWith("level\t", StringComparison.Ordinal);
               continue;
            }

            string[] columns = row.TrimEnd('\r').Split('\t');
            if (columns.Length >= 12 && columns[0] == "5" && columns[11].Trim().Length > 0)
               yield return columns;
         }
      }

      /// <summary>The data folder tesseract uses when none is given.</summary>
      internal static string DefaultDirectory()
      {
         string output = Run("--list-langs");
         if (output != null)
         {
            int start = output.IndexOf('"');
            int end = start < 0 ? -1 : output.IndexOf('"', start + 1);
            if (end > start)
               return output.Substring(start + 1, end - start - 1);
         }

         return AppContext.BaseDirectory;
      }

      internal static IEnumerable<string> ListLanguages(string directory)
      {
         string output = Run("--tessdata-dir", directory, "--list-langs");
         if (output == null)
            yield break;

         foreach (string line in output.Split('\n'))
         {
            string name = line.Trim();
            if (name.Length > 0 && !name.StartsWith("List of", StringComparison.Ordinal) && name != "osd")
               yield return name;
         }
      }
   }
}
