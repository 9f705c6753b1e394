// The start: runs the real App on the headless Forms platform and drives it with the commands given
// as arguments, or read one per line: tree, scan, tap N, delete N, refresh, menu 1-5, instagram,
// googleplay, entry N TEXT, click TEXT, expander N, back. After each command it prints the open page.
using System;
using System.Collections;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Headless;
using Xamarin.CommunityToolkit.UI.Views;
using PriteVo.Solution;
using PriteVo.Solution.ViewModel;

// The platform must be set before new App() so that Forms has platform services when the pages are
// built. The app is then made current so that code reading Application.Current finds it.
HeadlessPlatform.Init();
var app = new App();
Application.Current = app;
var flyout = (FlyoutPage)app.MainPage;
var navigation = (NavigationPage)flyout.Detail;
// Waits one second before the first printout, so startup work has time to finish.
await Task.Delay(1000);

// Arguments are joined with spaces and split on semicolons, so "tap 0; back" gives two commands.
// Without arguments, the whole of standard input is read and split on newlines.
var commandes = args.Length > 0 ? string.Join(" ", args).Split(';') : Console.In.ReadToEnd().Split('\n');
Afficher();
foreach (var commande in commandes.Select(c => c.Trim()).Where(c => c.Length > 0))
{
    Console.WriteLine("> " + commande);
    // Split into at most three parts, so in "entry 1 Soda test" the text "Soda test" stays whole.
    var mots = commande.Split(' ', 3);
    var page = navigation.CurrentPage;
    var menu = (MenuViewModel)flyout.Flyout.BindingContext;
    switch (mots[0])
    {
        // Toolbar items are found by their displayed text. Activate through IMenuItemController
        // fires them as a tap would.
        case "scan": ((IMenuItemController)page.ToolbarItems.First(t => t.Text == "Scanner")).Activate(); break;
        case "refresh": ((IMenuItemController)page.ToolbarItems.First(t => t.Text == "Actualiser")).Activate(); break;
        // Row numbers are zero-based indexes into the first ListView found on the current page.
        case "tap": Vues<ListView>(page).First().NotifyRowTapped(int.Parse(mots[1]), null); break;
        case "delete": ((IMenuItemController)Vues<ListView>(page).First().TemplatedItems[int.Parse(mots[1])].ContextActions[0]).Activate(); break;
        case "menu": menu.NavigationCommand.Execute(mots[1]); break;
        case "instagram": menu.InstagramCommand.Execute(null); break;
        case "googleplay": menu.OpenGooglePlayCommand.Execute(null); break;
        case "entry": Vues<Entry>(page).ElementAt(int.Parse(mots[1])).Text = mots.Length > 2 ? mots[2] : ""; break;
        // The button text is everything after "click " (six characters), so it may contain spaces.
        case "click": ((IButtonController)Vues<Button>(page).First(b => b.Text == commande.Substring(6))).SendClicked(); break;
        case "expander":
            // Expanders are opened by firing the first gesture recognizer on their header, which
            // is the tap that Expander adds.
            var header = Vues<Expander>(page).ElementAt(int.Parse(mots[1])).Header;
            ((TapGestureRecognizer)header.GestureRecognizers[0]).SendTapped(header);
            break;
        case "back": await navigation.PopAsync(); break;
    }
    // Appearing is raised by hand on the current page between the two waits. This is what makes a
    // freshly pushed scanner stub decode its image.
    await Task.Delay(1500);
    if (navigation.CurrentPage is ContentPage courante) courante.SendAppearing();
    await Task.Delay(1500);
    Afficher();
}

void Afficher()
{
    // Prints the navigation stack from root to top, then the element tree of the top page.
    Console.WriteLine("== " + string.Join(" / ", navigation.Navigation.NavigationStack.Select(p => p.GetType().Name)));
    Ecrire(navigation.CurrentPage, "  ");
}

void Ecrire(Element element, string marge)
{
    // Returning here skips the whole subtree, so no child of a hidden element is printed.
    if (element is VisualElement visible && !visible.IsVisible) return;
    string texte = element switch
    {
        Label l => "Label: " + (l.Text ?? l.FormattedText?.ToString()),
        Button b => "Button: " + b.Text,
        Entry e => "Entry: " + (e.Text ?? "(" + e.Placeholder + ")"),
        Image i => "Image: " + i.Source,
        Microcharts.Forms.ChartView c => "Chart: " + string.Join(", ", c.Chart?.Entries?.Select(x => x.Label + " " + x.ValueLabel) ?? Enumerable.Empty<string>()),
        WebView w => "WebView: " + (w.Source as UrlWebViewSource)?.Url,
        _ => null,
    };
    if (texte != null) Console.WriteLine(marge + texte);
    // Rows are printed only for TextCell templates, each with its Text and Detail.
    if (element is ListView liste)
        foreach (var cellule in liste.TemplatedItems.OfType<TextCell>())
            Console.WriteLine(marge + "Row: " + cellule.Text + " | " + cellule.Detail);
    foreach (var enfant in ((IElementController)element).LogicalChildren)
        Ecrire(enfant, marge + "  ");
}

// A depth-first walk over logical children that yields each element before its descendants, so an
// index given to entry, tap or expander counts in declaration order.
static System.Collections.Generic.IEnumerable<T> Vues<T>(Element element) =>
    (element is T vue ? new[] { vue } : Enumerable.Empty<T>())
        .Concat(((IElementController)element).LogicalChildren.SelectMany(Vues<T>));
