/*
 * Searches people in the local LINQ to SQL database and shows them in listBox1. The search matches
 * by address if that box has text, otherwise by city, otherwise lists everyone, and each person is
 * joined to their location row. Each match becomes a UserToListbox row. Selecting a row fills a
 * detail canvas, and the back key hides that canvas instead of leaving the page. button1 marks the
 * selected person as polio-vaccinated, saves through the same context, and reruns the search so
 * the list reflects the change.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using System.Linq;
using System.Data.Linq;
using System.Device.Location;
using System.Windows.Media.Imaging;

  
namespace mobversion1.Views
{
    public partial class Search : PhoneApplicationPage
    {
        /// <summary>
        /// Flat display row merging person and location columns for binding; PolioVaccination holds
        /// display text ("yes"/"Yes" or "no"/"No"), not a bool.
        /// </summary>
        public class UserToListbox
        {
            private int id;
            private string name;
            private string polio_vaccination;
            private string image;
            private string dob;
            private string family;
            private string country;
            private string address;
            private string city;

            public int ID
            {
                get { return id; }
                set { id = value; }
            }
            public string Name
            {
                get { return name; }
                set { name = value; }
            }
            public string PolioVaccination
            {
                get { return polio_vaccination; }
                set { polio_vaccination = value; }
            }
            public string Image
            {
                get { return image; }
                set { image = value; }
            }
            public string DoB
            {
                get { return dob; }
                set { dob = value; }
            }
            public string Family
            {
                get { return family; }
                set { family = value; }
            }
            public string Country
            {
                get { return country; }
                set { country = value; }
            }
            public string Address
            {
                get { return address; }
                set { address = value; }
            }
            public string City
            {
                get { return city; }
                set { city = value; }
            }
        }
        
        /// <summary>
        /// One context for the page's lifetime; the queries and the vaccination update share it, so
        /// SubmitChanges in button1_Click saves the entity loaded through it.
        /// </summary>
        private DataContentMaster db = new DataContentMaster(DataContentMaster.DBConnectionString);

        public Search()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Address takes precedence: if both boxes have text, only the address filter is applied.
        /// Each query is a deferred IQueryable, so it runs only when the list box enumerates
        /// ItemsSource.
        /// </summary>
        private void submitBtn_Click(object sender, RoutedEventArgs e)
        {
            IQueryable<UserToListbox> result;

            if (address_textbox.Text.Length > 0)
            {
                // The inner join drops any person whose LocationID matches no location row, so
                // such people never appear in any branch.
                result = from users in db.PersonItems
                         join locs in db.LocationsItems on users.LocationID equals locs.LocationId
                         where users.Address == address_textbox.Text
                         select new UserToListbox
                         {
                             ID = users.UserItemId,
                             Name = users.FirstName + " " + users.LastName,
                             PolioVaccination = users.PolioVaccination == true ? "yes" : "no",
                             Image = users.Image,
                             Address = users.Address,
                             DoB = users.DOB,
                             City = locs.City,
                             Country = locs.Country
                         };

                if(result != null)
                    listBox1.ItemsSource = result;
            }
            else if (city_textbox.Text.Length > 0)
            {
                // The city comparison is on the joined location row, not on the person, because
                // the city lives only in the locations table.
                result = from users in db.PersonItems
                         join locs in db.LocationsItems on users.LocationID equals locs.LocationId
                         where locs.City == city_textbox.Text
                         select new UserToListbox
                         {
                             ID = users.UserItemId,
                             Name = users.FirstName + " " + users.LastName,
                             PolioVaccination = users.PolioVaccination == true ? "yes" : "no",
                             Image = users.Image,
                             Address = users.Address,
                             DoB = users.DOB,
                             City = locs.City,
                             Country = locs.Country
                         };
                if(result != null)
                    listBox1.ItemsSource = result;
            }
            else
            {
                // With both boxes empty every joined person is listed; this branch produces
                // "Yes"/"No", so the detail panel shows whichever casing the active branch
                // produced.
                result = from users in db.PersonItems
                         join locs in db.LocationsItems on users.LocationID equals locs.LocationId
                         select new UserToListbox
                         {
                             ID = users.UserItemId,
                             Name = users.FirstName + " " + users.LastName,
                             PolioVaccination = users.PolioVaccination == true ? "Yes" : "No",
                             Image = users.Image,
                             Address = users.Address,
                             DoB = users.DOB,
                             City = locs.City,
                             Country = locs.Country
                         };
                if(result != null)
                    listBox1.ItemsSource = result;
            }
        }

        private void cancelBtn_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.GoBack();
        }

        /// <summary>
        /// The -1 check skips the work when the selection is cleared, as the back key handler does,
        /// so the SelectedItem cast is never applied to an empty selection.
        /// </summary>
        private void listBox1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(listBox1.SelectedIndex != -1)
            {
                UserToListbox utlb = (UserToListbox)listBox1.SelectedItem;
                canvas_name_textblock.Text = utlb.Name;
                canvas_city_textblock.Text = utlb.City;
                canvas_country_textblock.Text = utlb.Country;
                canvas_dob_textblock.Text = utlb.DoB;
                // Image is used as a relative URI, so it must hold a path to the image that
                // resolves relative to the app.
                canvas_image.Source = new BitmapImage(new Uri(utlb.Image, UriKind.Relative));
                canvas_vaccination_textblock.Text = utlb.PolioVaccination;

                canvas.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Setting e.Cancel keeps the user on the page while only the canvas closes; with the
        /// canvas already collapsed, the back key navigates away as usual.
        /// </summary>
        private void PhoneApplicationPage_BackKeyPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if(canvas.Visibility == Visibility.Visible)
            {
                canvas.Visibility = Visibility.Collapsed;
                // Clearing the selection lets a tap on the same person open the panel again.
                listBox1.SelectedIndex = -1;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Relies on a current selection, reloading that person's PersonData entity by ID so the
        /// change can be tracked and saved by db.
        /// </summary>
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            UserToListbox utlb = (UserToListbox)listBox1.SelectedItem;

            IQueryable<PersonData> currPerson = from pd in db.PersonItems
                                                where pd.UserItemId == utlb.ID
                                                select pd;

            PersonData individual = currPerson.FirstOrDefault();
            // Setting the flag on the tracked entity is enough; SubmitChanges writes it back as an
            // update.
            individual.PolioVaccination = true;

            db.SubmitChanges();

            // The handler ignores sender and event args, so passing nulls works; it rebuilds the
            // list from the current textbox contents, letting the saved flag show in the rows.
            submitBtn_Click(null, null);
            canvas.Visibility = Visibility.Collapsed;
        }
    }
}
