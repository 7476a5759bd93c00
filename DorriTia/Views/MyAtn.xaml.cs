/*
 * A Xamarin.Forms page that shows one month at a time: the date field is the single source of the
 * displayed month, and each handler copies its Month and Year into both the scal calendar and the
 * view model. It then runs LoadAtnSummary and rebinds calsmry.ItemsSource to the result.
 */
using System;
using DorriTia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DorriTia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyAtn : ContentPage
    {
        StuViewModel viewModel;
        /// <summary>
        /// Only its month and year are pushed to scal and the view model.
        /// </summary>
        DateTime date;

        public MyAtn()
        {
            InitializeComponent();
            viewModel = new StuViewModel();
            date = DateTime.Now;
            lblmname.Text = DateTimeExtensions.ToMonthName(date);
            scal.Month = date.Month;
            scal.Year = date.Year;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // LoadAtn runs before scal.Events is assigned from viewModel.Atn.
            viewModel.LoadAtn.Execute(null);
            scal.Events = viewModel.Atn;
            // Month and Year must be set before LoadAtnSummary runs, so the summary matches the
            // month shown.
            viewModel.Month = date.Month;
            viewModel.Year = date.Year;
            viewModel.LoadAtnSummary.Execute(null);
            calsmry.ItemsSource = viewModel.AtnSummary;
        }

        private void Prevbtn_Tapped(object sender, EventArgs e)
        {
            // AddMonths rolls the year over correctly, so January 2024 becomes December 2023.
            date = date.AddMonths(-1);
            lblmname.Text = DateTimeExtensions.ToMonthName(date);
            scal.Month = date.Month;
            scal.Year = date.Year;
            viewModel.Month = date.Month;
            viewModel.Year = date.Year;
            viewModel.LoadAtnSummary.Execute(null);
            calsmry.ItemsSource = viewModel.AtnSummary;
        }

        private void Nxbtn_Tapped(object sender, EventArgs e)
        {
            date = date.AddMonths(1);
            lblmname.Text = DateTimeExtensions.ToMonthName(date);
            scal.Month = date.Month;
            scal.Year = date.Year;
            viewModel.Month = date.Month;
            viewModel.Year = date.Year;
            viewModel.LoadAtnSummary.Execute(null);
            calsmry.ItemsSource = viewModel.AtnSummary;
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
        }
    }
}
