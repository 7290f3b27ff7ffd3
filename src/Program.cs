namespace Obsalin
{
    using System;
    using System.Windows.Forms;

    internal static class Program
    {
        /// <summary>
        /// Shows the settings dialog again after each OK, so the saved settings show; closing it
        /// ends the program.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            var settings = new AppSettings();
            var session = new AppSession("Nhattaocom", "Nhattao.com", settings);
            var result = DialogResult.OK;
            while (result == DialogResult.OK)
            {
                using (var form = new FrmNhattaoComSetting(session))
                    result = form.ShowDialog();
            }
        }
    }
}
