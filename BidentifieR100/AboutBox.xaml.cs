/*
 * Shows the About window, filling its labels from appSettings keys in the application
 * configuration and loading a logo image. The window is its own data context, so the XAML can bind
 * to LogoScript. The button closes the window.
 */
using System.Windows;
using System;
using System.Configuration;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
namespace BidentifieR100
{
    /// <summary>
    /// Interaction logic for AboutBox.xaml
    /// </summary>
    public partial class AboutBox : Window
    {
        BitmapImage _LogoScript;
        public AboutBox()
        {
            InitializeComponent();
            this.DataContext = this;
            ProductName.Content = ConfigurationManager.AppSettings["ProductName"];
            Version.Content = ConfigurationManager.AppSettings["Version"];
            Copyright.Content = ConfigurationManager.AppSettings["Copyright"];
            Company_Name.Content = ConfigurationManager.AppSettings["CompanyName"];
            Description.Text = ConfigurationManager.AppSettings["Description"];
           
            // The path is built from the process's current working directory, not the executable's
            // folder, so the logo resolves only when the process runs where the Resources folder
            // is.
            string path = Environment.CurrentDirectory;
            string image_path = path + @"\Resources\Script.png";
   
            LogoScript = new BitmapImage(new System.Uri(image_path, System.UriKind.RelativeOrAbsolute));
        }

        public BitmapImage LogoScript
        {
            get { return _LogoScript; }
            protected set { _LogoScript = value;  }
        }

    
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
