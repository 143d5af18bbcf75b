/*
 * Asks whether to install an available update. On load it sets the message and both button labels
 * from the UI culture's LCID. The answer goes into a public flag that only the update button sets
 * to true; the cancel button or any other way of closing leaves it false. As in the other windows,
 * the constructor sizes and centres the window before it is shown, and the grid handles dragging.
 */
using Microsoft.Win32;
using System;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Globalization;

namespace OneDC_Updater
{
    /// <summary>
    /// Wnd_Dialog.xaml 的互動邏輯
    /// </summary>
    public partial class Wnd_Dialog : Window
    {
        /// <summary>
        /// Answer of the prompt. It is false unless the update button was pressed and is never
        /// cleared in this class.
        /// </summary>
        public bool bool_check_result;
        public Wnd_Dialog()
        {
            // SizeChange touches only window geometry, so calling it before subscribing to Loaded
            // does not affect the texts.
            InitializeComponent();
            SizeChange();
            this.Loaded += Wnd_Dialog_Loaded;
        }

        /// <summary>
        /// Uses the same exact-LCID matching as the completion window, so unlisted cultures and
        /// regional variants get English. Only the text changes here, because this dialog has a
        /// single button pair.
        /// </summary>
        private void Wnd_Dialog_Loaded(object sender, RoutedEventArgs e)
        {
            string str_language = CultureInfo.CurrentUICulture.LCID.ToString();
            switch (str_language)
            {
                //繁體中文
                case "1028":
                    btn_update.Content = "確定";
                    btn_cancel.Content = "離開";
                    tb_text.Text = "PELRAVEL Center 有一個更新版本，請更新以最佳化您的使用體驗。";
                    break;
                //德語
                case "1031":
                    btn_update.Content = "OK";
                    btn_cancel.Content = "Verlassen";
                    tb_text.Text = "Es gibt eine neuere Version von PELRAVEL Center. Bitte führen Sie zur Optimierung Ihres Nutzererlebnisses die Aktualisierung aus.";
                    break;
                //法語
                case "1036":
                    btn_update.Content = "OK";
                    btn_cancel.Content = "Quitter";
                    tb_text.Text = "Il existe une version plus récente de PELRAVEL Center. Veuillez la mettre à jour pour optimiser votre expérience utilisateur.";
                    break;
                //義大利語
                case "1040":
                    btn_update.Content = "OK";
                    btn_cancel.Content = "Esci";
                    tb_text.Text = "È disponibile una versione più recente di PELRAVEL Center. Aggiornare per ottimizzare l’esperienza utente.";
                    break;
                //日語
                case "1041":
                    btn_update.Content = "はい";
                    btn_cancel.Content = "いいえ";
                    tb_text.Text = "新しいバージョンのMSI Centerがあります。ユーザー体験を最適化するために更新してください。";
                    break;
                //韓文
                case "1042":
                    btn_update.Content = "확인";
                    btn_cancel.Content = "종료";
                    tb_text.Text = "PELRAVEL Center의 새 버전이 있습니다. 사용자 환경을 최적화하려면 업데이트해 주십시오.";
                    break;
                //波蘭語
                case "1045":
                    btn_update.Content = "OK";
                    btn_cancel.Content = "Wyjdź";
                    tb_text.Text = "Dostępna jest nowsza wersja PELRAVEL Center. Zaktualizuj, aby zoptymalizować jakość użytkowania.";
                    break;
                //葡萄牙語
                case "2070":
                    btn_update.Content = "OK";
                    btn_cancel.Content = "Sair";
                    tb_text.Text = "Existe uma versão mais recente do PELRAVEL Center. Atualize para otimizar a experiência de utilização.";
                    break;
                //俄語
                case "1049":
                    btn_update.Content = "OK";
                    btn_cancel.Content = "Выход";
                    tb_text.Text = "Доступна новая версия PELRAVEL Center. Для улучшения работы выполните обновление.";
                    break;
                //土耳其語
                case "1055":
                    btn_update.Content = "Tamam";
                    btn_cancel.Content = "Çıkış";
                    tb_text.Text = "PELRAVEL Center’nin yeni bir sürümü mevcut. Kullanıcı deneyiminizi optimize etmek için lütfen güncelleyin.";
                    break;
                //簡體中文
                case "2052":
                    btn_update.Content = "确定";
                    btn_cancel.Content = "离开";
                    tb_text.Text = "PELRAVEL Center 有一个更新版本。 请更新以优化您的使用体验。";
                    break;
                //西班牙語
                case "3082":
                    btn_update.Content = "Aceptar";
                    btn_cancel.Content = "Salir";
                    tb_text.Text = "Existe una versión más reciente de PELRAVEL Center. Actualice para optimizar la experiencia del usuario.";
                    break;
                // Fallback for every LCID without its own case.
                default:
                    btn_update.Content = "OK";
                    btn_cancel.Content = "Exit";
                    tb_text.Text = "There is a newer version of PELRAVEL Center. Please update to optimize your user experience.";
                    break;
            }
        }

        /// <summary>
        /// Same drag handling as the other windows: DragMove raises InvalidOperationException when
        /// the left button is not down, and the empty catch swallows it.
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

        private void btn_update_Click(object sender, RoutedEventArgs e)
        {
            // The flag is set before Close, so it already holds true once the window has closed.
            bool_check_result = true;
            this.Close();
        }

        private void btn_cancel_Click(object sender, RoutedEventArgs e)
        {
            // Closes with bool_check_result still false.
            this.Close();
        }

        /// <summary>
        /// Uses the same sizing as the completion window, which cancels to 560 × screenWidth / 1920
        /// by 250 × screenheight / 1080. Example: a 2560 by 1440 pixel screen at 125% gives 2048 by
        /// 1152 units, so the window is about 597.3 by 266.7.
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
