/*
 * Shows a form for adding a newborn and saves it as a PersonData row. On load the location picker
 * is filled from the database, and the context in db is replaced and disposed on each load and on
 * submit. Submit checks the required fields and builds the person with the selected location's id,
 * then inserts it and navigates back. The gender radio handlers uncheck each other. The photo
 * button opens the camera and stores a decoded JPEG in App.CapturedImage, while the saved person's
 * Image is always the fixed path.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using mobversion1;
using System.Linq;
using System.Windows.Resources;
using System.IO;
using Microsoft.Phone.Tasks;
using Microsoft.Phone;

namespace mobversion1.Views
{
    public partial class NewbornAdd : PhoneApplicationPage
    {
        public NewbornAdd()
        {
            InitializeComponent();
            
            Loaded += Page_Loaded;
        }

        DataContentMaster db;

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Load Locations data-content, releasing the context of an earlier load first
            if (db != null)
                db.Dispose();
            db = new DataContentMaster(DataContentMaster.DBConnectionString);

            // The LINQ query is deferred and runs against db when the picker enumerates it, so
            // this context is kept open instead of being wrapped in a using block.
            listPicker.ItemsSource = from locations in db.LocationsItems select locations;
        }

        /// <summary>
        /// Returns without any message when the first name, last name or date string is empty, or
        /// when neither gender button is checked.
        /// </summary>
        private void submitBtn_Click(object sender, RoutedEventArgs e)
        {   // SUBMIT BUTTON CLICKED: Create data model

            // First make sure we got required data
            if (firstname_textbox.Text.Length == 0 || lastname_textbox.Text.Length == 0
                || datepicker_toolkit.ValueString.Length == 0 || 
                (!(bool)male_radiobutton.IsChecked && !(bool)female_radiobutton.IsChecked))
            {
                return;
            }
            else
            {
                // Gender code is 1 when male is checked and 2 otherwise, the two values that the
                // PersonData.Gender setter accepts.
                int gender = 1; // if male
                // IsChecked is a nullable bool. For example, with female checked, male reads false
                // and gender becomes 2.
                if (male_radiobutton.IsChecked == false)
                {
                    gender = 2;
                }

                // Now create the actual person object
                Locations location = (Locations)listPicker.SelectedItem;

                PersonData person = new PersonData()
                {
                    FirstName = firstname_textbox.Text,
                    LastName = lastname_textbox.Text,
                    DOB = datepicker_toolkit.ValueString,
                    Gender = gender,
                    LocationID = location.LocationId,
                    Image = "images/face80x120.png",
                    Address = address_textbox.Text,
                    PolioVaccination = (bool)polio_checkbox.IsChecked
                };

                // Store person to DB, releasing the context that loaded the picker first
                db.Dispose();
                db = new DataContentMaster(DataContentMaster.DBConnectionString);
                db.PersonItems.InsertOnSubmit(person);
                // SubmitChanges writes the single queued person row before the page goes back.
                db.SubmitChanges();

                // return to requesting view
                NavigationService.GoBack();
                
            }

        }

        /// <summary>
        /// Resets the form: both names empty, the date set to today, and both radio buttons and the
        /// polio box unchecked.
        /// </summary>
        private void ClearFields()
        {
            firstname_textbox.Text = "";
            lastname_textbox.Text = "";
            datepicker_toolkit.Value = DateTime.Today;
            male_radiobutton.IsChecked = false;
            female_radiobutton.IsChecked = false;
            polio_checkbox.IsChecked = false;
            

        }

        private void cancelBtn_Click(object sender, RoutedEventArgs e)
        {
            // Return to previous page without doing anything
            NavigationService.GoBack();   
        }

        /// <summary>
        /// Together with the female handler, this keeps at most one gender button checked.
        /// </summary>
        private void male_radiobutton_Checked(object sender, RoutedEventArgs e)
        {
            female_radiobutton.IsChecked = false;
        }

        private void female_radiobutton_Checked(object sender, RoutedEventArgs e)
        {
            male_radiobutton.IsChecked = false;
        }

        /// <summary>
        /// Goes back without saving, like cancelBtn_Click.
        /// </summary>
        private void cancelBtn_Click_1(object sender, RoutedEventArgs e)
        {
            NavigationService.GoBack();
        }

        private void photo_button_Click(object sender, RoutedEventArgs e)
        {
            // A new capture task is made on each click, and Completed is hooked before Show so the
            // result is received.
            CameraCaptureTask ctask = new CameraCaptureTask();
            ctask.Completed += new EventHandler<PhotoResult>(ctask_Completed);
            ctask.Show();
        }

        void ctask_Completed(object sender, PhotoResult e)
        {
            // App.CapturedImage changes only when the capture returns OK with a stream; otherwise
            // the earlier value stays.
            if (e.TaskResult == TaskResult.OK)
            {
                if (e.ChosenPhoto != null)
                {
                    // Decode the Image from the Stream.
                    App.CapturedImage = PictureDecoder.DecodeJpeg(e.ChosenPhoto);
                }
            }
        }


    }
}
