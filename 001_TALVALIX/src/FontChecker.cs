/*
 * Verifies that five font families can be created by building each one in regular, bold, italic
 * and bold-italic at 8.25 points. RunFontChecks hands off to the nested probe, which checks the
 * families in a fixed order. A failing family shows its own resource-keyed error and refreshes
 * message state, then checking moves on to the next family.
 */
using System;
using System.Drawing;

namespace TALVALIX
{
   public static class FontChecker
   {
      public static void RunFontChecks ()
      {
         FontProbe.CheckFonts ();

      }

      private static class FontProbe
      {
         public static void CheckFonts ()
         {
            CheckFont ("Microsoft Sans Serif", "ERROR_FONT_MICROSOFT_SANS_SERIF");
            CheckFont ("Arial", "ERROR_FONT_ARIAL");
            CheckFont ("Verdana", "ERROR_FONT_VERDANA");
            CheckFont ("Courier New", "ERROR_FONT_COURIER_NEW");
            CheckFont ("Tahoma", "ERROR_FONT_TAHOMA");


         }

         private static void CheckFont (string fontName, String errorKey)

         {
            try
            {
               // Each font is disposed at once; only whether construction throws matters.
               using (new Font ((fontName), 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0))))
               {
               }
               using (new Font ((fontName), 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0))))
               {
               }
               using (new Font ((fontName), 8.25f, FontStyle.Italic, GraphicsUnit.Point, ((byte) (0))))
               {
               }
               using (new Font ((fontName), 8.25f, (FontStyle.Bold | FontStyle.Italic), GraphicsUnit.Point, ((byte) (0))))
               {
               }
            }
            catch
            {

               // The first failing style skips the remaining ones, so each family reports at most
               // once.
               Translation.Messages.ShowError (errorKey, Translation.Messages.TextMode.ResourceKey);
               Backend.Connection.Accessors.MessageState.Refresh ();
            }

         }
      }
   }
}
