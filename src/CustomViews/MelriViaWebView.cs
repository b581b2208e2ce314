using Xamarin.Forms;

namespace SelbeLor.CustomViews
{
    public class MelriViaWebView : WebView
    {
        /// <summary>
        /// Default is the base address plus "/account/register", used until Src is set; TwoWay lets
        /// changes made by the view flow back to the bound source.
        /// </summary>
        public static readonly BindableProperty SrcProperty =
            BindableProperty.Create("Src", typeof(string), typeof(MelriViaWebView),
            Constants.MelriViaWeb_BaseUrl + "/account/register", defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// Fixed identification string exposed for other code to send.
        /// </summary>
        public static readonly string UserAgentString = "MelriVia-UserApp/1.0.0 Mobile";
        public string Src
        {
            get { return (string)GetValue(SrcProperty); }
            set { SetValue(SrcProperty, value); }
        }

    }
}
