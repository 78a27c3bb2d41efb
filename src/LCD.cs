/*
 * A WinForms user control that draws a dot-matrix LED display as a grid of small square dots, each
 * lit where its pattern character is 'B' and unlit where it is a space. The pattern comes from one
 * of three routes: a Zobrazeni preset that sets both grid size and pattern, a row array assigned
 * through Nastaveni, or Text mode, where DrawText renders DisplayText into a bitmap the size of
 * the grid and turns bright pixels into lit dots. All routes write the shared fields _nastaveni,
 * _Sloupce and _Radky, which LCD_Paint reads on each paint. LCD_Paint also resizes the control to
 * fit the grid and records the dot count. The property setters call Refresh so changes show
 * immediately.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace LCD
{
    public partial class LCD : UserControl
    {
        /// <summary>
        /// Picks what the Zobrazeni setter loads. Every value except Text loads a fixed pattern and
        /// grid size. Text keeps the current grid and builds the pattern from DisplayText.
        /// </summary>
        public enum zobrazeni
        {
            /// <summary>
            /// Zobrazí symbol radiátoru
            /// </summary>
            Vychozi,
            /// <summary>
            /// Zobrazí srdíčko
            /// </summary>
            Srdce,
            /// <summary>
            /// Usměvavý smajlík
            /// </summary>
            Smajlik,
            /// <summary>
            /// Zobrazí fajfku (zaškrtnutí)
            /// </summary>
            CheckIn,
            /// <summary>
            /// Zobrazí celý LCD displej - všechny LED svítí
            /// </summary>
            Fill,
            /// <summary>
            /// Dorlavio, DorlavioII, SineWave and SquareWave switch the grid to 40 columns by 11
            /// rows. Ruka, like the values above it, uses 11 by 11.
            /// </summary>
            Dorlavio,
            DorlavioII,
            SineWave,
            SquareWave,
            Ruka,
            Text
        }
        public const bool I = true;
        public const bool O = false;
        #region Promenne
        /// <summary>
        /// Dot count, written only by LCD_Paint, so it stays 0 until the first paint and afterwards
        /// reflects the grid size at the last paint.
        /// </summary>
        private int _pocetbodu;
        /// <summary>
        /// One string per row and one character per column, with 'B' lit and space unlit. Any other
        /// character makes LCD_Paint throw.
        /// </summary>
        private string[] _nastaveni;
        private zobrazeni _zobrazeni;
        /// <summary>
        /// Grid size in dots. It sets the control's size at paint time and the bitmap size in
        /// DrawText, independently of how long the pattern rows are.
        /// </summary>
        private int _Sloupce;
        private int _Radky;
        /// <summary>
        /// The control keeps these two brushes for its whole life. The colour properties change
        /// their Color in place rather than replacing them.
        /// </summary>
        private SolidBrush _BarvaZapLED;
        private SolidBrush _BarvaVypLed;
        /// <summary>
        /// Lines of text for Text mode, joined with newlines when rendered.
        /// </summary>
        private string[] _text;
        #endregion
        #region Konstruktor
        public LCD()
        {
            // Runs first because it hooks LCD_Paint to the Paint event and sets the base control
            // properties.
            InitializeComponent();
            // Loads the 11 x 11 default pattern so _nastaveni holds rows before any paint reads
            // it.
            Zobrazeni = zobrazeni.Vychozi;
            _Sloupce = 11;
            _Radky = 11;
            // Used only in Text mode. The default is a single line of one character.
            _text = new string[] {"◙"};
            // LCD_Paint fills with both brushes, so they must exist before the control first
            // paints.
            _BarvaZapLED = new SolidBrush(Color.Lime);
            _BarvaVypLed = new SolidBrush(Color.DarkGreen);
        }
        #endregion
        #region Vykresleni
        /// <exception cref="Exception"></exception>
        private void LCD_Paint(object sender, PaintEventArgs e)
        {
            // Draws every dot of the grid, lit or unlit, and sizes the control to the grid, so the
            // pattern's own dimensions never change the control's size.
            Graphics g = e.Graphics;
            // Grid size is read once, and the loops below use these copies.
            int radky = _Radky, sloupec = _Sloupce;
            // Dots are 2 px square on a 4 px pitch after a 2 px margin. For example, 11 columns
            // give 11*4+2 = 46 px and 40 columns give 162 px. The last dot starts at 4n-2 and ends
            // at 4n, leaving the same 2 px margin on the far side.
            Width = _Sloupce * 4 + 2;
            Height = _Radky * 4 + 2;
            // Writes the copied sizes back, so the fields match the grid drawn in this pass.
            _Radky = radky;
            _Sloupce = sloupec;
            // For example, the 40 x 11 presets give 440 dots.
            _pocetbodu = sloupec * radky;
            // The first dot sits 2 px in from the top-left corner.
            int X1 = 2, Y1 = 2;
            for (int Radek = 0; Radek < radky; Radek++)
            {
                for (int Sloupec = 0; Sloupec < sloupec; Sloupec++)
                {
                    // The grid size, not the pattern, sets what is drawn. Missing rows and the
                    // short ends of rows are drawn unlit, and extra rows or characters are
                    // ignored. For example, CheckIn's 12-character rows lose their 12th column at
                    // 11 columns, and DorlavioII's 10 rows leave row 11 unlit. _nastaveni must not
                    // be null by the time the control paints.
                    if (Radek < _nastaveni.Length && Sloupec < _nastaveni[Radek].Length)
                    {
                        // Invalid characters show up only here, during painting, because neither
                        // Nastaveni nor the presets check them.
                        if (_nastaveni[Radek][Sloupec] == 'B')
                            g.FillRectangle(_BarvaZapLED, X1, Y1, 2, 2);
                        else if (_nastaveni[Radek][Sloupec] == ' ')
                            g.FillRectangle(_BarvaVypLed, X1, Y1, 2, 2);
                        else throw new Exception("Neplatný identifikátor stavu LED diody!");
                    }
                    else
                        g.FillRectangle(_BarvaVypLed, X1, Y1, 2, 2);
                    // Moves to the next column: a 2 px dot plus a 2 px gap.
                    X1 += 4;

                }
                // Returns to the left margin and moves down one row.
                X1 = 2;
                Y1 += 4;
            }

        }
        /// <summary>
        /// Vykreslí řádky DisplayText pod sebou písmem ovládacího prvku do mřížky Sloupce x Radky
        /// a podle nich nastaví Nastaveni: 'B' kde je text, mezera jinde. Velikost mřížky zůstává.
        /// </summary>
        private void DrawText()
        {
            // One bitmap pixel per dot, so the text is rendered at grid resolution. An 11 x 11
            // grid gives an 11 x 11 pixel image, and text past its edges is clipped.
            using (Bitmap obraz = new Bitmap(_Sloupce, _Radky))
            {
                using (Graphics g = Graphics.FromImage(obraz))
                {
                    // The black background makes untouched pixels read R = 0, below the lighting
                    // threshold.
                    g.Clear(Color.Black);
                    // Single-bit rendering keeps glyph edges hard, so pixels come out fully on or
                    // off rather than shaded.
                    g.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
                    // All lines go into one string drawn from the origin with the control's Font,
                    // so the font size decides how much text fits in the grid.
                    g.DrawString(string.Join("\n", _text), Font, Brushes.White, 0, 0);
                }
                // Every row built here is exactly _Sloupce characters long, so LCD_Paint never
                // pads text rows with unlit dots.
                string[] nastaveni = new string[_Radky];
                for (int Radek = 0; Radek < _Radky; Radek++)
                {
                    char[] znaky = new char[_Sloupce];
                    // Under Mono the glyphs may still come out anti-aliased, so a dot is lit when
                    // its pixel is at least half covered.
                    for (int Sloupec = 0; Sloupec < _Sloupce; Sloupec++)
                        znaky[Sloupec] = obraz.GetPixel(Sloupec, Radek).R >= 128 ? 'B' : ' ';
                    nastaveni[Radek] = new string(znaky);
                }
                // The new pattern replaces the old one only once it is complete. DrawText does not
                // repaint; its callers call Refresh afterwards.
                _nastaveni = nastaveni;
            }
        }
        #endregion
        #region GetSet
        /// <summary>
        /// Vrátí celkový počet bodů LED v zařízení
        /// </summary>
        [Category("LCD"), Bindable(true), Description("Vrátí počet bodů na LCD displeji")]
        public int PocetBodu
        {
            // Returns the count from the last paint, not one computed from the current Sloupce and
            // Radky.
            get { return _pocetbodu; }
        }
        /// <summary>
        /// Pole řetězců pro vykreslení. 'B' je rozsvícená LED, mezera je zhasnutá
        /// </summary>
        [Category("LCD"), Bindable(true), Description("Nastaví, která LEDka bude na displeji svítit a která nebude.")]
        public string[] Nastaveni
        {
            get { return _nastaveni; }
            // Stores the array as given, with no check of its characters or size. The grid size is
            // unchanged, so rows longer or shorter than Sloupce are cut or padded with unlit dots
            // at paint time.
            set { _nastaveni = value; Refresh(); }
        }
        /// <summary>
        /// Předdefinovaný obrázek na LCD matici. Default je symbol radiatoru
        /// </summary>
        [Category("LCD"), Bindable(true), Description("Přednastavené zobrazení obrazce na displeji.")]
        public zobrazeni Zobrazeni
        {
            get { return _zobrazeni; }
            set
            {
                _zobrazeni = value;

                // Each preset case sets the grid size and assigns a new pattern array, so any
                // pattern set earlier through Nastaveni is replaced.
                switch (_zobrazeni)
                {
                    case zobrazeni.Vychozi:
                        this._Sloupce = 11;
                        this._Radky = 11;
                        _nastaveni = new string[]
                        {
                "BBBBBBBBBBB", //1
                "B         B", //2
                "B BBB B B B", //3
                "B B B B B B", //4
                "B B B BB  B", //5
                "B B B B B B", //6
                "B B B B B B", //7
                "B B B B B B", //8
                "B BBB B B B", //9
                "B         B", //10
                "BBBBBBBBBBB"  //11
                        };
                        break;
                    case zobrazeni.Smajlik:
                        this._Sloupce = 11;
                        this._Radky = 11;
                        _nastaveni = new string[]
                        {
                "           ", //1
                "   BBBBB   ", //2
                "  B     B  ", //3
                " B BB BB B ", //4
                " B BB BB B ", //5
                " B       B ", //6
                " B B   B B ", //7
                " B  BBB  B ", //8'
                "  B     B  ", //9
                "   BBBBB   ", //10
                "           ", //11
                        };
                        break;
                    case zobrazeni.Srdce:
                        this._Sloupce = 11;
                        this._Radky = 11;
                        _nastaveni = new string[]
                    {
                        "  BB   BB  ", //1
                        " BBBB BBBB ", //2
                        "BBBBBBBBBBB", //3
                        "BBBBBBBBBBB", //4
                        "BBBBBBBBBBB", //5
                        "BBBBBBBBBBB", //6
                        " BBBBBBBBB ", //7
                        "  BBBBBBB  ", //8
                        "   BBBBB   ", //9
                        "    BBB    ", //10
                        "     B     "  //11
                    };
                        break;
                    case zobrazeni.CheckIn:
                        this._Sloupce = 11;
                        this._Radky = 11;
                        _nastaveni = new string[]
                    {
                        "            ", //1
                        "            ", //2
                        "           B", //3
                        "          BB", //4
                        "         BB ", //5
                        "        BB  ", //6
                        "       BB   ", //7
                        " BB   BB    ", //8
                        "  BB BB     ", //9
                        "   BBB      ", //10
                        "    B       ", //11
                    };
                        break;
                    case zobrazeni.Fill:
                        this._Sloupce = 11;
                        this._Radky = 11;
                        _nastaveni = new string[]
                    {
                        "BBBBBBBBBBB", //1
                        "BBBBBBBBBBB", //2
                        "BBBBBBBBBBB", //3
                        "BBBBBBBBBBB", //4
                        "BBBBBBBBBBB", //5
                        "BBBBBBBBBBB", //6
                        "BBBBBBBBBBB", //7
                        "BBBBBBBBBBB", //8
                        "BBBBBBBBBBB", //9
                        "BBBBBBBBBBB", //10
                        "BBBBBBBBBBB"  //11
                    };
                        break;
                    case zobrazeni.Dorlavio:
                        this._Sloupce = 40;
                        this._Radky = 11;
                        _nastaveni = new string[]
                    {
                        "BBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBB", //1
                        "B    BBBBB    BBB      BBB    BBB  BB  B", //2
                        "B     BBB      BB      BB      BB  BB  B", //3
                        "B  BB  BB  BB  BB  BB  BB  BB  BB   B  B", //4
                        "B  BB  BB  BB  BB  BBBBBB  BB  BB      B", //5
                        "B  BB  BB  BB  BB  BBBBBB  BB  BB  B   B", //6
                        "B  BB  BB      BB  BBBBBB      BB  BB  B", //7
                        "B  BB  BB      BB  BB  BB      BB  BB  B", //8
                        "B     BBB  BB  BB      BB  BB  BB  BB  B", //9
                        "B    BBBB  BB  BB      BB  BB  BB  BB  B", //10
                        "BBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBB"//11
                    };
                        break;
                    case zobrazeni.DorlavioII:
                        this._Sloupce = 40;
                        this._Radky = 11;
                        _nastaveni = new string[]
                    {
                                                    "                                        ", //1
                        " BBBB     BBBB   BBBBBB   BBBB   BB  BB ", //2
                        " BBBBB   BBBBBB  BBBBBB  BBBBBB  BB  BB ", //3
                        " BB  BB  BB  BB  BB  BB  BB  BB  BBB BB ", //4
                        " BB  BB  BB  BB  BB      BB  BB  BBBBBB ", //5
                        " BB  BB  BB  BB  BB      BB  BB  BB BBB ", //6
                        " BB  BB  BBBBBB  BB      BBBBBB  BB  BB ", //7
                        " BB  BB  BBBBBB  BB  BB  BBBBBB  BB  BB ", //8
                        " BBBBB   BB  BB  BBBBBB  BB  BB  BB  BB ", //9
                        " BBBB    BB  BB  BBBBBB  BB  BB  BB  BB "  //10

                    };
                        break;
                    case zobrazeni.SineWave:
                        this._Sloupce = 40;
                        this._Radky = 11;
                        _nastaveni = new string[]
                    {
                        "   BB            BB            BB      ", //1
                        "  B  B          B  B          B  B     ", //2
                        " B    B        B    B        B    B     ", //3
                        " B    B        B    B        B    B     ", //4
                        "B      B      B      B      B      B    ", //5
                        "BBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBB", //6
                        "       B      B      B      B      B    ", //7
                        "        B    B        B    B        B   ", //8
                        "        B    B        B    B        B   ", //9
                        "         B  B          B  B          B  ", //10
                        "          BB            BB            BB"  //11
                    };
                        break;
                    case zobrazeni.SquareWave:
                        this._Sloupce = 40;
                        this._Radky = 11;
                        _nastaveni = new string[]
                    {
                        "BBBBB   BBBBB   BBBBB   BBBBB   BBBBB   ", //1
                        "B   B   B   B   B   B   B   B   B   B   ", //2
                        "B   B   B   B   B   B   B   B   B   B   ", //3
                        "B   B   B   B   B   B   B   B   B   B   ", //4
                        "B   B   B   B   B   B   B   B   B   B   ", //5
                        "BBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBB", //6
                        "    B   B   B   B   B   B   B   B   B   ", //7
                        "    B   B   B   B   B   B   B   B   B   ", //8
                        "    B   B   B   B   B   B   B   B   B   ", //9
                        "    B   B   B   B   B   B   B   B   B   ", //10
                        "    BBBBB   BBBBB   BBBBB   BBBBB   BBBB"  //11
                    };
                        break;
                    case zobrazeni.Ruka:
                        this._Sloupce = 11;
                        this._Radky = 11;
                        _nastaveni = new string[]
                    {
                "    B   B   ", //1
                "   BBB BBB  ", //2
                "   BBB BBB  ", //3
                "   BBBBBBBB ", //4
                " BBBBBBBBBB ", //5
                "BBBBBBBBBBB ", //6
                " BBBBBBBBB  ", //7
                "   BBBBBBB  ", //8
                "   BBBBBB   ", //9
                "  BBBBBBB   ", //10
                "  BBBBBBB   "  //11         
                        };
                        break;
                    // Text keeps whatever grid size the previous preset or Sloupce and Radky left
                    // behind and renders DisplayText at that size. For example, after Dorlavio it
                    // renders into 40 x 11.
                    case zobrazeni.Text:
                        DrawText();
                        this.Refresh();
                        this.Invalidate();
                        break;

                }

                // Repaints after every case, so the new pattern and control size show at once.
                this.Refresh();
                this.Invalidate();
            }
        }
        /// <summary>
        /// Vrátí počet sloupců
        /// </summary>
        [Category("LCD"), Description("Vrátí sloupců na displeji"), Bindable(true)]
        public int Sloupce
        {
            get { return _Sloupce; }
            // Changes only the grid size and does not rebuild the pattern, even in Text mode. The
            // old text rendering stays cut or padded until DisplayText or Zobrazeni is set again.
            set { _Sloupce = value; this.Refresh(); this.Invalidate(); }
        }
        /// <summary>
        /// Vrátí počet řádků
        /// </summary>
        [Category("LCD"), Description("Vrátí řádků na displeji"), Bindable(true)]
        public int Radky
        {
            get { return _Radky; }
            // Works like Sloupce, but for rows: the pattern is not rebuilt, so extra rows draw
            // unlit and surplus rows are skipped.
            set { _Radky = value; this.Refresh(); this.Invalidate(); }
        }
        /// <summary>
        /// Barva rozsvícené LED
        /// </summary>
        [Category("LCD"), Bindable(true), Description("Barva rozsvícené LED")]
        public Color BarvaZapLED
        {
            get { return _BarvaZapLED.Color; }
            // Recolours the existing brush, so the repaint uses the new colour for every lit dot.
            set { _BarvaZapLED.Color = value; this.Refresh(); this.Invalidate(); }
        }
        /// <summary>
        /// Barva zhasnuté LED
        /// </summary>
        [Category("LCD"), Description("Barva zhasnuté LED"), Bindable(true)]
        public Color BarvaVypLED
        {
            get { return _BarvaVypLed.Color; }
            // Also recolours the padding dots that lie outside the pattern's rows, since LCD_Paint
            // fills those with the same brush.
            set { _BarvaVypLed.Color = value; this.Refresh(); }
        }
        /// <summary>
        /// Text, který se vykreslí na displej
        /// </summary>
        [Category("LCD"), Description("Text, který se zobrazí na LCD displeji"), Bindable(true)]
        public string[] DisplayText
        {
            get { return _text; }
            // Outside Text mode the lines are only stored, and they are rendered the next time
            // Zobrazeni is set to Text. In Text mode they are rendered at once at the current grid
            // size.
            set { _text = value; if (_zobrazeni == zobrazeni.Text) DrawText(); this.Refresh(); this.Invalidate(); }
        }
        #endregion
    }
}
