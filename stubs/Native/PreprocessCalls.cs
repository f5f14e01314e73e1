// Stand-in for the native recognition engine's page preprocessing: deskew, rotate and invert are
// worked out from the pixels of the page's preprocessed image, and their result replaces that
// image; the original image stays as it was.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Leadtools;
using Leadtools.Codecs;
using Leadtools.Forms.Ocr.Professional.Internal;
using Leadtools.ImageProcessing.Core;
using SkiaSharp;

namespace Leadtools.Forms.Ocr.Internal
{
   public static unsafe partial class imports
   {
      /// <summary>
      /// Runs one preprocessing command (an OcrAutoPreprocessPageCommand value) on the page's
      /// preprocessed image. The session's progress procedure hears process 0 from 0 to 100
      /// percent; when it answers other than RCERR_OK the image is left as it was and RCERR_BREAK
      /// is returned.
      /// </summary>
      public static RECERR RecPreprocessPage(ScanSoftHelper* engine, int sid, RECPAGESTRUCT* page, int command)
      {
         RecPage state = Page(engine, page);
         if (state == null)
            return RECERR.RCERR_PAGE_HANDLE_NOT_FOUND;
         RecSession session = state.Engine.GetSession(sid);
         if (session == null)
            return RECERR.RCERR_INVALID_HANDLE;

         RasterImage result;
         RECERR ret;
         switch ((OcrAutoPreprocessPageCommand)command)
         {
            case OcrAutoPreprocessPageCommand.Deskew:
               ret = PagePreprocessing.Deskew(state.Engine, sid, session, state.Processed, out result);
               break;
            case OcrAutoPreprocessPageCommand.Rotate:
               ret = PagePreprocessing.Rotate(state.Engine, session, state.Processed, out result);
               break;
            case OcrAutoPreprocessPageCommand.Invert:
               ret = PagePreprocessing.Invert(session, state.Processed, out result);
               break;
            default:
               return RECERR.RCERR_INVALID_PARAMETERS;
         }

         if (ret == RECERR.RCERR_OK && result != null)
         {
            state.Processed.Dispose();
            state.Processed = result;
         }
         return ret;
      }
   }
}

namespace Leadtools.Forms.Ocr.Professional.Internal
{
   internal static unsafe class PagePreprocessing
   {
      /// <summary>Largest skew, in degrees, that deskewing looks for, and the step of its search.</summary>
      private const double MaxSkew = 10, SkewStep = 0.25;

      /// <summary>Longest side of the binarized copy the skew is measured on.</summary>
      private const int MeasureSize = 1000;

      /// <summary>
      /// Finds the skew of the text lines: the angle whose projection of the ink pixels onto the
      /// vertical has the largest sum of squared row counts (level lines make sharp, full rows),
      /// on a binarized copy at most MeasureSize pixels long, thresholded at the session's
      /// Recognition.PreProcessing.Threshold. The result is the image turned back by that angle
      /// about its centre, the corners filled with the page's background; null when the lines are
      /// level.
      /// </summary>
      internal static RECERR Deskew(RecEngine engine, int sid, RecSession session, RasterImage image, out RasterImage result)
      {
         result = null;
         if (session.Report(0, 0) != RECERR.RCERR_OK)
            return RECERR.RCERR_BREAK;

         object boxed;
         int threshold = CoreMethods.GetValue(engine, sid, "Recognition.PreProcessing.Threshold", out boxed) == RECERR.RCERR_OK && boxed is int ? (int)boxed : 128;

         // Each cell of step x step pixels is dark when its mean gray is below the threshold.
         int step = Math.Max(1, (Math.Max(image.Width, image.Height) + MeasureSize - 1) / MeasureSize);
         int width = image.Width / step, height = image.Height / step;
         bool[] dark = new bool[width * height];
         int darkCount = 0;
         for (int y = 0; y < height; y++)
         {
            for (int x = 0; x < width; x++)
            {
               int sum = 0;
               for (int dy = 0; dy < step; dy++)
                  for (int dx = 0; dx < step; dx++)
                     sum += image.GetGray(x * step + dx, y * step + dy);
               if (sum < threshold * step * step)
               {
                  dark[y * width + x] = true;
                  darkCount++;
               }
            }
         }

         // On a mostly dark page the ink is the light pixels.
         bool inverted = 2 * darkCount > dark.Length;
         int inkCount = inverted ? dark.Length - darkCount : darkCount;
         int[] inkX = new int[inkCount], inkY = new int[inkCount];
         for (int i = 0, n = 0; i < dark.Length; i++)
         {
            if (dark[i] != inverted)
            {
               inkX[n] = i % width;
               inkY[n] = i / width;
               n++;
            }
         }

         int steps = (int)Math.Round(MaxSkew / SkewStep);
         long[] rows = new long[height + 2 * width + 2];
         double bestAngle = 0;
         long bestScore = -1;
         // From level outwards, so a tie keeps the smaller angle.
         for (int i = 0; i <= 2 * steps; i++)
         {
            double angle = (i % 2 == 0 ? 1 : -1) * ((i + 1) / 2) * SkewStep;
            double sin = Math.Sin(angle * Math.PI / 180), cos = Math.Cos(angle * Math.PI / 180);
            Array.Clear(rows);
            for (int n = 0; n < inkCount; n++)
               rows[(int)Math.Floor(inkY[n] * cos - inkX[n] * sin) + width + 1]++;

            long score = 0;
            foreach (long count in rows)
               score += count * count;
            if (score > bestScore)
            {
               bestScore = score;
               bestAngle = angle;
            }

            if (i % 10 == 9 && session.Report(0, 90 * (i + 1) / (2 * steps + 1)) != RECERR.RCERR_OK)
               return RECERR.RCERR_BREAK;
         }

         RasterImage turned = null;
         if (bestAngle != 0)
         {
            turned = Turn(image, image.Width, image.Height, inverted ? SKColors.Black : SKColors.White, image.XResolution, image.YResolution, canvas =>
            {
               canvas.RotateDegrees(-(float)bestAngle, image.Width / 2f, image.Height / 2f);
            });
         }

         if (session.Report(0, 100) != RECERR.RCERR_OK)
         {
            if (turned != null)
               turned.Dispose();
            return RECERR.RCERR_BREAK;
         }
         result = turned;
         return RECERR.RCERR_OK;
      }

      /// <summary>
      /// Uprights a page turned by 90, 180 or 270 degrees: tesseract's orientation detection
      /// (osd) tells how far the page must be turned clockwise. The result is null when the page
      /// is upright or has too little text to tell.
      /// </summary>
      internal static RECERR Rotate(RecEngine engine, RecSession session, RasterImage image, out RasterImage result)
      {
         result = null;
         if (!File.Exists(Path.Combine(engine.Directory, "osd.traineddata")))
            return RECERR.RCERR_MODULE_NOT_PRESENT;
         if (session.Report(0, 0) != RECERR.RCERR_OK)
            return RECERR.RCERR_BREAK;

         string output = Tesseract.RunOnImage(engine, image, null, "--psm", "0");

         if (session.Report(0, 50) != RECERR.RCERR_OK)
            return RECERR.RCERR_BREAK;

         // "Rotate: N" follows the page's detected orientation; tesseract fails on a page with
         // too few characters, which is then left as it is.
         int degrees = 0;
         foreach (string line in (output ?? "").Split('\n'))
         {
            if (line.StartsWith("Rotate:", StringComparison.Ordinal))
               int.TryParse(line.Substring(7).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out degrees);
         }

         // The osd can take a page of capitals alone for its half-turned opposite, with little
         // confidence: the turn it names and the opposite turn are both read, and the one that
         // tesseract reads with more confidence is kept.
         RasterImage turned = TurnClockwise(image, degrees), opposite = TurnClockwise(image, (degrees + 180) % 360);
         if (ReadingConfidence(engine, opposite ?? image) > ReadingConfidence(engine, turned ?? image))
         {
            RasterImage better = opposite;
            opposite = turned;
            turned = better;
         }
         if (opposite != null)
            opposite.Dispose();

         if (session.Report(0, 100) != RECERR.RCERR_OK)
         {
            if (turned != null)
               turned.Dispose();
            return RECERR.RCERR_BREAK;
         }
         result = turned;
         return RECERR.RCERR_OK;
      }

      /// <summary>The image turned clockwise by 90, 180 or 270 degrees; null for other turns.</summary>
      private static RasterImage TurnClockwise(RasterImage image, int degrees)
      {
         int w = image.Width, h = image.Height;
         if (degrees == 90 || degrees == 270)
         {
            return Turn(image, h, w, SKColors.White, image.YResolution, image.XResolution, canvas =>
            {
               canvas.Translate(degrees == 90 ? h : 0, degrees == 90 ? 0 : w);
               canvas.RotateDegrees(degrees);
            });
         }
         if (degrees == 180)
            return Turn(image, w, h, SKColors.White, image.XResolution, image.YResolution, canvas => canvas.RotateDegrees(180, w / 2f, h / 2f));
         return null;
      }

      /// <summary>The mean confidence of the words tesseract reads on the image; 0 when it reads none.</summary>
      private static double ReadingConfidence(RecEngine engine, RasterImage image)
      {
         double[] confidences = Tesseract.WordRows(Tesseract.RunTsv(engine, image, null, "--psm", "6") ?? "")
            .Select(columns => double.Parse(columns[10], CultureInfo.InvariantCulture))
            .ToArray();
         return confidences.Length > 0 ? confidences.Average() : 0;
      }

      /// <summary>
      /// Inverts a mostly dark page (light text on a dark ground), as the inverted-page command
      /// finds it; null when the page is not inverted.
      /// </summary>
      internal static RECERR Invert(RecSession session, RasterImage image, out RasterImage result)
      {
         result = null;
         if (session.Report(0, 0) != RECERR.RCERR_OK)
            return RECERR.RCERR_BREAK;

         RasterImage copy = image.Clone();
         InvertedPageCommand command = new InvertedPageCommand();
         command.Run(copy);
         RECERR ret = session.Report(0, 100) == RECERR.RCERR_OK ? RECERR.RCERR_OK : RECERR.RCERR_BREAK;
         if (ret == RECERR.RCERR_OK && command.IsInverted)
            result = copy;
         else
            copy.Dispose();
         return ret;
      }

      /// <summary>
      /// Draws the image through the canvas transform onto a new width x height image of the same
      /// depth, on the given ground.
      /// </summary>
      private static RasterImage Turn(RasterImage image, int width, int height, SKColor ground, int xResolution, int yResolution, Action<SKCanvas> transform)
      {
         using (SKBitmap source = image.ToSKBitmap())
         using (SKImage sourceImage = SKImage.FromBitmap(source))
         using (SKBitmap target = new SKBitmap(new SKImageInfo(width, height, SKColorType.Bgra8888, SKAlphaType.Premul)))
         using (SKCanvas canvas = new SKCanvas(target))
         {
            canvas.Clear(ground);
            transform(canvas);
            canvas.DrawImage(sourceImage, 0, 0, new SKSamplingOptions(SKFilterMode.Linear), null);
            canvas.Flush();

            RasterImage result = RasterImage.FromSKBitmap(target, image.BitsPerPixel, xResolution, yResolution);
            result.Page = image.Page;
            result.OriginalFormat = image.OriginalFormat;
            return result;
         }
      }
   }
}
