/*
 * Password window whose constructor only loads its XAML layout; the code shown adds no handlers or
 * state.
 */
using SimpleWifi;
using System.Windows;
using System.Windows.Controls;
using System.Net.NetworkInformation;
using EvdebexSDK.Communication;
using BidentifieR100.Interfaces;
using BidentifieR100.Protocols;

namespace BidentifieR100
{
    /// <summary>
    /// Interaction logic for PasswordWindow.xaml
    /// </summary>
    public partial class PasswordWindow : Window
    {
       
        public PasswordWindow()
        {
            InitializeComponent();
        }
    }
}
