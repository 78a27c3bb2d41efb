using System;
using System.Drawing;
using System.Windows.Forms;

namespace LCD.Example
{
    static class Program
    {
        /// <summary>
        /// Jeden formulář s LCD a s mřížkou vlastností, ve které se LCD nastavuje jako v návrháři.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Form formular = new Form { Text = "LCD", ClientSize = new Size(420, 520) };
            // 7.5 pt fits one line of text into the 11 rows of the default grid.
            global::LCD.LCD lcd = new global::LCD.LCD { Location = new Point(12, 12), Font = new Font(FontFamily.GenericSansSerif, 7.5f) };
            PropertyGrid vlastnosti = new PropertyGrid { Location = new Point(12, 190), Size = new Size(396, 318), SelectedObject = lcd };
            formular.Controls.Add(lcd);
            formular.Controls.Add(vlastnosti);
            Application.Run(formular);
        }
    }
}
