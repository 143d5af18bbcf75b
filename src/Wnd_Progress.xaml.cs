/*
 * Shows a localised "installing" text and a progress bar that advances on a timer. On load it sets
 * the text and starts a background loop that reports 0 to 99 percent, one step per second. The
 * window closes when the loop ends. The loop does no other work, so the window stays open for
 * about 100 seconds no matter what else happens.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Globalization;

namespace OneDC_Updater
{
    /// <summary>
    /// Wnd_Progress.xaml 的互動邏輯
    /// </summary>
    public partial class Wnd_Progress : Window
    {
        /// <summary>
        /// Created and started in the Loaded handler on the UI thread. Its progress and completion
        /// events are raised back on that thread, so the handlers can touch proBar and call Close
        /// directly.
        /// </summary>
        private BackgroundWorker worker;

        public Wnd_Progress()
        {
            InitializeComponent();
            this.Loaded += Wnd_Progress_Loaded;
            SizeChange();
        }

        private void Wnd_Progress_Loaded(object sender, RoutedEventArgs e)
        {
            string str_language = CultureInfo.CurrentUICulture.LCID.ToString();
            switch (str_language)
            {
                //繁體中文
                case "1028":
                    tb_text.Text = "安裝中";
                    break;
                //德語
                case "1031":
                    tb_text.Text = "Installation";
                    break;
                //法語
                case "1036":
                    tb_text.Text = "Installation en cours";
                    break;
                //義大利語
                case "1040":
                    tb_text.Text = "Installazione";
                    break;
                //日語
                case "1041":
                    tb_text.Text = "インストール中";
                    break;
                //韓文
                case "1042":
                    tb_text.Text = "설치 중";
                    break;
                //波蘭語
                case "1045":
                    tb_text.Text = "Instalowanie";
                    break;
                //葡萄牙語
                case "2070":
                    tb_text.Text = "A instalar";
                    break;
                //俄語 
                case "1049":
                    tb_text.Text = "Установка";
                    break;
                //土耳其語
                case "1055":
                    tb_text.Text = "Yükleniyor"; 
                    break;
                //簡體中文
                case "2052":
                    tb_text.Text = "安装中";
                    break;
                //西班牙語
                case "3082":
                    tb_text.Text = "Instalando";
                    break;
                default:
                    tb_text.Text = "Installing";
                    break;
            }

            using (worker = new BackgroundWorker())
            {
                // ReportProgress throws InvalidOperationException unless this is enabled before
                // RunWorkerAsync.
                worker.WorkerReportsProgress = true;
                worker.DoWork += worker_DoWork;
                worker.ProgressChanged += worker_ProgressChanged;
                worker.RunWorkerCompleted += worker_RunWorkerCompleted;
                // Returns at once. DoWork runs on a thread-pool thread while the window keeps
                // responding.
                worker.RunWorkerAsync();
            }
        }

        void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Reports reach at most 99, so each report from this worker leaves the value below
            // 100, and the bar never shows exactly 100 before the window closes.
            if (proBar.Value <= 100)
                proBar.Value = e.ProgressPercentage;

        }

        /// <summary>
        /// Runs after DoWork returns, about 100 seconds after load, and closes the window.
        /// </summary>
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Close();
        }

        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Reports i and then sleeps one second, 100 times. The last report is 99 and is
            // followed by one more second of waiting.
            for (int i = 0; i < 100; i++)
            {
                (sender as BackgroundWorker).ReportProgress(i);
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// DragMove throws when the left button is not down, and the empty catch makes such presses
        /// do nothing.
        /// </summary>
        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            try
            {
                DragMove();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Uses the same sizing as the other windows. On a 1920 by 1080 screen at 100% both ratios
        /// are 1, so the window is exactly 560 by 250 at Left 680, Top 415.
        /// </summary>
        private void SizeChange()
        {
            //注意，以下獲取的寬高不一定是真實寬高，也就是沒有乘上分量
            double winScreenWidth = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
            double winScreenHeight = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
            double screenWidth = SystemParameters.PrimaryScreenWidth;
            double screenheight = SystemParameters.PrimaryScreenHeight;
            double screen_scaling_value_w = winScreenWidth / screenWidth;
            double screen_scaling_value_h = winScreenHeight / screenheight;

            this.Width = 560 * (winScreenWidth / 1920) / screen_scaling_value_w;
            this.Height = 250 * (winScreenHeight / 1080) / screen_scaling_value_h;

            this.Top = (screenheight / 2) - (this.Height / 2);
            this.Left = (screenWidth / 2) - (this.Width / 2);
        }

    }
}
