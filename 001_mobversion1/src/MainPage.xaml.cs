/*
 * Creates and seeds the local database on first start, then leaves this page for the login page
 * once it has loaded. The constructor runs CreateDatabases before the Loaded handler is attached,
 * so the database exists before any navigation happens. A temporary context checks for the
 * database and creates it, while the long-lived _masterDataDB context does the seeding.
 * PopulateDatabases runs only when the database was just created, so the sample rows are written
 * once.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.Data.Linq;
using System.Windows.Resources;
using mobversion1;

namespace mobversion1
{
    public partial class MainPage : PhoneApplicationPage
    {
        
        // Constructor
        public MainPage()
        {
            InitializeComponent();

            // Runs before the Loaded handler is attached, so the login page never opens before the
            // database exists.
            CreateDatabases(); 

            Loaded += MainPage_Loaded;
            
        }

        /// <summary>
        /// Runs once the page has loaded and at once navigates to the login page, so this page is
        /// only a starting point.
        /// </summary>
        private void MainPage_Loaded(object sender, RoutedEventArgs e)
        {            
            NavigationService.Navigate(new Uri("/Views/LoginPage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// This context is shared by CreateDatabases and PopulateDatabases and stays open for the
        /// life of the page.
        /// </summary>
        DataContentMaster _masterDataDB;

        private void CreateDatabases()
        {
            // This flag carries the "just created" result out of the using block, so seeding
            // happens after the temporary context is disposed.
            bool createData = false;

            using (DataContentMaster db = new DataContentMaster(DataContentMaster.DBConnectionString))
            {
                    // The database is created and seeded only when it is missing, so records kept
                    // at earlier starts stay.
                    if (!db.DatabaseExists())
                    {
                        db.CreateDatabase();
                        createData = true;
                    }
            }
            _masterDataDB = new DataContentMaster(DataContentMaster.DBConnectionString);
            // Sets the page itself as the binding source for its XAML bindings.
            DataContext = this;

            if (createData)
            {
                PopulateDatabases();
            }
            
        }

        /// <summary>
        /// Each InsertOnSubmit call only queues a row, and nothing reaches the database until the
        /// single SubmitChanges call at the end.
        /// </summary>
        private void PopulateDatabases()
        {

            // This user has an empty user name and an empty password.
            UserData nullUser = new UserData()
            {
                PassWord = "",
                UserName = ""
            };

            UserData testUser = new UserData()
            {
                PassWord = "asd",
                UserName = "asd"
            };

            // Save data
            _masterDataDB.User.InsertOnSubmit(testUser);
            _masterDataDB.User.InsertOnSubmit(nullUser);

            // The LocationID values 1 to 3 are set directly on the people, and the three Locations
            // rows are queued later in the same submit.
            PersonData person1 = new PersonData()
            {
                FirstName = "John",
                LastName = "Doe",
                DOB = "12/12/1993",
                Address = "Example Street 10",
                LocationID = 1,
                PolioVaccination = false,
                Image = "images/face80x120.png"
            };

            PersonData person2 = new PersonData()
            {
                FirstName = "Alex",
                LastName = "Sample",
                DOB = "12/12/1993",
                Address = "Sample Road 10",
                LocationID = 2,
                PolioVaccination = false,
                Image = "images/face80x120.png"
            };

            PersonData person3 = new PersonData()
            {
                FirstName = "Jane",
                LastName = "Roe",
                DOB = "12/12/1993",
                Address = "Demo Lane 7",
                LocationID = 3,
                PolioVaccination = false,
                Image = "images/face80x120.png"
            };

            // Save data
            _masterDataDB.PersonItems.InsertOnSubmit(person1);
            _masterDataDB.PersonItems.InsertOnSubmit(person2);
            _masterDataDB.PersonItems.InsertOnSubmit(person3);


            Locations locFI = new Locations()
            {
                City = "Lappeenranta",
                Country = "Finland"
            };

            Locations locDE = new Locations()
            {
                City = "Berlin",
                Country = "Germany"
            };

            Locations locJP = new Locations()
            {
                City = "Tokyo",
                Country = "Japan"
            };

            // Save data
            _masterDataDB.LocationsItems.InsertOnSubmit(locFI);
            _masterDataDB.LocationsItems.InsertOnSubmit(locDE);
            _masterDataDB.LocationsItems.InsertOnSubmit(locJP);

            FamilyData sampleFamily = new FamilyData()
            {
                FamilyItemName = "Samplefamily"
            };

            // Save data
            _masterDataDB.FamilyItems.InsertOnSubmit(sampleFamily);

            // Writes every queued user, person, location and family row in one call.
            _masterDataDB.SubmitChanges();

            // Reads the families back and writes each name to the console output.
            var famResult = from FamilyData fd in _masterDataDB.FamilyItems select fd;

           
            
            foreach (FamilyData fd in famResult)
            {
                Console.Out.WriteLine(fd.FamilyItemName);
            }


        }
        
    }
}
