using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;

namespace mobversion1
{
    public partial class App : Application
    {
        /// <summary>
        /// The last photo taken from NewbornAdd, decoded from the camera's JPEG.
        /// </summary>
        public static WriteableBitmap CapturedImage;

        public PhoneApplicationFrame RootFrame { get; private set; }

        public App()
        {
            InitializeComponent();

            // The frame opens the page that WMAppManifest.xml names, MainPage.xaml.
            RootFrame = new PhoneApplicationFrame();
            RootFrame.Navigated += RootFrame_Navigated;
        }

        /// <summary>
        /// The frame is shown once it holds its first page.
        /// </summary>
        private void RootFrame_Navigated(object sender, NavigationEventArgs e)
        {
            RootVisual = RootFrame;
            RootFrame.Navigated -= RootFrame_Navigated;
        }
    }
}
