// Stand-in for the Android head and Xamarin.Forms' Android platform, headless: starts the app as the
// head would, shows the current screen as numbered text and takes a user's taps, typing and choices.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Phone
{
    public class Phone
    {
        readonly PhoneLoop loop = new PhoneLoop();
        readonly List<object> alerts = new List<object>();
        readonly ConditionalWeakTable<ItemsView, List<KeyValuePair<object, View>>> itemViews = new ConditionalWeakTable<ItemsView, List<KeyValuePair<object, View>>>();
        List<Page> shown = new List<Page>();
        List<Action<string>> targets = new List<Action<string>>();
        bool menuOpen;
        string note;

        /// <summary>How long an action may wait for the app's work before the screen is shown anyway.</summary>
        public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(60);

        public Application App { get; private set; }

        public void Start()
        {
            HttpWatcher.Start();
            loop.WaitingForUser = () => alerts.Count > 0;
            loop.Settled = Settle;
            Do(() =>
            {
                Device.PlatformServices = new PhonePlatformServices(loop);
                // The screen is fixed at 360 by 640 here; on Android Device.Info reports the real
                // device's screen.
                Device.Info = new PhoneDeviceInfo();
                // Always a phone here; Android picks phone or tablet from the screen width.
                Device.SetIdiom(TargetIdiom.Phone);
                DependencyService.RegisterSingleton<ISystemResourcesProvider>(new PhoneSystemResources());
                MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, alert) => alerts.Add(alert));
                MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (page, sheet) => alerts.Add(sheet));
                Shiny.ShinyHost.Init(new DorriTia.Startup());
                App = new DorriTia.App();
                App.SendStart();
            });
        }

        /// <summary>The current screen as text; the numbers are what Tap, Type and Choose take.</summary>
        public string Screen()
        {
            string text = null;
            Do(() => text = Draw());
            return text;
        }

        public void Tap(int number) => Act(number, null);

        public void Type(int number, string text) => Act(number, text ?? "");

        public void Choose(int number, string choice) => Act(number, choice);

        /// <summary>The phone's back key: closes an alert or the menu, else the app's pages handle it.</summary>
        public void Back()
        {
            Do(() =>
            {
                if (alerts.Count > 0)
                {
                    Answer(alerts[0], null);
                }
                else if (menuOpen)
                {
                    menuOpen = false;
                }
                else if (!App.MainPage.SendBackButtonPressed())
                {
                    // On Android, back from the first page closes the activity; here the app keeps
                    // running and only a note is shown.
                    note = "(this is the first page: back would leave the app)";
                }
            });
        }

        /// <summary>Opens the Shell's flyout menu.</summary>
        public void Menu()
        {
            Do(() =>
            {
                if (App.MainPage is Shell shell && shell.FlyoutBehavior != FlyoutBehavior.Disabled && alerts.Count == 0)
                {
                    menuOpen = true;
                }
                else
                {
                    note = "(this screen has no menu)";
                }
            });
        }

        void Act(int number, string text)
        {
            Do(() =>
            {
                Draw();
                if (number < 1 || number > targets.Count)
                {
                    throw new ArgumentException($"there is no [{number}] on the screen");
                }
                targets[number - 1](text);
            });
        }

        void Do(Action action)
        {
            if (!loop.Do(action, Timeout))
            {
                note = "(the app is still working)";
            }
        }

        List<Page> Chain()
        {
            var chain = new List<Page>();
            var page = App?.MainPage;
            while (page != null && !chain.Contains(page))
            {
                chain.Add(page);
                if (page is Shell shell)
                {
                    ((IShellContentController)shell.CurrentItem?.CurrentItem?.CurrentItem)?.GetOrCreateContent();
                    page = shell.CurrentPage;
                }
                else
                {
                    page = (page as IPageContainer<Page>)?.CurrentPage;
                }
            }
            return chain;
        }

        void Settle()
        {
            var chain = Chain();
            foreach (var page in Enumerable.Reverse(shown).Where(p => !chain.Contains(p)))
            {
                page.SendDisappearing();
            }
            foreach (var page in chain)
            {
                page.IsPlatformEnabled = true;
            }
            foreach (var page in chain.Where(p => !shown.Contains(p)))
            {
                page.SendAppearing();
            }
            shown = chain;
        }

        string Draw()
        {
            var screen = new ScreenText(itemViews);
            var chain = Chain();
            var page = chain.LastOrDefault();
            var shell = App?.MainPage as Shell;
            var extras = (page != null && page.Navigation.NavigationStack.Count > 1) ? "  (back)" : "";
            extras += shell != null && shell.FlyoutBehavior != FlyoutBehavior.Disabled ? "  (menu)" : "";
            screen.Line(0, $"== {page?.Title} =={extras}");
            if (alerts.Count > 0)
            {
                DrawAlert(screen, alerts[0]);
            }
            else if (menuOpen && shell != null)
            {
                DrawMenu(screen, shell);
            }
            else if (page != null)
            {
                DrawTabs(screen, chain, shell);
                var toolbar = page.ToolbarItems.Select(item => $"[{screen.Add(ScreenText.Press(((IMenuItemController)item).Activate))}] {(string.IsNullOrEmpty(item.Text) ? ScreenText.Name(item.IconImageSource) : item.Text)}");
                var tools = string.Join("  ", toolbar.ToList());
                if (tools.Length > 0)
                {
                    screen.Line(0, "toolbar: " + tools);
                }
                screen.Line(0, "--");
                screen.Walk(page, 0);
            }
            if (note != null)
            {
                screen.Line(0, note);
                note = null;
            }
            targets = screen.Targets;
            return screen.ToString();
        }

        void DrawTabs(ScreenText screen, List<Page> chain, Shell shell)
        {
            foreach (var tabbed in chain.OfType<TabbedPage>())
            {
                var tabs = tabbed.Children.Select(child => $"[{screen.Add(ScreenText.Press(() => tabbed.CurrentPage = child))}] {(child == tabbed.CurrentPage ? "*" : "")}{child.Title}");
                screen.Line(0, "tabs: " + string.Join("  ", tabs.ToList()));
            }
            var sections = shell?.CurrentItem?.Items.Where(s => s.IsVisible).ToList();
            if (sections != null && sections.Count > 1)
            {
                var tabs = sections.Select(s => $"[{screen.Add(ScreenText.Press(() => shell.CurrentItem.CurrentItem = s))}] {(s == shell.CurrentItem.CurrentItem ? "*" : "")}{s.Title}");
                screen.Line(0, "tabs: " + string.Join("  ", tabs.ToList()));
            }
            var contents = shell?.CurrentItem?.CurrentItem?.Items.Where(c => c.IsVisible).ToList();
            if (contents != null && contents.Count > 1)
            {
                var section = shell.CurrentItem.CurrentItem;
                var tabs = contents.Select(c => $"[{screen.Add(ScreenText.Press(() => section.CurrentItem = c))}] {(c == section.CurrentItem ? "*" : "")}{c.Title}");
                screen.Line(0, "tabs: " + string.Join("  ", tabs.ToList()));
            }
        }

        void DrawMenu(ScreenText screen, Shell shell)
        {
            screen.Line(0, "menu:");
            foreach (var group in ((IShellController)shell).GenerateFlyoutGrouping())
            {
                foreach (var element in group)
                {
                    var title = element is BaseShellItem item ? item.Title : (element as MenuItem)?.Text;
                    var current = element == shell.CurrentItem || element == shell.CurrentItem?.CurrentItem || element == shell.CurrentItem?.CurrentItem?.CurrentItem;
                    var number = screen.Add(ScreenText.Press(() =>
                    {
                        menuOpen = false;
                        ((IShellController)shell).OnFlyoutItemSelected(element);
                    }));
                    screen.Line(1, $"[{number}] {(current ? "*" : "")}{title}");
                }
            }
        }

        void DrawAlert(ScreenText screen, object alert)
        {
            if (alert is AlertArguments box)
            {
                screen.Line(0, $"+-- {box.Title}");
                screen.Line(0, "| " + box.Message);
                if (box.Accept != null)
                {
                    screen.Line(0, $"| [{screen.Add(ScreenText.Press(() => Answer(box, box.Accept)))}] {box.Accept}");
                }
                if (box.Cancel != null)
                {
                    screen.Line(0, $"| [{screen.Add(ScreenText.Press(() => Answer(box, box.Cancel)))}] {box.Cancel}");
                }
            }
            else if (alert is ActionSheetArguments sheet)
            {
                screen.Line(0, $"+-- {sheet.Title}");
                foreach (var choice in sheet.Buttons.Concat(new[] { sheet.Destruction, sheet.Cancel }).Where(c => c != null))
                {
                    screen.Line(0, $"| [{screen.Add(ScreenText.Press(() => Answer(sheet, choice)))}] {choice}");
                }
            }
        }

        void Answer(object alert, string choice)
        {
            alerts.Remove(alert);
            if (alert is AlertArguments box)
            {
                box.SetResult(choice != null && choice == box.Accept);
            }
            else if (alert is ActionSheetArguments sheet)
            {
                sheet.SetResult(choice ?? sheet.Cancel);
            }
        }
    }
}
