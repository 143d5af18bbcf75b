/*
 * Shows the final restart prompt after an installation. The constructor sizes and centres the
 * window on the primary screen before it is shown. The Loaded handler then sets the texts from the
 * UI culture's LCID and chooses which button pair is visible. Each button exists in a normal and a
 * wider form, and languages with longer labels use the wider pair. One button schedules a system
 * restart and closes the window, the other only closes it, and pressing on the grid lets the user
 * drag the window.
 */
using System.Diagnostics;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Management;

namespace OneDC_Updater
{
    /// <summary>
    /// Wnd_Completed.xaml 的互動邏輯
    /// </summary>
    public partial class Wnd_Completed : Window
    {
        public bool Showed;
        /// <summary>
        /// Size and position are fixed here, before display; localised texts and button visibility
        /// wait for the Loaded handler.
        /// </summary>
        public Wnd_Completed()
        {
            InitializeComponent();
            this.Loaded += Wnd_Completed_Loaded;
            SizeChange();
        }

        /// <summary>
        /// Compares the LCID as a decimal string, so only exact LCIDs match: a regional variant
        /// such as es-MX (2058) or pt-BR (1046) is neither 3082 nor 2070 and gets the English
        /// default. Every branch sets the visibility of all four buttons, so the result does not
        /// depend on which pair the markup shows first.
        /// </summary>
        private void Wnd_Completed_Loaded(object sender, RoutedEventArgs e)
        {
            string str_language = CultureInfo.CurrentUICulture.LCID.ToString();
            switch (str_language)
            {
                //繁體中文
                case "1028":
                    // The Chinese labels are short, so the normal-width pair is shown and the
                    // wider pair hidden.
                    btn_ok.Content = "現在重啟";
                    btn_later.Content = "稍後重啟";
                    tb_completed.Text = "請重新啟動您的系統以完成安裝。";
                    btn_ok.Visibility = Visibility.Visible;
                    btn_later.Visibility = Visibility.Visible;
                    btn_ok_wider.Visibility = Visibility.Hidden;
                    btn_later_wider.Visibility = Visibility.Hidden;
                    break;
                //德語
                case "1031":
                    // Languages with longer labels write only to the wider pair and hide the
                    // normal one, whose content is left untouched.
                    btn_ok_wider.Content = "Jetzt neu starten";
                    btn_later_wider.Content = "Später neu starten";
                    tb_completed.Text = "Bitte starten Sie Ihr System zum Abschließen der Installation neu.";
                    btn_ok.Visibility = Visibility.Hidden;
                    btn_later.Visibility = Visibility.Hidden;
                    btn_ok_wider.Visibility = Visibility.Visible;
                    btn_later_wider.Visibility = Visibility.Visible;
                    break;
                //法語
                case "1036":
                    btn_ok_wider.Content = "Redémarrer maintenant";
                    btn_later_wider.Content = "Redémarrer plus tard";
                    tb_completed.Text = "Veuillez redémarrer votre système pour terminer l'installation.";
                    btn_ok.Visibility = Visibility.Hidden;
                    btn_later.Visibility = Visibility.Hidden;
                    btn_ok_wider.Visibility = Visibility.Visible;
                    btn_later_wider.Visibility = Visibility.Visible;
                    break;
                //義大利語
                case "1040":
                    btn_ok_wider.Content = "Riavvia subito";
                    btn_later_wider.Content = "Riavvia in seguito";
                    tb_completed.Text = "Riavviare il sistema per completare l'installazione.";
                    btn_ok.Visibility = Visibility.Hidden;
                    btn_later.Visibility = Visibility.Hidden;
                    btn_ok_wider.Visibility = Visibility.Visible;
                    btn_later_wider.Visibility = Visibility.Visible;
                    break;
                //日語
                case "1041":
                    btn_ok_wider.Content = "今すぐ再起動する";
                    btn_later_wider.Content = "後で再起動する";
                    tb_completed.Text = "インストールを完了するためにはシステムの再起動が必要です。";
                    btn_ok.Visibility = Visibility.Hidden;
                    btn_later.Visibility = Visibility.Hidden;
                    btn_ok_wider.Visibility = Visibility.Visible;
                    btn_later_wider.Visibility = Visibility.Visible;
                    break;
                //韓文
                case "1042":
                    btn_ok_wider.Content = "지금 다시 시작";
                    btn_later_wider.Content = "나중에 다시 시작";
                    tb_completed.Text = "설치를 완료하려면 시스템을 다시 시작해 주십시오.";
                    btn_ok.Visibility = Visibility.Hidden;
                    btn_later.Visibility = Visibility.Hidden;
                    btn_ok_wider.Visibility = Visibility.Visible;
                    btn_later_wider.Visibility = Visibility.Visible;
                    break;
                //波蘭語
                case "1045":
                    // Polish, and Turkish below, also give the wider buttons the Font14 styles.
                    // FindResource throws if a key is absent, and the as-cast yields null if the
                    // resource is not a Style, which would drop the button back to its default
                    // style.
                    Style style1045_later = FindResource("ButtonStyle_cancel_Font14") as Style;
                    Style style1045_ok = FindResource("ButtonStyle_update_Font14") as Style;
                    btn_ok_wider.Style = style1045_ok;
                    btn_later_wider.Style = style1045_later;
                    btn_ok_wider.Content = "Uruchom ponownie teraz";
                    btn_later_wider.Content = "Uruchom ponownie później";
                    tb_completed.Text = "Uruchom ponownie system, aby ukończyć instalację.";
                    btn_ok.Visibility = Visibility.Hidden;
                    btn_later.Visibility = Visibility.Hidden;
                    btn_ok_wider.Visibility = Visibility.Visible;
                    btn_later_wider.Visibility = Visibility.Visible;
                    break;
                //葡萄牙語
                case "2070":
                    btn_ok_wider.Content = "Reiniciar agora";
                    btn_later_wider.Content = "Reiniciar mais tarde";
                    tb_completed.Text = "Reinicia o sistema para concluir a instalação.";
                    btn_ok.Visibility = Visibility.Hidden;
                    btn_later.Visibility = Visibility.Hidden;
                    btn_ok_wider.Visibility = Visibility.Visible;
                    btn_later_wider.Visibility = Visibility.Visible;
                    break;
                //俄語 
                case "1049":
                    btn_ok_wider.Content = "Перезапустить сейчас";
                    btn_later_wider.Content = "Перезапустить позже";
                    tb_completed.Text = "Перезапустите систему для завершения установки.";
                    btn_ok.Visibility = Visibility.Hidden;
                    btn_later.Visibility = Visibility.Hidden;
                    btn_ok_wider.Visibility = Visibility.Visible;
                    btn_later_wider.Visibility = Visibility.Visible;
                    break;
                //土耳其語
                case "1055":
                    // Same style swap as the Polish case.
                    Style style1055_later = FindResource("ButtonStyle_cancel_Font14") as Style;
                    Style style1055_ok = FindResource("ButtonStyle_update_Font14") as Style;
                    btn_ok_wider.Style = style1055_ok;
                    btn_later_wider.Style = style1055_later;
                    btn_ok_wider.Content = "Şimdi Yeniden Başlat";
                    btn_later_wider.Content = "Daha Sonra Yeniden Başlat";
                    tb_completed.Text = "Lütfen kurulumu tamamlamak için sisteminizi yeniden başlatın.";
                    btn_ok.Visibility = Visibility.Hidden;
                    btn_later.Visibility = Visibility.Hidden;
                    btn_ok_wider.Visibility = Visibility.Visible;
                    btn_later_wider.Visibility = Visibility.Visible;
                    break;
                //簡體中文
                case "2052":
                    btn_ok.Content = "现在重启";
                    btn_later.Content = "稍后重启";
                    tb_completed.Text = "请重新启动您的系统以完成安装。";
                    btn_ok.Visibility = Visibility.Visible;
                    btn_later.Visibility = Visibility.Visible;
                    btn_ok_wider.Visibility = Visibility.Hidden;
                    btn_later_wider.Visibility = Visibility.Hidden;
                    break;
                //西班牙語
                case "3082":
                    btn_ok_wider.Content = "Reiniciar ahora";
                    btn_later_wider.Content = "Reiniciar más tarde";
                    tb_completed.Text = "Reinicie el sistema para completar la instalación.";
                    btn_ok.Visibility = Visibility.Hidden;
                    btn_later.Visibility = Visibility.Hidden;
                    btn_ok_wider.Visibility = Visibility.Visible;
                    btn_later_wider.Visibility = Visibility.Visible;
                    break;
                // Every LCID without its own case, English variants included, lands here and uses
                // the normal-width pair.
                default:
                    btn_ok.Content = "Restart now";
                    btn_later.Content = "Restart later";
                    tb_completed.Text = "Please restart your system to complete the installation.";
                    btn_ok.Visibility = Visibility.Visible;
                    btn_later.Visibility = Visibility.Visible;
                    btn_ok_wider.Visibility = Visibility.Hidden;
                    btn_later_wider.Visibility = Visibility.Hidden;
                    break;
            }
        }

        private void btn_ok_Click(object sender, RoutedEventArgs e)
        {
            // The -r -t 1 arguments restart the machine after a one-second delay, and the process
            // is not waited for. If starting it throws, Close below is not reached and the window
            // stays open.
            Process.Start(@"C:\WINDOWS\system32\shutdown.exe", "-r -t 1");
            this.Close();
        }

        /// <summary>
        /// Closes without restarting and records the choice in no field.
        /// </summary>
        private void btn_later_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// DragMove throws InvalidOperationException when the left mouse button is not down, for
        /// example on a right-button press. The empty catch absorbs this, so such a press does
        /// nothing.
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
        /// Scales a 560 by 250 layout designed for 1920 by 1080 to the primary screen. Dividing by
        /// the ratio of Screen bounds to SystemParameters cancels the scale, so the size reduces to
        /// 560 × screenWidth / 1920 by 250 × screenheight / 1080 in WPF units. Example: at 1920 by
        /// 1080 pixels and 150% scale, SystemParameters gives 1280 by 720 and both ratios are 1.5,
        /// so Width = 560 × 1 / 1.5 ≈ 373.3 and Height ≈ 166.7.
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
            // Centres the window using WPF units. With the example above, Top = 360 − 83.3 ≈ 276.7
            // and Left = 640 − 186.7 ≈ 453.3.
            this.Top = (screenheight / 2) - (this.Height / 2);
            this.Left = (screenWidth / 2) - (this.Width / 2);
        }
    }

}
