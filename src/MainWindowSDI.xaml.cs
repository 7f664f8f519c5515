using System.Windows;
using AzurePricing.User_Controls;

namespace AzurePricing
{
    /// <summary>
    /// Main window: shows one screen at a time in pnlMain, with a status line below it.
    /// </summary>
    public partial class MainWindowSDI : Window
    {
        public MainWindowSDI()
        {
            InitializeComponent();
        }

        // Event handler for Region Setup menu item
        private void mnuRegion_Click(object sender, RoutedEventArgs e)
        {
            pnlMain.Children.Clear();
            pnlMain.Children.Add(new UCRegion(pnlMain, lblMessage, imgMessage));
        }
    }
}
