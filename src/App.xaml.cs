/*
 * Drives startup as a chain of modal windows: a dialog, then progress and completion windows only
 * when its check result is true, then shutdown.
 */
using System.Windows;

namespace OneDC_Updater
{
    /// <summary>
    /// App.xaml 的互動邏輯
    /// </summary>
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            Wnd_Dialog wnd_dialog = new Wnd_Dialog();
            wnd_dialog.ShowDialog();
            if (wnd_dialog.bool_check_result)
            {
                new Wnd_Progress().ShowDialog();
                new Wnd_Completed().ShowDialog();
            }
            // Reached on both paths, so a false result exits without further windows.
            this.Shutdown();
        }
    }
}
