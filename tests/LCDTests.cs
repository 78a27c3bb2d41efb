/*
 * Unit tests for the LCD dot-matrix control. Each test builds a fresh LCD, sets its properties,
 * paints it into a bitmap through Vykresli and reads single dots back with Bod, expecting Lime for
 * lit and DarkGreen for unlit unless colors are set. The Ulohy tests cover presets, character
 * patterns, text rendering, sizing and colors. The Pravidla tests cover invalid characters,
 * patterns that do not match the grid, and empty or ignored text.
 */
using System;
using System.Drawing;
using System.Linq;
using Xunit;

namespace LCD.Tests
{
    public class LCDTests
    {
        #region Pomocne
        /// <summary>
        /// Vykreslí LCD přes jeho vlastní Paint do bitmapy, která pojme i 40 sloupců.
        /// </summary>
        private static Bitmap Vykresli(LCD lcd)
        {
            // A 40×11 grid needs 162×46 pixels (see the size checks below), so 170×50 leaves a
            // margin.
            Bitmap obraz = new Bitmap(170, 50);
            // The control sizes itself while painting, so the second paint covers the new size.
            lcd.DrawToBitmap(obraz, new Rectangle(0, 0, obraz.Width, obraz.Height));
            lcd.DrawToBitmap(obraz, new Rectangle(0, 0, obraz.Width, obraz.Height));
            return obraz;
        }

        /// <summary>
        /// Barva bodu v řádku radek a sloupci sloupec.
        /// </summary>
        private static int Bod(Bitmap obraz, int radek, int sloupec)
        {
            // Each dot takes a 4-pixel cell after a 2-pixel offset, so this samples the cell's
            // middle; row 1, column 1 reads pixel (6, 6).
            return obraz.GetPixel(2 + 4 * sloupec, 2 + 4 * radek).ToArgb();
        }
        #endregion

        #region Ulohy
        [Fact]
        public void Zobrazeni_preset_sets_grid_pattern_and_size()
        {
            LCD lcd = new LCD();
            lcd.Zobrazeni = LCD.zobrazeni.Dorlavio;
            Bitmap obraz = Vykresli(lcd);

            // 162 = 4·40 + 2 and 46 = 4·11 + 2, so this preset gives a 40×11 grid; Srdce's 46×46
            // gives 11×11.
            Assert.Equal(new Size(162, 46), lcd.Size);
            Assert.Equal(Color.Lime.ToArgb(), Bod(obraz, 0, 39));
            Assert.Equal(Color.DarkGreen.ToArgb(), Bod(obraz, 1, 1));

            lcd.Zobrazeni = LCD.zobrazeni.Srdce;
            obraz = Vykresli(lcd);
            Assert.Equal(new Size(46, 46), lcd.Size);
            Assert.Equal(Color.DarkGreen.ToArgb(), Bod(obraz, 0, 0));
            Assert.Equal(Color.Lime.ToArgb(), Bod(obraz, 0, 2));
        }

        [Fact]
        public void Nastaveni_paints_B_lit_and_space_unlit()
        {
            LCD lcd = new LCD();
            lcd.Nastaveni = new[] { "B ", " B" };
            Bitmap obraz = Vykresli(lcd);

            Assert.Equal(Color.Lime.ToArgb(), Bod(obraz, 0, 0));
            Assert.Equal(Color.DarkGreen.ToArgb(), Bod(obraz, 0, 1));
            Assert.Equal(Color.Lime.ToArgb(), Bod(obraz, 1, 1));
        }

        [Fact]
        public void Text_is_drawn_into_current_grid_and_redrawn_on_new_text()
        {
            LCD lcd = new LCD();
            lcd.Font = new Font(FontFamily.GenericSansSerif, 7.5f);
            lcd.Sloupce = 40;
            lcd.DisplayText = new[] { "Ahoj" };
            lcd.Zobrazeni = LCD.zobrazeni.Text;

            Assert.Equal(40, lcd.Sloupce);
            // Switching to Text turns DisplayText into a pattern that fills the 40×11 grid
            // exactly, one string per row.
            Assert.Equal(11, lcd.Nastaveni.Length);
            Assert.All(lcd.Nastaveni, radek => Assert.Equal(40, radek.Length));
            // The snapshot serves both as the reference for every painted pixel and as the
            // baseline for the redraw check.
            string[] ahoj = lcd.Nastaveni;
            Assert.Contains(ahoj, radek => radek.Contains('B'));
            Bitmap obraz = Vykresli(lcd);
            for (int r = 0; r < 11; r++)
                for (int s = 0; s < 40; s++)
                    Assert.Equal((ahoj[r][s] == 'B' ? Color.Lime : Color.DarkGreen).ToArgb(), Bod(obraz, r, s));

            lcd.DisplayText = new[] { "I" };
            // Setting new text while in Text mode rebuilds the pattern at once, and the narrower
            // "I" lights fewer dots than "Ahoj".
            Assert.NotEqual(ahoj, lcd.Nastaveni);
            Assert.True(lcd.Nastaveni.Sum(radek => radek.Count(z => z == 'B')) < ahoj.Sum(radek => radek.Count(z => z == 'B')));
        }

        [Fact]
        public void Sloupce_and_Radky_size_the_control_and_PocetBodu_on_paint()
        {
            LCD lcd = new LCD();
            lcd.Sloupce = 20;
            lcd.Radky = 5;
            Vykresli(lcd);

            // Same sizing rule as the presets: 4·20 + 2 = 82 and 4·5 + 2 = 22.
            Assert.Equal(new Size(82, 22), lcd.Size);
            // 20 columns × 5 rows = 100, read only after a paint.
            Assert.Equal(100, lcd.PocetBodu);
        }

        [Fact]
        public void BarvaZapLED_and_BarvaVypLED_color_the_dots()
        {
            LCD lcd = new LCD();
            lcd.Nastaveni = new[] { "B " };
            lcd.BarvaZapLED = Color.Red;
            lcd.BarvaVypLED = Color.Blue;
            Bitmap obraz = Vykresli(lcd);

            Assert.Equal(Color.Red.ToArgb(), Bod(obraz, 0, 0));
            Assert.Equal(Color.Blue.ToArgb(), Bod(obraz, 0, 1));
            // Row 1 is missing from the one-row pattern, yet it is painted in the unlit color.
            Assert.Equal(Color.Blue.ToArgb(), Bod(obraz, 1, 0));
        }
        #endregion

        #region Pravidla
        [Fact]
        public void Other_character_throws_while_painting()
        {
            LCD lcd = new LCD();
            lcd.Nastaveni = new[] { "BX" };

            // Only the message is fixed; the exception type is not.
            Exception chyba = Assert.ThrowsAny<Exception>(() => Vykresli(lcd));
            Assert.Equal("Neplatný identifikátor stavu LED diody!", chyba.Message);
        }

        [Fact]
        public void Pattern_beyond_grid_is_ignored_and_missing_dots_are_unlit()
        {
            LCD lcd = new LCD();
            lcd.Sloupce = 2;
            lcd.Radky = 2;
            // The Xs sit at column 2 and row 2, outside the 2×2 grid, so they are never read and
            // cause no throw; the empty row leaves its dots unlit.
            lcd.Nastaveni = new[] { "BBX", "", "X" };
            Bitmap obraz = Vykresli(lcd);

            Assert.Equal(Color.Lime.ToArgb(), Bod(obraz, 0, 1));
            Assert.Equal(Color.DarkGreen.ToArgb(), Bod(obraz, 1, 0));
        }

        [Fact]
        public void DisplayText_outside_Text_keeps_the_pattern()
        {
            LCD lcd = new LCD();
            string[] vzor = lcd.Nastaveni;
            lcd.DisplayText = new[] { "Ahoj" };

            // Same, not Equal: outside Text mode the pattern array is not even replaced.
            Assert.Same(vzor, lcd.Nastaveni);
        }

        [Fact]
        public void Empty_text_line_lights_nothing()
        {
            LCD lcd = new LCD();
            lcd.DisplayText = new[] { "" };
            lcd.Zobrazeni = LCD.zobrazeni.Text;

            Assert.All(lcd.Nastaveni, radek => Assert.DoesNotContain('B', radek));
        }
        #endregion
    }
}
