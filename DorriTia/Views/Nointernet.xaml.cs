/*
 * A page built wholly from its XAML; the constructor only loads that markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DorriTia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Nointernet : ContentPage
    {
        public Nointernet()
        {
            InitializeComponent();
        }
    }
}
