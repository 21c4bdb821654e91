/*
 * Checks the typed user name and password against the User table. On a match it opens the menu
 * page; otherwise it shows a message and stays on this page.
 */
using System;
using System.Linq;
using System.Windows;
using Microsoft.Phone.Controls;

namespace mobversion1.Views
{
    public partial class LoginPage : PhoneApplicationPage
    {
        public LoginPage()
        {
            InitializeComponent();
        }

        private void loginBtn_Click(object sender, RoutedEventArgs e)
        {
            bool found;

            // The name and password are checked against the users seeded by MainPage.
            using (DataContentMaster db = new DataContentMaster(DataContentMaster.DBConnectionString))
            {
                // Any() stops at the first row where the name and the password both match.
                found = (from user in db.User
                         where user.UserName == username_textbox.Text && user.PassWord == password_box.Password
                         select user).Any();
            }

            if (!found)
            {
                MessageBox.Show("Wrong user name or password.");
                return;
            }

            NavigationService.Navigate(new Uri("/Views/MenuPage.xaml", UriKind.Relative));
        }
    }
}
