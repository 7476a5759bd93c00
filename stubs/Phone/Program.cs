// Stand-in for the Android head: starts the app on the headless phone and takes a user's commands,
// one a line, from standard input.
using System;

var phone = new Phone.Phone();
Console.WriteLine("commands: tap N | type N text | choose N choice | back | menu | quit   (tap N on a text field presses Enter)");
phone.Start();
Console.WriteLine(phone.Screen());
string line;
while ((line = Console.ReadLine()) != null)
{
    if (Console.IsInputRedirected)
    {
        Console.WriteLine("> " + line);
    }
    var words = line.Trim().Split(' ', 3);
    try
    {
        switch (words[0])
        {
            case "tap":
                phone.Tap(int.Parse(words[1]));
                break;
            case "type":
                phone.Type(int.Parse(words[1]), words.Length > 2 ? words[2] : "");
                break;
            case "choose":
                phone.Choose(int.Parse(words[1]), words.Length > 2 ? words[2] : null);
                break;
            case "back":
                phone.Back();
                break;
            case "menu":
                phone.Menu();
                break;
            case "quit":
                return;
            case "":
                break;
            default:
                Console.WriteLine("commands: tap N | type N text | choose N choice | back | menu | quit");
                continue;
        }
    }
    catch (Exception e) when (e is ArgumentException || e is InvalidOperationException || e is FormatException || e is IndexOutOfRangeException)
    {
        Console.WriteLine("!! " + (e.InnerException ?? e).Message);
    }
    Console.WriteLine();
    Console.WriteLine(phone.Screen());
}
