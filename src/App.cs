/*
 * Application that shows a new RootPage as its main page once constructed.
 */
using SelbeLor.Pages;
using Xamarin.Forms;

namespace SelbeLor
{
    public class App : Application
    {
        public App()
        {
            MainPage = new RootPage();
        }

        public RootPage RootPage { get; set; }
    }
}
