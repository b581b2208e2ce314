/*
 * Keeps the web address the root page shows and a stack of earlier addresses for back presses.
 * Loading a route goes through Src, which pushes the old address only when SetProperty reports a
 * change.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace SelbeLor.ViewModels
{
    public class RootPageViewModel : ViewModelBase
    {
        // The pages shown before the current one, the last on top.
        readonly Stack<string> _history = new Stack<string>();
        string _src = Constants.MelriViaWeb_BaseUrl + "/account/register";

        public RootPageViewModel()
        {
            LoadPageCommand = new Command<string>(route => Src = Constants.MelriViaWeb_BaseUrl + route);
            BackButtonCommand = new Command(() =>
            {
                // The popped address goes to _src, not through Src, so it isn't pushed again; an
                // empty stack leaves the page as it is.
                if (_history.Count > 0)
                    SetProperty(ref _src, _history.Pop(), nameof(Src));
            });
        }

        public string Src
        {
            get { return _src; }
            set
            {
                string previous = _src;
                if (SetProperty(ref _src, value))
                    _history.Push(previous);
            }
        }

        public Command LoadPageCommand { get; }

        public Command BackButtonCommand { get; }
    }
}
