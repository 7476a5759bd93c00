// Stands in for Xamarin.CommunityToolkit's XAML namespace: http://xamarin.com/schemas/2020/toolkit
// names the namespaces of the toolkit's types the app uses.
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.UI.Views")]
[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.Converters")]
