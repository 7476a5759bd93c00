// Stands in for Xamarin.CommunityToolkit's xmlns definition of http://xamarin.com/schemas/2020/toolkit,
// kept here: XamlC reads xmlns definitions only from assemblies the app's code references, and
// the app's code names no toolkit type (only its XAML uses AvatarView and EqualConverter), while
// it does use this assembly. AssemblyName points the names at the toolkit stand-in.
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.UI.Views", AssemblyName = "Xamarin.CommunityToolkit")]
[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.Converters", AssemblyName = "Xamarin.CommunityToolkit")]
