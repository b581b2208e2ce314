/*
 * Root menu-and-detail page that shares one view model with its detail page, registers itself on
 * the running App, and sends menu taps and back presses to that view model's commands.
 */
using System;
using Xamarin.Forms;
using SelbeLor.ViewModels;

namespace SelbeLor.Pages
{
	public partial class RootPage : MasterDetailPage
    {
        RootPageViewModel _rootPageVM;

		public RootPage(RootPageViewModel rootPageViewModel = null)
		{
            _rootPageVM = rootPageViewModel;

            if (_rootPageVM == null)
            {
                _rootPageVM = new RootPageViewModel();
            }

			InitializeComponent();

            this.BindingContext = _rootPageVM;
            detailPage.BindingContext = _rootPageVM;

            (Application.Current as App).RootPage = this;
		}

        protected void OnMenuTapped(object sender, EventArgs e)
        {
            var viewCell = (ViewCell)sender;
            // The tapped cell's StyleId is the command parameter, so each menu cell's StyleId
            // picks the page to load.
            _rootPageVM.LoadPageCommand.Execute(viewCell.StyleId);
            IsPresented = false;
        }

        protected override bool OnBackButtonPressed()
        {
            this._rootPageVM.BackButtonCommand.Execute(null);
            // The view model's back command runs first, then the default back handling decides the
            // result.
            return base.OnBackButtonPressed();          
        }
	}
}
