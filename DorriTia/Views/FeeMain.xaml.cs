/*
 * Sets up a tabbed page that loads its XAML, then shows a FeeDuePage tab followed by a FeeRecePage
 * tab.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DorriTia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FeeMain : TabbedPage
    {
        public FeeMain()
        {
            InitializeComponent();
            Children.Add(new FeeDuePage());
            Children.Add(new FeeRecePage());
        }
    }
}
