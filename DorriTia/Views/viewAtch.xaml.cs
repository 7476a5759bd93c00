/*
 * Page that shows the CalImage of the Stuleave2 it is given in its cimg element.
 */
using DorriTia.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace DorriTia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class viewAtch : ContentPage
    {
        public viewAtch(Stuleave2 obj)
        {
            InitializeComponent();

            cimg.Source = obj.CalImage;

        }
    }
}
