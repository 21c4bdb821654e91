/*
 * The menu reached after login opens either the newborn form or the search page by relative URI,
 * and each button adds its page to the back stack.
 */
using System;
using System.Windows;
using Microsoft.Phone.Controls;

namespace mobversion1.Views
{
    public partial class MenuPage : PhoneApplicationPage
    {
        public MenuPage()
        {
            InitializeComponent();
        }

        // Both pages come back here with NavigationService.GoBack().
        private void newbornBtn_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/Views/NewbornAdd.xaml", UriKind.Relative));
        }

        private void searchBtn_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/Views/Search.xaml", UriKind.Relative));
        }
    }
}
